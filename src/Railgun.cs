using UnityEngine;

/// <summary>
/// Railgun gun implementation
/// </summary>
public class Railgun : Weapon
{
    //Constants
    private static float timeBetweenShots = 1.5f;
    private static string weaponName = "Railgun";

    //Vars
    private RailgunShotController bullet;

    /// <summary>
    /// Charge added per frame, not per second; at 0.5 it takes 21 frames to pass the limit of 10
    /// and about one more to fire.
    /// </summary>
    private float rateOfCharging;

    private int bulletDamage;

    /// <summary>
    /// Call base constructor
    /// </summary>
    public Railgun() : base(timeBetweenShots, weaponName)
    {
        // The charge fields come from Weapon and are set here so that a fresh railgun starts
        // uncharged.
        this.chargeLevel = 0;
        this.rateOfCharging = .5f;
        this.isMaxCharge = false;
        this.maxChargeLevel = 10;
        this.bulletSpeed = 25f;
        this.bulletDamage = 50;
    }

    private void Start()
    {
        bullet = (RailgunShotController)Resources.Load("Prefabs/bullets/RailGunBullet", typeof(RailgunShotController));
    }

    void Update()
    {
        if (isFiring)
        {
            //Charging logic

            //If timer is up
            if (timeToFireNextShot <= 0)
            {

                //increase charge amount by rate of charge
                if (this.chargeLevel <= this.maxChargeLevel)
                {
                    // The test is <=, so the charge goes past the maximum to 10.5 before
                    // isMaxCharge is set.
                    this.chargeLevel += this.rateOfCharging;
                }
                else
                {
                    //Max the charge
                    this.isMaxCharge = true;
                }
            }


            // Sits outside the timer check so the shot goes out in the same frame that full charge
            // is reached.
            if (isMaxCharge)
            {
                //Firing logic
                timeToFireNextShot = this.getTimeBetweenShots();
                //Create new rail shot 
                RailgunShotController shot = Instantiate(bullet, firePoint.position, this.transform.rotation);
                //Set info for rail shot
                shot.setBulletSpeed(bulletSpeed);
                shot.setBulletDamage(bulletDamage);
                // Passes false to the shot's collision setting, unlike the other weapons, which
                // never call it.
                shot.setBulletCollision(false);
                //reset vars
                this.isMaxCharge = false;
                // Charging stops during the 1.5 s cooldown because charge only builds while the
                // timer is at or below zero.
                this.chargeLevel = 0;

            }
        }

        //If timer isnt up just subtract up to 0
        if (timeToFireNextShot > 0)
        {
            timeToFireNextShot -= Time.deltaTime;
        }
    }
}
