using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Placed mine that counts down and then bursts into twelve bullets.
/// </summary>
public class MineController : BulletController
{
    /// <summary>
    /// Stays zero until setArmTime is called; at zero the mine bursts on its first Update.
    /// </summary>
    private float armTime;

    private MachineGunShotController cluster;
    private float clusterSpeed;
    private int clusterDamage;

    // Start is called before the first frame update
    private void Start()
    {
        //Get rigidbody
        rb = GetComponent<Rigidbody>();

        cluster = (MachineGunShotController)Resources.Load("Prefabs/bullets/Bullet", typeof(MachineGunShotController));
        clusterSpeed = 10;
        clusterDamage = 10;
        destroyOnCollision = true;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Players do not set the mine off or get blocked by it; only the collision pair with that
        // player is ignored.
        if (collision.gameObject.CompareTag("Player"))
        {
            Physics.IgnoreCollision(collision.collider, gameObject.GetComponent<Collider>());
        }
    }

    // Update is called every frame
    private void Update()
    {
        // The countdown is frame-based, so the burst happens in the first frame after the time
        // runs out.
        if (armTime > 0)
        {
            armTime -= Time.deltaTime;
        }
        else
        {
            createSetOfClusters();
            Destroy(gameObject);
        }
    }

    public void setArmTime(float armTime)
    {
        this.armTime = armTime;
    }

    //Creates and sets a cluster bullet, specified by the bullet parameters
    private void createClusterShell(float y)
    {
        Quaternion newRotation = Quaternion.Euler(new Vector3(0, y, 0));
        Quaternion orientation = transform.rotation * newRotation;
        // Shells start 0.5 above the mine so they don't spawn inside the floor.
        Vector3 position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
        MachineGunShotController clusterBullet = Instantiate(cluster, position, orientation);
        clusterBullet.setBulletSpeed(clusterSpeed);
        clusterBullet.setBulletDamage(clusterDamage);
    }

    //Creates a set of cluster bullets, which are directed by the set of directional values in the parameters of this method
    private void createSetOfClusters()
    {
        // Twelve shells 30 degrees apart cover the whole circle.
        createClusterShell(0);
        createClusterShell(30);
        createClusterShell(60);
        createClusterShell(90);
        createClusterShell(120);
        createClusterShell(150);
        createClusterShell(180);
        createClusterShell(-150);
        createClusterShell(-120);
        createClusterShell(-90);
        createClusterShell(-60);
        createClusterShell(-30);
    }
}
