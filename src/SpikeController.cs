using UnityEngine;

public class SpikeController : MonoBehaviour
{
    // If a player runs into a spike, stop their boosting, damage them based off of their speed, and push them back
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            PlayerController player = collision.gameObject.GetComponent<PlayerController>();
            player.setTryingToBoost(false);
            player.setCurrentHealth(player.getCurrentHealth() - (15+player.getTrackedVelocity()));
            player.getRigidBody().AddForce(player.transform.forward * Mathf.Clamp(-2*player.getTrackedVelocity(),-10,0), ForceMode.Impulse);
        }
    }

}
