using UnityEngine;

// Used to Spawn Bots in Test Device
public class SpawnBots : MonoBehaviour
{
    public int botCount = 1;
    private BotController bot;
    // Start is called before the first frame update
    void Start()
    {
        bot = (BotController)Resources.Load("Prefabs/Hazards/EnemyBot", typeof(BotController));
        spawnBots(botCount);
    }

    void spawnBots(int numberOfBots)
    {
        // Bots take the respawn points in the order the search returns them, one point for each
        // bot.
        GameObject[] respawnPoints = GameObject.FindGameObjectsWithTag("RespawnPoint");

        // botCount must not be more than the number of respawn points, otherwise indexing the
        // array fails.
        for(int i = 0; i< numberOfBots; i++)
        {
            Vector3 position = respawnPoints[i].transform.position;
            // Each bot uses the prefab's own rotation, not the respawn point's rotation.
            Instantiate(bot, position, bot.transform.rotation);
        }
    }
}
