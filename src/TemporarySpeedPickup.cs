using UnityEngine;

/// <summary>
/// A pickup that raises speed for a while, and comes back after spawnTime seconds.
/// </summary>
public class TemporarySpeedPickup : TemporaryPickupController
{
    private void Start()
    {
        // Set up a temporary pickup which increases a player's speed for a period of time
        activityRespawner = (Respawner)Resources.Load("Prefabs/Misc/ActivityRespawner", typeof(Respawner));
        // The respawn delay is copied once in Start.
        respawnTime = spawnTime;
    }

    // The amount the player's speed is increased by
    public int speedIncrease = 3;

    // The amount of time in seconds the player's increased speed will last
    public int duration = 3;

    // Delays Respawning for a period of time in seconds
    public int spawnTime = 3;
}
