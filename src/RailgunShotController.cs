using UnityEngine;

/// <summary>
/// Piercing shot: it keeps going after hits and damages everything along its line.
/// </summary>
public class RailgunShotController : BulletController
{
    // Start is called before the first frame update
    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        destroyOnCollision = false;
    }

    private void FixedUpdate()
    {
        rb.velocity = transform.forward * getBulletSpeed();
    }
}
