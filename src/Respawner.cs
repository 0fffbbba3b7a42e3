using UnityEngine;

// Basic Repawning Component for all Pickups - This script must be atttached to a reference prefab in order to work properly
public class Respawner : MonoBehaviour
{
    /// <summary>
    /// This starts true and respawnObject sets it true again, so once Update begins the countdown
    /// always runs.
    /// </summary>
    private bool isObjectDead;

    // Properties of Object to be Respawned
    private GameObject objectToRespawn;
    private float respawnTime;
    private Vector3 position;
    private Quaternion rotation;

    // Start is called before the first frame update
    void Start()
    {
        isObjectDead = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Count down the respawn time before respawning
        if (isObjectDead)
        {
            if(respawnTime > 0)
            {
                // Until respawnObject is called, respawnTime is 0 and objectToRespawn is null, so
                // it must be called in the same frame as Instantiate, before Update runs.
                respawnTime -= Time.deltaTime;
            }
            else
            {
                // Reactivate and create a copy at the prescribed position
                objectToRespawn.SetActive(true);
                // The copy is a new object, so any references held to the old pickup become
                // invalid.
                Instantiate(objectToRespawn, position, rotation);

                // Destroy the original object
                Destroy(objectToRespawn);

                // Destory this object after tasks assigned are completed
                Destroy(gameObject);
            }
        }
    }

    // Parameters are the game object that needs respawning, the time until it respawns, and its position and rotation
    public void respawnObject(GameObject objectToRespawn, float respawnTime, Vector3 position, Quaternion rotation)
    {
        // Ensure we respawn this instance
        isObjectDead = true;

        this.objectToRespawn = objectToRespawn;
        this.respawnTime = respawnTime;
        this.position = position;
        this.rotation = rotation;
    }
}
