using UnityEngine;


/// <summary>
/// Shotgun implementation
/// </summary>
public class Shotgun : ChargeUpWeapon
{
    //Constants
    private static float timeBetweenShots = 1f;
    private static string weaponName = "Shotgun";

    //Vars
    private ShotgunShotController shot;

    private int bulletDamage;

    /// <summary>
    /// Call base constructor
    /// </summary>
    public Shotgun() : base(timeBetweenShots, weaponName)
    {
        // ChargeUpWeapon drives charging and firing through chargeAndFire; these fields seed that
        // cycle.
        this.isCharging = false;
        this.chargeLevel = 0;
        this.rateOfCharging = .5f;
        this.bulletSpeed = 8f;
        this.bulletDamage = 10;
        // The charge limit is tied to the bullet speed, so changing the speed changes the charge
        // limit too.
        this.maxChargeLevel = this.bulletSpeed;
    }

    private void Start()
    {
        //Init shotgun shot controller
        shot = (ShotgunShotController)Resources.Load("Prefabs/bullets/ShotgunShot", typeof(ShotgunShotController));
    }

    void Update()
    {

        // The method is passed as a delegate, so the base class decides when all five pellets go
        // out.
        chargeAndFire(createManyBullets);

    }

    /// <summary>
    /// Method to create a bullet at a certain angle
    /// </summary>
    /// <param name="angle"></param>
    private void createBullet(float angle)
    {
        //Add a rotation
        Quaternion shootAngle = Quaternion.Euler(new Vector3(0, angle, 0));

        //Get new rotation of tank
        Quaternion fireRotation = this.transform.rotation * shootAngle;

        //Create new shot
        ShotgunShotController fireBullet = Instantiate(shot, firePoint.position, fireRotation);

        //Set the bullet properties
        fireBullet.setBulletSpeed(bulletSpeed);
        // Each pellet receives the charge level current at the moment it spawns.
        fireBullet.setChargeSpeed(chargeLevel);
        fireBullet.setBulletDamage(bulletDamage);
    }

    /// <summary>
    /// Method to create a spread of bullets
    /// </summary>
    private void createManyBullets()
    {
        // Five pellets fanned at 10° steps across 40° of yaw, centred on the tank's facing.
        createBullet(20);
        createBullet(10);
        createBullet(0);
        createBullet(-10);
        createBullet(-20);
    }
}
