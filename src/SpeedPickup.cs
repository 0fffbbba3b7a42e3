using UnityEngine;

/// <summary>
/// A permanent pickup that raises speed in steps, up to a limit measured from the default speed.
/// </summary>
public class SpeedPickup : PermenantPickupController
{
    private void Start()
    {
        // Set up a permenant pickup that will increase the player's speed until they've obtained their maximum increase allowed
        activityRespawner = (Respawner)Resources.Load("Prefabs/Misc/ActivityRespawner", typeof(Respawner));
        // The delay is copied in Start, and later changes to spawnTime are ignored.
        respawnTime = spawnTime;
    }

    // The max speed that can be gained total
    public int maxSpeedIncrease = 2;
    // The amount of max speed gained per pickup and what will also immediately increase their speed
    public int currentSpeedIncrease = 1;
    public int spawnTime = 5;

}
