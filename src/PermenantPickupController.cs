using UnityEngine;

/// <summary>
/// A permanent pickup, which spins forward so it can be told apart from temporary pickups.
/// </summary>
public class PermenantPickupController : GenericPickup
{

    // Update is called once per frame
    void Update()
    {
        // Just rotate to look cool and make it stand out
        transform.Rotate(new Vector3(15, 30, 45) * Time.deltaTime);
    }

}
