using UnityEngine;

public class TopTeleportController : MonoBehaviour
{
    // On the top part of a pair of teleport points, enabling players to teleport from one location to another
    public BottomTeleportController bottom;

    /// <summary>
    /// This is the same as the bottom pad: it waits 1 second itself, and the bottom pad, where the
    /// object lands, waits 3 seconds.
    /// </summary>
    private float cooldown;
    public float currentCooldown;
    public bool used;

    // Start is called before the first frame update
    void Start()
    {
        cooldown = 1.0f;
        currentCooldown = cooldown;
        used = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Cooldown... Teleports can't be used right after one another - IF YOU HAVE MORE THAN 2, FOR EXAMPLE 10, MAKE SURE TO CHECK WHICH TELEPORT POINTS ARE BEING EXCLUDED
        if (used)
        {
            if (currentCooldown > 0)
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

    // If Player or Bot run into teleport, teleport them
    private void OnTriggerEnter(Collider other)
    {
        moveObjects(other);
    }

    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay sends anything that is still standing on the pad once the cooldown ends.
        moveObjects(other);
    }

    // Move the object to the bottom teleportation point
    private void moveObjects(Collider other)
    {
        // Ensure that teleporter isn't used
        if (!used)
        {
            // Move player
            if (other.CompareTag("Player"))
            {
                PlayerController player = other.GetComponent<PlayerController>();
                // The object lands 2 units in front of the bottom pad along the direction it was
                // facing.
                player.transform.position = bottom.transform.position + player.transform.forward * 2;
                used = true;
                currentCooldown = cooldown;
                bottom.used = true;
                bottom.currentCooldown = 3f;
            }
            // Move bot
            else if (other.CompareTag("Bot"))
            {
                BotController bot = other.GetComponent<BotController>();
                // The bot's agent is turned off before its position is set directly.
                bot.agent.enabled = false;
                bot.transform.position = bottom.transform.position + bot.transform.forward * 2;
                used = true;
                currentCooldown = cooldown;
                bottom.used = true;
                bottom.currentCooldown = 3f;
            }
        } 
    }
}
