using UnityEngine;


/// <summary>
/// Implementation of the mini gun
/// </summary>
public class MiniGun : Weapon
{
    //Constants
    private static string weaponName = "Mini Gun";
    /// <summary>
    /// Longest and shortest gap in seconds between shots; holding fire walks the gap from 0.5 down
    /// to 0.15.
    /// </summary>
    private static float maxTimeBetweenShots = .5f;
    private static float minimumTimeBetweenShots = .15f;

    //Vars
    private float fireRateIncreaseMod = 2.5f;
    /// <summary>
    /// Cooldown recovers at 0.5 s per second while idle, so from the floor of 0.15 it takes about
    /// 0.7 s to return to 0.5.
    /// </summary>
    private float fireRateDecreaseMod = 0.5f;
    private float currentTimeBetweenShots;

    private int bulletDamage;
    /// <summary>
    /// Random spread bounds in degrees: pitch comes from Random.Range(5, -5) and yaw from
    /// Random.Range(-20, 20).
    /// </summary>
    private float yAxisPositive;
    private float yAxisNegative;
    private float xAxisPositive;
    private float xAxisNegative;

    //Projectiles
    private MachineGunShotController bullet;

    /// <summary>
    /// Call base constructor
    /// </summary>
    public MiniGun() : base(maxTimeBetweenShots, weaponName) { }

    /// <summary>
    /// Runs before the first Update, so the bullet prefab and the spread bounds are set before any
    /// shot can be spawned.
    /// </summary>
    private void Start()
    {
        // Start at the slowest fire rate
        currentTimeBetweenShots = maxTimeBetweenShots;
        //init the bullet
        bullet = (MachineGunShotController)Resources.Load("Prefabs/bullets/Bullet", typeof(MachineGunShotController));

        //init the vars
        bulletDamage = 10;
        bulletSpeed = 8;
        yAxisPositive = 5;
        yAxisNegative = -5;
        xAxisPositive = 20;
        xAxisNegative = -20;
    }

    void Update()
    {
        //player pressed shoot
        if (isFiring)
        {
            //if timer is negative we fire a shot
            if (timeToFireNextShot <= 0)
            {
                //Get a randomized vector in order to add randomized spread
                Quaternion shootAngle = Quaternion.Euler(new Vector3(Random.Range(yAxisPositive, yAxisNegative), Random.Range(xAxisNegative, xAxisPositive), 0));

                //Get the gun rotation and add the shoot angle to get the new fire rotation
                Quaternion fireRotation = this.transform.rotation * shootAngle;

                //Fire the bullet with a new rotation
                MachineGunShotController shot = Instantiate(bullet, firePoint.position, fireRotation);

                //Set the bullet speeds and damage
                shot.setBulletSpeed(bulletSpeed);
                // The gap shrinks by 2.5 times the frame time once per shot, not per second. At 60
                // fps each shot takes off about 0.042 s, so about nine shots reach the floor.
                shot.setBulletDamage(bulletDamage);

                //Decrease the time between shots if we didnt hit the minimum shot time
                if (currentTimeBetweenShots > minimumTimeBetweenShots)
                {
                    //Keep decreasing by the mod
                    currentTimeBetweenShots -= fireRateIncreaseMod * Time.deltaTime;
                }
                else
                {
                    //If we go over the time set the current time to the min time
                    currentTimeBetweenShots = minimumTimeBetweenShots;
                }
                //Timer for when the shoot can shoot
                timeToFireNextShot = currentTimeBetweenShots;
            }
        }
        else
        {
            //If player is not shooting
            //And the time between shots is less than the max time
            if (currentTimeBetweenShots < this.getTimeBetweenShots())
            {
                //Increase time between shots by the Dec mod
                currentTimeBetweenShots += fireRateDecreaseMod * Time.deltaTime;
            }
        }

        //If timer is not set to zero we keep subtracting
        if (timeToFireNextShot > 0)
        {
            // Counting down only while positive leaves the timer at or just below zero, which the
            // next frame reads as ready.
            timeToFireNextShot -= Time.deltaTime;
        }

    }

}
