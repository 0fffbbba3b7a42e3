using UnityEngine;


/// <summary>
/// Mortar gun implementation
/// </summary>
public class Mortar : Weapon
{
    //Constants
    private static float timeBetweenShots = 2f;
    private static string weaponName = "Mortar";


    //VARS
    private ClusterBombController clusterBomb;
    /// <summary>
    /// Degrees about the local x axis; -60 pitches the shot upward in Unity's left-handed frame,
    /// which gives the lob.
    /// </summary>
    private float firingAngle;

    /// <summary>
    /// Call base constructor
    /// </summary>
    public Mortar() : base(timeBetweenShots, weaponName)
    {
        // Set in the constructor rather than in Start, so the speed is in place as soon as the
        // component exists.
        this.bulletSpeed = 10;
        this.firingAngle = -60;
    }

    private void Start()
    {
        clusterBomb = (ClusterBombController)Resources.Load("Prefabs/bullets/cluster_bomb", typeof(ClusterBombController));
    }

    // Update is called once per frame
    void Update()
    {
        if (isFiring)
        {
            if (timeToFireNextShot <= 0)
            {
                // The cooldown is reset before the bomb is spawned, so holding fire gives at most
                // one bomb every 2 s.
                timeToFireNextShot = this.getTimeBetweenShots();
                //Set the shoot angle to 60 to give it the trajectory we want
                Quaternion shootAngle = Quaternion.Euler(new Vector3(firingAngle, 0, 0));
                //Create a new rotation based of tank + our shoot angle
                Quaternion fireRotation = this.transform.rotation * shootAngle;
                //Release a new bomb
                ClusterBombController bomb = Instantiate(clusterBomb, firePoint.position, fireRotation);
                //Set the velocity
                bomb.setBulletSpeed(bulletSpeed);
            }
        }
        // The countdown runs whether or not fire is held, so the cooldown still expires after the
        // trigger is released.
        if (timeToFireNextShot > 0)
        {
            timeToFireNextShot -= Time.deltaTime;
        }
    }

}
