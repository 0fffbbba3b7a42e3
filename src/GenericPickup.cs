using UnityEngine;

/// <summary>
/// The base for every pickup: it hides the pickup and hands it to a respawner that brings it back
/// after a delay.
/// </summary>
public class GenericPickup : MonoBehaviour
{
    // Respawn time
    protected float respawnTime;

    // Respawn Effector
    protected Respawner activityRespawner;
    public bool pickedUp;

    // Spawn Position for all Pickups
    public static Vector3 spawnerDefaultPosition = new Vector3(0,1000f,0);

    // Make Inactive and Start Actual Respawn Effector
    public void setInactiveAndBeginRespawnTimer()
    {
        // The pickup is deactivated first, so no further triggers can fire before the respawner
        // takes over.
        gameObject.SetActive(false);
        // The respawner starts at a fixed point far away from play; only its Update countdown
        // matters.
        Respawner respawner = Instantiate(activityRespawner, spawnerDefaultPosition, Quaternion.identity);
        // The position and rotation are captured now, and the copy is placed there when it comes
        // back.
        respawner.respawnObject(gameObject, respawnTime, gameObject.transform.position, gameObject.transform.rotation);
        pickedUp = false;
    }
}
