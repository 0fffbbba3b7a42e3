using System;
using TMPro;
using UnityEngine;

// Acts as the Central Hub for all Attached Scripts and Prefabs
public class PlayerController : ActiveObject
{
    // Unity Components
    private Rigidbody rigidBody;

    /// <summary>
    /// The walk speed the player starts with, and the base from which the speed pickup measures its
    /// cap.
    /// </summary>
    private int defaultMaxSpeed;
    /// <summary>
    /// The walk speed after pickups are applied; currentSpeed returns to this value whenever the
    /// player is not boosting.
    /// </summary>
    private int updatedMaxSpeed;
    private int currentSpeed;

    private float totalBoost;
    private float currentBoost;
    private float boostUsageMod;
    private float boostRechargeMod;
    private int boostSpeedMod;
    private bool tryingToBoost;
    private bool boostAvailable;

    public WeaponController gunController;
    private float respawnActionDelayTimer;
    private float defaultMoveDelay;
    private float totalInvincibilityFrameDuration;
    private bool respawnMoveDelay;
    private bool hasJustSpawned;
    private bool canBeDamaged;

    public TextMeshProUGUI textCurrentSpeed, textCurrentBoost, textCurrentHealth, textCurrentWeapon, textWeaponCharge, textTimeForNextShot;    

    public Camera mainCamera;

    private Vector3 previousPosition;
    private Vector3 trackedVelocity;

    // Loading and Setting Important Variables
    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();

        // Speed
        defaultMaxSpeed = 5;
        updatedMaxSpeed = defaultMaxSpeed;
        // At 5 units per second, a full stick deflection covers about 0.1 units in one 0.02 second
        // physics step.
        currentSpeed = updatedMaxSpeed;

        // Boost
        totalBoost = 100;
        // Boost drains at 20 per second and refills at 10 per second, so a full 100 lasts 5
        // seconds and takes 10 seconds to refill.
        currentBoost = totalBoost;
        boostUsageMod = 20;
        boostRechargeMod = 10;
        boostSpeedMod = 2;
        tryingToBoost = false;
        boostAvailable = true;

        // Activity Respawner
        activityRespawner = (Respawner)Resources.Load("Prefabs/Misc/ActivityRespawner", typeof(Respawner));

        // Respawn movement and invincibility variables
        defaultMoveDelay = 0.2f; // the longer the delay, the more vulnerable the player is since they spawned predictably
        respawnActionDelayTimer = defaultMoveDelay;
        // Damage is blocked for 0.5 seconds in total, counting the 0.2 seconds in which the player
        // cannot move.
        totalInvincibilityFrameDuration = 0.5f; // the minimum should be the defaultMoveDelay as that ensures that no action can be taken
        respawnMoveDelay = true;
        hasJustSpawned = false;
        canBeDamaged = false;

        // Respawn Timer Variable
        respawnTime = 2;

        // Max Health
        defaultMaxHealth = 100;
        currentMaxHealth = defaultMaxHealth;
        currentHealth = currentMaxHealth;

        // Death Particle
        deathParticle = (GenericParticle)Resources.Load("Prefabs/bullets/GenericParticle", typeof(GenericParticle));

        // The player has not moved yet
        trackedVelocity = Vector3.zero;
        
        // Start tracking from the current position
        previousPosition = transform.position;
    }

    // Fixed Update Handles Player Movement - FixedUpdate for Velocity Calculations
    private void FixedUpdate()
    {
        // Move only after respawn Delay
        if (!respawnMoveDelay)
        {
            // Move horizontally - x-axis
            float moveHorizontal = Input.GetAxis("LeftStickXAxis");

            // Move vertically - z-axis
            float moveVertical = Input.GetAxis("LeftStickYAxis");

            // input vector
            Vector3 movement = new Vector3(moveHorizontal, 0.0f, moveVertical);

            // If there is movement, move the character
            if (movement.sqrMagnitude > 0)
            {
                // The step is scaled by fixedDeltaTime, so speed is in units per second whatever
                // the physics rate.
                rigidBody.MovePosition(this.transform.position + movement * Time.fixedDeltaTime * currentSpeed);

                // Turn the player in the direction of Movement
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(movement), Time.deltaTime * 10);
            }
            
            // Update tracked velocity
            trackedVelocity = (rigidBody.position - previousPosition) * (1.0f / Time.fixedDeltaTime);
            // The speed sample is only updated while the player can move, so it keeps its old
            // value during the respawn delay.
            previousPosition = rigidBody.position;
        }
        
    }

    // Update Handles Input, Health, UI and Respawn Timers - Update for Frame Calculations and Using Inputs
    void Update()
    {
        Fire();
        Boost();
        ChangeWeapon();
        updateCamera();

        // Check current health
        if (currentHealth <= 0)
        {
            // This runs every frame while health is zero or below, so the death has to set the
            // player inactive for it to stop repeating.
            killAndRespawnPlayer();
        }

        //UI Updates
        updateUI();

        // Respawn immunity and delay timers
        if (respawnMoveDelay)
        {
            if (respawnActionDelayTimer > 0)
            {
                respawnActionDelayTimer -= Time.deltaTime;
            }
            else
            {
                // Once the move delay ends, the same timer goes on counting the remaining
                // invincibility.
                respawnMoveDelay = false;
                hasJustSpawned = true;
            }
        }
        else
        {
            if (hasJustSpawned)
            {
                // The timer counts down from 0 to -0.3, which is the 0.5 seconds of
                // invincibility less the 0.2 seconds of move delay.
                if (respawnActionDelayTimer > 0 - (totalInvincibilityFrameDuration-defaultMoveDelay))
                {
                    canBeDamaged = false;
                    respawnActionDelayTimer -= Time.deltaTime;
                }
                else
                {
                    hasJustSpawned = false;
                    canBeDamaged = true;
                    respawnActionDelayTimer = defaultMoveDelay;
                }
            }
        }
    }

    private void ChangeWeapon()
    {
        // Check if Gun is firing and in the middle of a charge
        if (!gunController.getIsFiring())
        {
            // The weapon cannot be switched while the trigger is held, so a charge in progress
            // cannot be moved onto another weapon.
            if (Input.GetKeyDown(KeyCode.JoystickButton2))
            {
                gunController.changeWeapon();
            }
        }
    }

    // Fire Bullet
    private void Fire()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton8) || Input.GetKeyDown(KeyCode.JoystickButton5))
        {
            gunController.setIsFiring(true);
        }

        if (Input.GetKeyUp(KeyCode.JoystickButton8) || Input.GetKeyUp(KeyCode.JoystickButton5))
        {
            gunController.setIsFiring(false);
        }
    }

    // Boost Player Movement
    private void Boost()
    {
        // If Player presses boost
        if (Input.GetKeyDown(KeyCode.JoystickButton7))
        {
            tryingToBoost = true;
        }

        // If Player stops trying to boost
        if (Input.GetKeyUp(KeyCode.JoystickButton7))
        {
            tryingToBoost = false;
        }

        // Boost if there is boost
        if (tryingToBoost)
        {
            // After the boost runs out, it stays unavailable until it has refilled completely, so
            // holding the button only recharges it.
            if (boostAvailable)
            {
                useBoost();          
            }
            else
            {
                rechargeBoost();
            }
        }
        else
        {
            rechargeBoost();
        }
    }
    
    // Recharge Boost: Called when the player isn't boosting
    private void rechargeBoost()
    {
        // Each frame without boosting sets the speed back to its normal value, which also ends any
        // speed doubling.
        currentSpeed = updatedMaxSpeed;

        if (currentBoost < totalBoost)
        {
            // Recharge boost
            currentBoost += Time.deltaTime * boostRechargeMod;
            
        }
        else
        {
            // Set Boost to its max
            currentBoost = totalBoost;

            // Set bool to available
            boostAvailable = true;
        }
    }
    // Use Boost
    private void useBoost()
    {
        // Use Boost
        if (currentBoost > 0)
        {
            // Reduce Boost
            currentBoost -= Time.deltaTime * boostUsageMod;

            // Speed Up
            currentSpeed = updatedMaxSpeed * boostSpeedMod;
        }
        else
        {
            // Set bool to unavailable
            boostAvailable=false;
            // Set Speed back to normal
            currentSpeed = updatedMaxSpeed;
        }    
    }

    // Kill and Respawn Player
    public void killAndRespawnPlayer()
    {

        explodeOnDeath();

        // The respawn point's height is not used and the player respawns at y = 0.
        Vector3 respawnPosition = selectSpawnPoint();
        // Parameters are respawn position and rotation
        setInactiveAndBeginRespawnTimer(new Vector3(respawnPosition.x, 0f, respawnPosition.z), transform.rotation);
    }

    public bool canPlayerBeDamaged()
    {
        return canBeDamaged;
    }

    public void setUpdatedMaxSpeed(int speed)
    {
        updatedMaxSpeed = speed;
    }
    public int getUpdatedMaxSpeed()
    {
        return updatedMaxSpeed;
    }

    public void setCurrentSpeed(int speed)
    {
        currentSpeed = speed;
    }
    public int getCurrentSpeed()
    {
        return currentSpeed;
    }
    public int getDefaultMaxSpeed()
    {
        return defaultMaxSpeed;
    }

    public void setTryingToBoost(bool boost)
    {
        tryingToBoost = boost;
    }

    public Rigidbody getRigidBody()
    {
        return rigidBody;
    }

    /// <summary>
    /// This returns the speed rounded to whole units per second, and the spike damage and knockback
    /// are based on it.
    /// </summary>
    public int getTrackedVelocity()
    {
        return (int)Mathf.Round(trackedVelocity.magnitude);
    }

    private void updateUI()
    {
        // Display Speed
        textCurrentSpeed.text = "Speed: " + currentSpeed.ToString();

        // Display Boost
        textCurrentBoost.text ="Boost: " +Mathf.Round(currentBoost).ToString();

        // Display Health
        textCurrentHealth.text = "Health:" + currentHealth.ToString() + "/" + currentMaxHealth.ToString();

        // Display Weapon Name
        textCurrentWeapon.text = "Weapon: " + gunController.getCurrentWeapon().getWeaponName();

        // Display Weapon Fire Rate
        textTimeForNextShot.text = "Time to next shot: " + (Mathf.Round(gunController.getCurrentWeapon().getTimeToNextShot()*10f)*0.1f);

        // Display Weapon Charge
        if (gunController.getCurrentWeapon().getWeaponName().Equals("Machine Gun") || gunController.getCurrentWeapon().getWeaponName().Equals("Mortar") || gunController.getCurrentWeapon().getWeaponName().Equals("Mine Layer") || gunController.getCurrentWeapon().getWeaponName().Equals("Mini Gun"))
        {
            textWeaponCharge.text = "Max Charge: N/A";
        }
        else
        {
            textWeaponCharge.text = "Max Charge: " + Mathf.Round(gunController.getCurrentWeapon().getChargeLevel()) + "/" + gunController.getCurrentWeapon().getMaxChargeLevel();
        }
    }

    private void updateCamera()
    {
        // The camera sits at a fixed offset, 15 units above the player and 10 units behind, with
        // no smoothing.
        mainCamera.transform.position = transform.position + new Vector3(0, 15, -10);
    }
}
