using UnityEngine;

/// <summary>
/// A permanent pickup that raises maximum health in steps, up to a limit measured from the default
/// maximum.
/// </summary>
public class MaxHealthPickup : PermenantPickupController
{
    private void Start()
    {
        // Set up a permenant pickup that will increase the player's max health until they've obtained their maximum increase allowed
        activityRespawner = (Respawner)Resources.Load("Prefabs/Misc/ActivityRespawner", typeof(Respawner));
        // The delay is copied in Start, so later changes to spawnTime are ignored.
        respawnTime = spawnTime;
    }

    // The max health that can be gained total
    public int maxHealthIncrease = 50;
    // The amount of max health gained per pickup
    public int healthIncrease = 25;
    public int spawnTime = 3;

}
