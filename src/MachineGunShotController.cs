using UnityEngine;

/// <summary>
/// Straight shot whose velocity is reapplied each physics step, so its speed stays constant.
/// </summary>
public class MachineGunShotController : BulletController
{
    // Start is called before the first frame update
    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        destroyOnCollision = true;
    }

    private void FixedUpdate()
    {
        // Overwriting the velocity every step cancels gravity and any knock-off, keeping the shot
        // on its facing line.
        rb.velocity = transform.forward * getBulletSpeed();
    }
}
