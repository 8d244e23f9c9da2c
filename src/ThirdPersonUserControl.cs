using UnityEngine;

[RequireComponent(typeof (ThirdPersonCharacter))]
public class ThirdPersonUserControl : MonoBehaviour
{
    public bool IsRunning = true;
    public bool IsAimingWeapon;
    public bool IsJumping;
    public bool IsCrouching;
    public bool isInWater;
    public bool IsAnyWindowOpen;
    private ThirdPersonCharacter m_Character; // A reference to the ThirdPersonCharacter on the object
    private Transform m_Cam;                  // A reference to the main camera in the scenes transform
    private Vector3 m_CamForward;             // The current forward direction of the camera
    private Vector3 m_Move;                   // the world-relative desired move direction, calculated from the camForward and user input.
    private bool m_Jump;

    
    private void Start()
    {
        // get the transform of the main camera
        if (Camera.main != null)
        {
            m_Cam = Camera.main.transform;
        }

        // get the third person character ( this should never be null due to require component )
        m_Character = GetComponent<ThirdPersonCharacter>();
    }


    private void Update()
    {
        // Latches a jump set between physics steps so FixedUpdate still sees it; cleared only
        // after Move uses it.
        if (!m_Jump)
        {
            m_Jump = IsJumping;
        }
    }

    // Fixed update is called in sync with physics
    private void FixedUpdate()
    {
        // read inputs
        float h = 0;
        float v = 0;

        // Returns before reading input, so a latched jump waits until control returns.
        if (!(m_Character.IsControllable))
            return;

        // Handheld devices read CFInput instead of Input.
        if (SystemInfo.deviceType != DeviceType.Handheld)
        {
            h = Input.GetAxis("Horizontal");
            v = Input.GetAxis("Vertical");
        }
        else
        {
            h = CFInput.GetAxis("Horizontal");
            v = CFInput.GetAxis("Vertical");

        }

        // Open windows zero out movement only; crouch and jump still pass through.
        if (IsAnyWindowOpen)
        {
            h = 0;
            v = 0;
        }

        bool crouch = IsCrouching;

        // While aiming, only forward movement is allowed.
        if (IsAimingWeapon == true)
        {
            // y will be 0 or greater
            if (v < 0)
                v = 0;

            // x we want to be 0
            h = 0;
        }

        // calculate move direction to pass to character
        if (m_Cam != null)
        {
            // calculate camera relative direction to move:
            m_CamForward = Vector3.Scale(m_Cam.forward, new Vector3(1, 0, 1)).normalized;
            // Forward was flattened to XZ and normalized above, so camera pitch neither tilts nor
            // slows the move.
            m_Move = v * m_CamForward + h * m_Cam.right;
        }
        else
        {
            // we use world-relative directions in the case of no main camera
            m_Move = v * Vector3.forward + h * Vector3.right;
        }

        // slow down character while in water
        if (isInWater == true)
        {
            // Water takes precedence over walking: full input gives 0.75 in water and 0.5 when
            // walking on land.
            m_Move *= 0.75f;
        }
        else if(!IsRunning)
        {
            m_Move *= 0.5f;
        }

        // pass all parameters to the character control script
        m_Character.Move(m_Move, crouch, m_Jump);
        // Both flags reset so each jump request fires once.
        m_Jump = false;
        IsJumping = false;
    }

   public void ToggleCrouch()
    {
        IsCrouching = !IsCrouching;

        // Needs a "_Controllers" object carrying a WeaponController.
        WeaponController weaponController = GameObject.Find("_Controllers").GetComponent<WeaponController>();

        if(IsCrouching == true)
        {
            if (weaponController.isAimingGun == true)
            {
                // Crouching lowers the aim camera height from 2.1 to 1.5; the offset changes only
                // while aiming.
                Camera.main.GetComponent<OrbitCamera>().SetTargetOffset(new Vector3(0.65f, 1.5f, -0.4f));
            }
        }
        else
        {
            if (weaponController.isAimingGun == true)
            {
                Camera.main.GetComponent<OrbitCamera>().SetTargetOffset(new Vector3(0.65f, 2.1f, -0.4f));
            }
        }
    }

    public void ToggleWalk()
    {
        IsRunning = !IsRunning;
    }
}
