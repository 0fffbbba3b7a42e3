using UnityEngine;

/// <summary>
/// Small shell spawned by a cluster bomb; its speed is set by the bomb right after it is
/// instantiated.
/// </summary>
public class ClusterController : BulletController
{
    // Start is called before the first frame update
    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        // VelocityChange applies the speed at once, ignoring mass, and it is given only once in
        // Start.
        rb.AddForce(transform.forward * getBulletSpeed(), ForceMode.VelocityChange);
        // Shells pass through what they hit and keep damaging along their path.
        destroyOnCollision = false;
    }
}
