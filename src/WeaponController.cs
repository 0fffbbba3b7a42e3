using TMPro;
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    // Transform for Firing Position
    public Transform firePoint;

    // Keep track of Triggering
    private bool isFiring;

    // Keep track of Rotating, where up is 0, down is 180, right = 90, left = -90
    private float turnSpeedTime;
    private float turnSmoothVelocity;

    // Current Weapon
    private Weapon currentWeapon;
    private Weapon machineGun;
    private Weapon shotgun;
    private Weapon mortar;
    private Weapon railgun;
    private Weapon mineLayer;
    private Weapon miniGun;
    private Weapon pushBack;
    private int currentWeaponIndex;

    // Keeps track of position and lock time where camera and character should be looking e.g. when the character stops aiming
    private Quaternion previousRotation;
    private Vector3 previousDirection;
    private Vector3 lookPos;
    private float currentCameraLockTime;
    private float defaultLockTime;
    private bool startedAiming;

    // Need a ground layer mask for raycasting
    public LayerMask layer;
    private RaycastHit hit;

    // Keep track of weapons being used and the machinery needed to do so
    void Start()
    {
        // Velocity Data
        startedAiming = false;
        lookPos = new Vector3(0, firePoint.position.y, 0);
        defaultLockTime = .1f;
        currentCameraLockTime = defaultLockTime;
        turnSpeedTime = 0.05f;

        // Weapon Prep
        currentWeaponIndex = -1;
        // All seven weapons are added to this object, so each runs its own Update whether it is
        // the selected weapon or not.
        machineGun = gameObject.AddComponent(typeof(MachineGun)) as MachineGun;
        shotgun = gameObject.AddComponent(typeof(Shotgun)) as Shotgun;
        mortar = gameObject.AddComponent(typeof(Mortar)) as Mortar;
        railgun = gameObject.AddComponent(typeof(Railgun)) as Railgun;
        mineLayer= gameObject.AddComponent(typeof(MineLayer)) as MineLayer;
        miniGun = gameObject.AddComponent(typeof(MiniGun)) as MiniGun;
        pushBack = gameObject.AddComponent(typeof(PushBackGun)) as PushBackGun;
        // This must run before the first FixedUpdate, which calls currentWeapon.Fire.
        changeWeapon();
    }

    // Constantly Receiving Physics Data
    void FixedUpdate()
    {
        // Keeping track of when the weapon last change and then freezing the weapon's gaze for a bit
        float horizontalAim = Input.GetAxisRaw("RightStickXAxis");
        float verticalAim = Input.GetAxisRaw("RightStickYAxis");

        // For the direction that the weapon will be facing
        Vector3 direction = new Vector3(horizontalAim, 0f, verticalAim).normalized;

        // As long as our direction is not equal to 0, this implies a joystick has been recently switched in the right stick
        if (direction.sqrMagnitude > 0)
        {
            // From here on, releasing the stick keeps the aim on the last lookPos rather than
            // letting it drift.
            startedAiming = true;
            // The lock timer only counts down when direction and rotation both stay the same
            // between steps; if both change, it starts again.
            currentCameraLockTime -= Time.deltaTime;

            // Calculate angle towards where the weapon should be pointing along the x-axis of joysticj. This will determine where the character is looking
            float targetAngle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;

            // Calculate angle towards where the weapon should be pointing along the y-axis of joystick
            float angle = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetAngle, ref turnSmoothVelocity, turnSpeedTime);

            // Align weapon
            Quaternion rotation = Quaternion.Euler(0, angle, 0);
            transform.rotation = rotation;

            // Assign Our angles to a record for comparison
            if (previousRotation != rotation && previousDirection != direction)
            {
                // Set values to avoid false triggers
                currentCameraLockTime = defaultLockTime;
            }

            previousDirection = direction;
            previousRotation = rotation;

            // Prevents Tracking of Locktime when too low for ray cast purposes
            if (currentCameraLockTime <= 0)
            {

                // The raycast uses ~layer, so it hits every layer except the ones in the mask.
                if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, ~layer))
                {
                    // Let the Game know we are hitting something
                    lookPos = hit.point;
                    Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.yellow);
                }

                // Ensure Raycast isn't run often
                currentCameraLockTime = -1;
            }

        }
        else if (startedAiming)//Then freeze on latest point
        {
            // Align weapon as normal
            transform.LookAt(lookPos);
            // The lock timer is reset, so aiming again waits 0.1 seconds before a new raycast.
            currentCameraLockTime = defaultLockTime;
        }

        // The Weapon Fires with or without aiming, allowing the player to still be able to block and fire otherwise
        currentWeapon.Fire(isFiring, firePoint, transform.rotation);

    }

    public void changeWeapon()
    {
        // The weapon being left is told the trigger is up, or it would go on with the last state
        // it was given.
        if (currentWeapon != null)
        {
            currentWeapon.Fire(false, firePoint, transform.rotation);
        }

        // This goes through the weapons in order 0 to 6; index 6 and -1 fall to the default and go
        // back to the machine gun.
        switch (currentWeaponIndex)
        {
            case 0:
                currentWeapon = shotgun;
                currentWeaponIndex = 1;
                break;
            case 1:
                currentWeapon = mortar;
                currentWeaponIndex = 2;
                break;
            case 2:
                currentWeapon = railgun;
                currentWeaponIndex = 3;
                break;
            case 3:
                currentWeapon = mineLayer;
                currentWeaponIndex = 4;
                break;
            case 4:
                currentWeapon = miniGun;
                currentWeaponIndex = 5;
                break;
            case 5:
                currentWeapon = pushBack;
                currentWeaponIndex = 6;
                break;
            default:
                currentWeapon = machineGun;
                currentWeaponIndex = 0;
                break;

        }
    }

    public Weapon getCurrentWeapon()
    {
        return currentWeapon;
    }

    // For Respawn
    public void revertToDefaultWeapon()
    {
        // Index -1 makes changeWeapon select the machine gun.
        currentWeaponIndex = -1;
        changeWeapon();
    }

    public void setIsFiring(bool firing)
    {
        isFiring = firing;
    }
    public bool getIsFiring()
    {
        return isFiring;
    }

    // Change LookPosition for Camera Leading
    public void setLookPosition(Vector3 pos)
    {
        lookPos = pos;
    }

}
