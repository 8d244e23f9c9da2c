/*
 * A draggable GUITexture knob whose setting is chosen by the text after the first underscore in
 * the object's name. One second after Start, it reads that setting once and places the knob.
 * Update starts a drag on a press over the knob. On release it turns the knob's x back into a
 * value, which it passes on only for CameraSensitivity. LateUpdate moves the knob with the mouse
 * and clamps it to MinDragX..MaxDragX.
 */
using UnityEngine;

public class SliderKnobDraw : MonoBehaviour
{
	public float MinDragX = 0f;
	public float MaxDragX = 0f;
	bool isDragging = false;
	float lastXPos = 0f;
	float currValue;
	string splitName;
    float timeToLoad;
    Transform _trans;
    private SettingsManager settingsManager;
    private OrbitCamera orbitCamera;

    void Start()
    {
        settingsManager = GameObject.Find("_SettingsManager").GetComponent<SettingsManager>();

        if (Application.loadedLevel > 0)
        {
            orbitCamera = Camera.main.GetComponent<OrbitCamera>();
        }
        // The read is delayed by one second; setting timeToLoad to -1 afterwards makes it happen
        // only once.
        timeToLoad = Time.time + 1f;
        _trans = transform;
    }

	// Update is called once per frame
	void Update ()
	{
        if (Time.time > timeToLoad && timeToLoad != -1)
        {
            timeToLoad = -1f;
            // For example, a name like Knob_SFXVolume gives SFXVolume. A name with no underscore
            // throws at index 1.
            splitName = transform.name.Split (new char[]{'_'}) [1];

			if (splitName == "DrawDistance")
            {
				currValue = ClientMemory.GetFloat ("DrawDistance");
			}
            else if (splitName == "CameraSensitivity")
            {
				// CameraSensitivity comes from PlayerPrefs, while the other settings come from
				// ClientMemory.
				currValue = PlayerPrefs.GetFloat ("AimSensitivity");
			}
            else if (splitName == "AmbienceVolume")
            {
				currValue = ClientMemory.GetFloat ("AmbienceVolume");
			}
            else if (splitName == "SecondaryAmbienceVolume")
            {
				currValue = ClientMemory.GetFloat ("SecondaryAmbienceVolume");
			}
            else if (splitName == "SFXVolume")
            {
				currValue = ClientMemory.GetFloat ("SFXVolume");
			}

			// Value 0 puts the knob at 0.34 and value 1 at 0.71. A name that matches none of the
			// settings leaves currValue at its default 0.
			float _posX = 0.34f + (currValue * 0.37f);
            _trans.position = new Vector3 (_posX, _trans.position.y, _trans.position.z);
		}
		if (Input.GetMouseButtonDown(0)) {
			// See if hit us, and set dragging to true
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
				lastXPos = Input.mousePosition.x;
				isDragging = true;
			}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			if(isDragging)
			{
				isDragging = false;
				float _posX = transform.position.x;
				// x to value is (x - 0.34) / 0.37, the inverse of the mapping above. For example, x 0.525 gives 0.5.
				currValue = (_posX - 0.34f)/0.37f;
               // Only CameraSensitivity is passed on, through SettingsManager if one was found.
               // The other settings get a value here but this class sends it nowhere.
               if (splitName == "CameraSensitivity")
                {
                    if (settingsManager != null)
                    {
                        settingsManager.SetMouseSensitivity(currValue, true);
                    }
				}
			}
		}
	}
	
	void LateUpdate(){
		if (isDragging) {
			Vector3 mousePos = new Vector3(Input.mousePosition.x,transform.position.y,11.218f);
			
			float diffAmount = 0f;
			float lastPosModifier = 0f;
			if (mousePos.x > lastXPos) // moved right
			{
				diffAmount = mousePos.x - lastXPos;
				lastPosModifier = 1;
			}
			else if (mousePos.x < lastXPos)//moved left
			{
				diffAmount = lastXPos - mousePos.x;
				lastPosModifier = -1;
			}
			float _newDiff = 0f;
			if(lastPosModifier == -1) // if left
			{
                // The step is the mouse move alone. For example, 20 pixels right on a 1000 pixel
                // wide screen moves the knob 0.02.
                _newDiff = -diffAmount;
			}
			else if(lastPosModifier == 1)// if right
			{
                _newDiff = diffAmount;
			}
			_newDiff /= Screen.width;
            _trans.Translate (new Vector3(_newDiff, 0f,0f));
			lastXPos = Input.mousePosition.x;
            float _posX = _trans.position.x;
			// Clamping after Translate keeps the knob inside MinDragX..MaxDragX.
			if(_posX < MinDragX)
			{
				_posX = MinDragX;
			}
			else if(_posX > MaxDragX)
			{
				_posX = MaxDragX;
			}
            _trans.position = new Vector3 (_posX, _trans.position.y, _trans.position.z);
		}
	}
}
