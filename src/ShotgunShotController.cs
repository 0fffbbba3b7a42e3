using UnityEngine;

/// <summary>
/// Shotgun pellet whose speed is its base speed plus the charge built up before firing.
/// </summary>
public class ShotgunShotController : ChargeBulletController
{
	// Start is called before the first frame update
	void Start()
	{
		rb = GetComponent<Rigidbody>();
		destroyOnCollision = true;
	}
	
	void FixedUpdate()
	{
		// Reapplied every step, so the charged speed holds for the whole flight.
		rb.velocity = transform.forward * (getBulletSpeed() + getChargeSpeed());
	}
}
