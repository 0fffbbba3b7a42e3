using UnityEngine;

/// <summary>
/// A temporary pickup, which spins in the opposite direction to permanent pickups.
/// </summary>
public class TemporaryPickupController : GenericPickup
{
    // Update is called once per frame
    void Update()
    {
        // Just rotate to look cool and make it stand out, visually distinct from permenant upgrades
        transform.Rotate(new Vector3(-15, -30, -45) * Time.deltaTime);
    }
}
