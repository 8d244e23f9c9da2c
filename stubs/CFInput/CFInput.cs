// Stand-in for Control Freak's CFInput: no on-screen controls, so each call hands on to UnityEngine.Input.
public static class CFInput
{
	public static float GetAxis(string axisName)
	{
		return UnityEngine.Input.GetAxis(axisName);
	}
}
