using UnityEngine;

/// <summary>
/// Debris piece that travels along its facing at a fixed speed.
/// </summary>
public class GenericParticle : MonoBehaviour
{
	private Rigidbody rb;
	
	private float speed;
	// Start is called before the first frame update
	void Start()
	{
		rb = GetComponent<Rigidbody>();
	}
	
	void FixedUpdate()
	{
		// Speed stays zero until setSpeed is called, so an unset particle doesn't move.
		rb.velocity = transform.forward * speed;
	}

	public void setSpeed(float speed)
	{
		this.speed = speed;
	}
}
