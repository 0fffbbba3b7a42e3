using UnityEngine;

public class BottomTeleportController : MonoBehaviour
{
    // On the bottom part of a pair of teleport points, enabling players to teleport from one location to another
    public TopTeleportController top;

    /// <summary>
    /// After each use this pad waits 1 second before it works again, while the pad the object lands
    /// on waits 3 seconds. The longer wait stops the object from being sent straight back, since it
    /// arrives inside that pad's trigger.
    /// </summary>
    private float cooldown;
    public float currentCooldown;
    public bool used;

    // Start is called before the first frame update
    void Start()
    {
        // Set up initial values
        cooldown = 1.0f;
        currentCooldown = cooldown;
        used = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Ensures objects can't teleport multiple times right after one another
        if (used)
        {
            if(currentCooldown > 0)
            {
                currentCooldown -= Time.deltaTime;
            }
            else
            {
                currentCooldown = cooldown;
                used = false;
            }
        }
    }

    // If object enters or stays in teleport area, teleport them to a new point
    private void OnTriggerEnter(Collider other)
    {
        moveObjects(other);
    }

    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay also calls this, so an object that was standing on the pad during its
        // cooldown is sent as soon as the cooldown ends.
        moveObjects(other);
    }

    // Actually teleport the object
    private void moveObjects(Collider other)
    {
        // Try teleporting if we aren't on cooldown
        if (!used)
        {
            // Player teleport
            if (other.CompareTag("Player"))
            {
                PlayerController player = other.GetComponent<PlayerController>();
                // The object lands 2 units in front of the top pad along the direction it was
                // facing.
                player.transform.position = top.transform.position + player.transform.forward * 2;
                used = true;
                currentCooldown = cooldown;
                top.used = true;
                top.currentCooldown = 3f;
            }
            // Bot Teleport - tries to get the bots to cross
            else if (other.CompareTag("Bot"))
            {
                BotController bot = other.GetComponent<BotController>();
                // The bot's navigation agent is turned off so that it does not hold the bot on its
                // path while its position is set directly.
                bot.agent.enabled = false;
                bot.transform.position = top.transform.position + bot.transform.forward * 2;
                used = true;
                currentCooldown = cooldown;
                top.used = true;
                top.currentCooldown = 3f;
            }
            
        }
    }
}
