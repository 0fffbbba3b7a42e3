using UnityEngine;

/// <summary>
/// A permanent pickup that heals up to maxHealth and comes back after spawnTime seconds.
/// </summary>
public class HealPickup : PermenantPickupController
{
    private void Start()
    {
        // Set up a permenant pickup that gives a player their health back until they are at max or their health by a certain amount
        activityRespawner = (Respawner)Resources.Load("Prefabs/Misc/ActivityRespawner", typeof(Respawner));
        // The respawn delay is copied in Start, so changes made to spawnTime later have no effect.
        respawnTime = spawnTime;
    }

    // Amount of health the heal pickup will restore
    public int healthRestore = 20;
    public int spawnTime = 3;

}
