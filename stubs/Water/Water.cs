// Stand-in for Standard Assets water (UnityStandardAssets.Water.Water): nothing is rendered; the component holds
// the chosen water mode.
namespace UnityStandardAssets.Water
{
	public class Water : UnityEngine.MonoBehaviour
	{
		public enum WaterMode { Simple = 0, Refractive = 2 }

		public WaterMode waterMode = WaterMode.Refractive;
	}
}
