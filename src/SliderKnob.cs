/*
 * A draggable GUITexture knob for aim sensitivity. Update starts a drag on a mouse press over the
 * knob and ends it on release. While dragging, LateUpdate moves the knob, clamps it to
 * MinDragX..MaxDragX and saves the value. Otherwise it places the knob from the stored value,
 * using x = 0.25 + value × 0.5.
 */
using UnityEngine;

public class SliderKnob : MonoBehaviour
{
    public float MinDragX = 0f;
    public float MaxDragX = 0f;

    bool isDragging = false;
    float lastXPos = 0f;
    float currValue;

    void Awake()
    {
        // The stored AimSensitivity decides where the knob sits until a drag begins.
        currValue = ClientMemory.GetFloat("AimSensitivity");
        
        if (Application.loadedLevel > 0)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // See if hit us, and set dragging to true
            if (GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                lastXPos = Input.mousePosition.x;
                isDragging = true;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
        }
    }

    void LateUpdate()
    {

        Transform t = transform;
        if (isDragging)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, transform.position.y, 11.218f);

            float diffAmount = 0f;
            float lastPosModifier = 0f;
            if (mousePos.x > lastXPos) // moved right
            {
                diffAmount = mousePos.x - lastXPos;
                lastPosModifier = 1f;
            }
            else if (mousePos.x < lastXPos)//moved left
            {
                diffAmount = lastXPos - mousePos.x;
                lastPosModifier = -1f;
            }
            // _newDiff is the knob's x plus the mouse move in pixels when moving right, or minus
            // it when moving left. It stays 0 when the mouse has not moved.
            float _newDiff = 0f;
            if (lastPosModifier == -1) // if left
            {
                _newDiff = t.position.x - diffAmount;
            }
            else if (lastPosModifier == 1)// if right
            {
                _newDiff = t.position.x + diffAmount;
            }
            // With the knob at x 0.5, a 10 pixel move right on a 1000 pixel wide screen gives (0.5
            // + 10) / 1000 = 0.0105. Translate then adds this to x.
            _newDiff /= Screen.width;

            t.Translate(new Vector3(_newDiff, 0f, 0f));
            lastXPos = Input.mousePosition.x;
            // Clamping after the move keeps the knob inside MinDragX..MaxDragX whatever the step
            // was.
            float _posX = t.position.x;
            if (_posX < MinDragX)
            {
                _posX = MinDragX;
            }
            else if (_posX > MaxDragX)
            {
                _posX = MaxDragX;
            }
            t.position = new Vector3(_posX, t.position.y, t.position.z);
            Moved();
        }
        else
        {
            // Value 0 puts the knob at 0.25 and value 1 at 0.75.
            float _posX = 0.25f + (currValue * 0.5f);
            t.position = new Vector3(_posX, t.position.y, t.position.z);
        }


    }

    void Moved()
    {
        float _posX = transform.position.x;
        // This is the inverse of that mapping: x 0.5 gives (0.5 − 0.25) × 2 = 0.5. It is saved on
        // every frame of a drag.
        float _currValue = (_posX - 0.25f) * 2;
        currValue = _currValue;
        ClientMemory.Set("AimSensitivity", _currValue);
        // The camera gets the new sensitivity at once only when the loaded scene is not the first
        // in the build.
        if (Application.loadedLevel > 0)
        {
            Camera.main.GetComponent<OrbitCamera>().SetSensitivity(_currValue);
        }
    }
}
