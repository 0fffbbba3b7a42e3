using UnityEngine;

/// <summary>
/// Constant-speed shot; its velocity is reapplied each physics step, like the machine gun shot.
/// </summary>
public class MiniGunShotController : BulletController
{
    // Start is called before the first frame update
    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        destroyOnCollision = true;
    }

    private void FixedUpdate()
    {
        rb.velocity = transform.forward * getBulletSpeed();
    }
}
