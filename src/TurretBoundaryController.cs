using UnityEngine;

/// <summary>
/// Trigger range that locks onto one player and keeps them until they leave or are deactivated.
/// </summary>
public class TurretBoundaryController : MonoBehaviour
{
    private PlayerController player;
    // Start is called before the first frame update
    private void Start()
    {
        //Set player to null by default
        player = null;
    }

    private void OnTriggerStay(Collider other)
    {
        //check if player is shootable, and if there is no target, record the target
        if (other.CompareTag("Player") && player == null )
        {
            player = other.GetComponent<PlayerController>();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        //If player is shootable and the target is the player, the set the target to null
        if (other.CompareTag("Player") && other.GetComponent<PlayerController>() == player && player != null)
        {
            player = null;
        }
    }

    public PlayerController getTargetedPlayer()
    {
        if (player == null)
        {
            return null;
        }

        return player;
    }

    private void Update()
    {
        // A dead player is deactivated and sends no exit event, so this clears the target.
        if (player != null && !player.gameObject.activeSelf)
        {
            player = null;
        }
    }
}
