/*
 * Bullet with an extra chargeSpeed value that subclasses add to their base speed when moving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChargeBulletController : BulletController
{
    private float chargeSpeed;

    public void setChargeSpeed(float charge)
    {
        chargeSpeed = charge;
    }

    public float getChargeSpeed()
    {
        return chargeSpeed;
    }
}
