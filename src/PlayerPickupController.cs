using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerPickupController : MonoBehaviour
{
    private PlayerController player;

    // Set up variables needed
    void Start()
    {
        player = GetComponent<PlayerController>();   
    }

    // These are all pickups the player can run into for a direct change in their stats or weapon
    void OnTriggerEnter(Collider other)
    {
        // Player picks up healpack
        if (other.CompareTag("HealPickup"))
        {
            
            HealPickup itemStats = other.GetComponent<HealPickup>();
            
            // Player can only pickup healpack if they are missing health
            if (player.getCurrentHealth() < player.getCurrentMaxHealth())
            {
                
                // Check if Pickup will put player over maxHealth
                // Player is healed up to their max health
                if (player.getCurrentHealth()+itemStats.healthRestore > player.getCurrentMaxHealth())
                {
                    player.setCurrentHealth(player.getCurrentMaxHealth());
                }
                // Player gets the full heal amount
                else
                {
                    player.setCurrentHealth(player.getCurrentHealth()+itemStats.healthRestore);
                }

                // Properly deactivate pickup and start respawn timer
                itemStats.setInactiveAndBeginRespawnTimer();
                
            }
            
        }
        // Player picks up max health upgrade
        else if (other.CompareTag("MaxHealthPickup"))
        {
            
            MaxHealthPickup itemStats = other.GetComponent<MaxHealthPickup>();
            // Player will only be given this pickup if it doesn't put them over the prescribed max stat
            if (player.getCurrentMaxHealth() < player.getDefaultMaxHealth() + itemStats.maxHealthIncrease)
            {

                // Increase player's max health
                player.setCurrentMaxHealth(player.getCurrentMaxHealth()+itemStats.healthIncrease);
                // Deactivate pickup and start respawn timer
                itemStats.setInactiveAndBeginRespawnTimer();

            }

        }
        // Player picks up speed upgrade
        else if (other.CompareTag("SpeedPickup"))
        {

            SpeedPickup itemStats = other.GetComponent<SpeedPickup>();
            // Player will only be given this pickup if it doesn't put them over the prescribed max stat
            if (player.getUpdatedMaxSpeed() < player.getDefaultMaxSpeed() + itemStats.maxSpeedIncrease)
            {
                // Increase player's max speed
                player.setUpdatedMaxSpeed(player.getUpdatedMaxSpeed() + itemStats.currentSpeedIncrease);
                // The current speed is raised straight away, so the player feels the change
                // without waiting for the next recharge frame.
                player.setCurrentSpeed(player.getUpdatedMaxSpeed());

                // Deactivate pickup and start respawn timer
                itemStats.setInactiveAndBeginRespawnTimer();

            }

        }
        // Player picks up temporary speed upgrade
        else if (other.CompareTag("TemporarySpeedPickup"))
        {

            TemporarySpeedPickup itemStats = other.GetComponent<TemporarySpeedPickup>();

            // The temporary pickup is always used up, even when the player is already at top
            // speed, so deactivate it immediately and start respawn timer
            itemStats.setInactiveAndBeginRespawnTimer();
            
            // Speed Boost
            StartCoroutine(setMaxSpeed(player.getUpdatedMaxSpeed() + itemStats.speedIncrease, itemStats.duration));
        }

    }


    // Coroutines to increase speed temporarily
    public IEnumerator setMaxSpeed(int speed, int duration)
    {
        // Store values of player's speed before speed pickup
        int previousUpdatedMax = player.getUpdatedMaxSpeed();
   
        // Increase speed
        player.setUpdatedMaxSpeed(speed);
        player.setCurrentSpeed(player.getUpdatedMaxSpeed());

        // Wait till duration of speed expiration of speed pickup to return values to normal stats
        yield return new WaitForSeconds(duration);

        // Only this pickup's increase is taken off, so other pickups collected meanwhile are kept.
        player.setUpdatedMaxSpeed(player.getUpdatedMaxSpeed() - (speed - previousUpdatedMax));
        player.setCurrentSpeed(player.getUpdatedMaxSpeed());

    }

}
