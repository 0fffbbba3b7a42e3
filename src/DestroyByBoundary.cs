/*
 * Acts on objects leaving this trigger: players and bots are killed and respawned, objects tagged
 * PlayerComponent are left alone, and anything else is destroyed.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour
{
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerController>().killAndRespawnPlayer();
        }
        else if(other.CompareTag("Bot"))
        {
            other.GetComponent<BotController>().killAndRespawnBot();
        }
        else if(!other.CompareTag("PlayerComponent"))
        {
            Destroy(other.gameObject);
        }
    }
}
