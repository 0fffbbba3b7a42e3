using UnityEngine;

public class ChargeUpWeapon : Weapon
{
    // Variables to Track Charging State and the Rate Of Charging Particular to the Weapon
    protected bool isCharging;
    protected float rateOfCharging;
    /// <summary>
    /// When this is false, the weapon fires on a timer while the trigger is held instead of
    /// charging up.
    /// </summary>
    private bool requiresCharging = true;

    public delegate void createShots();

    // Construct Charging Weapon With Base Weapon Variables
    public ChargeUpWeapon(float time, string name) : base(time, name){}

    // Base to allow charge ups
    protected void chargeAndFire(createShots shots)
    {
        // If the weapon requires charging, then charge and release the weapon
        if (requiresCharging)
        {
            // If weapon is firing, we are trying to charge the weapon up
            if (isFiring)
            {
                // Check if weapon is ready to charge and make sure that we aren't at a maximum charge level
                if (timeToFireNextShot <= 0)
                {
                    // Charging only starts once the cooldown has finished; until then, holding the
                    // trigger does nothing.
                    isCharging = true;
                    // The charge goes up by rateOfCharging per call, not scaled by time, so the
                    // charging speed depends on how often this is called.
                    if (chargeLevel < maxChargeLevel)
                    {
                        // Charge the weapon up if we aren't at max charge
                        chargeLevel += rateOfCharging;
                    }
                    else
                    {
                        // Weapon reached max charge
                        isMaxCharge = true;
                    }
                }
            }
            else
            {
                // Release the charged shots
                if (isCharging)
                {
                    // Reset our cooldown, fired, and charge variables
                    timeToFireNextShot = getTimeBetweenShots();

                    // The shots are made before the charge is reset, so they can read chargeLevel
                    // at its charged value.
                    shots.Invoke();
                    isCharging = false;
                    isMaxCharge = false;
                    // Releasing the trigger while the cooldown is still running fires nothing,
                    // because isCharging was never set.
                    chargeLevel = 0;
                }
            }

            // Cooldown before we start firing - only positive when all shots are released
            if (timeToFireNextShot > 0)
            {
                timeToFireNextShot -= Time.deltaTime;
            }
        }
        // NOT REQUIRING CHARGING
        else
        {
            // Update charge level to bullet speed to tell player what weapon state we got
            chargeLevel = bulletSpeed;

            // Fire Continuously
            if (isFiring && timeToFireNextShot <=0)
            {
                timeToFireNextShot = getTimeBetweenShots();
                shots.Invoke();
            }

            if (timeToFireNextShot > 0)
            {
                timeToFireNextShot -= Time.deltaTime;
            }
        }
    }

    public bool getRequiresCharging()
    {
        return requiresCharging;
    }

    public void setRequiresCharging(bool charge)
    {
        requiresCharging = charge;
    }
}
