using UnityEngine;

public class ProximityMineController : MonoBehaviour
{
    private float armTime;

    // Cluster Bomb Variables
    private MachineGunShotController cluster;
    private float clusterSpeed;
    private int clusterDamage;

    // Prepare Needed Values and Load in Cluster Prefab
    void Start()
    {
        cluster = (MachineGunShotController)Resources.Load("Prefabs/bullets/Bullet", typeof(MachineGunShotController));
        clusterSpeed = 10;
        clusterDamage = 25;
        // The countdown runs at 0.02 per second, so a mine left alone never goes off in practice.
        armTime = 100000;
    }

    // To prevent it from exploding on the shooter, ensure that it ignores colliders when it collides with a player
    // This is done to give the player chance to move away before the damage comes back around
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // The player stops colliding physically with the mine, but its trigger still sees
            // them, so walking into it sets it off.
            Physics.IgnoreCollision(collision.collider, gameObject.GetComponent<Collider>());
        }
    }

    // If something enters mine proximity trigger, arm the mine and release the cluster
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Setting this to zero makes the mine explode on the next Update.
            armTime = 0;
        }
    }

    // Countdown Arm Time
    void Update()
    {
        if (armTime > 0)
        {
            // The countdown is scaled by 0.02, so setArmTime(1) gives about 50 seconds.
            armTime -= (Time.deltaTime * .02f);
        }
        else
        {
            createSetOfClusters();
            // The mine removes itself after releasing the clusters, so it can only go off once.
            Destroy(gameObject);
        }
    }

    // Set Arm Time in Case we Ever Need to Do So
    public void setArmTime(float armTime)
    {
        this.armTime = armTime;
    }


    // Create an individual cluster at a specific angle
    private void createClusterShell(float x, float y)
    {
        // Calculate Rotation across x and y axes, relative to mine
        Quaternion newRotation = Quaternion.Euler(new Vector3(x, y, 0));
        // The offset is applied after the mine's own rotation, so the pattern turns with the mine.
        Quaternion actualRotation = transform.rotation*newRotation;

        // Spawn Location
        Vector3 position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);

        // Now we instantiate the shell and set its velocity and damage
        MachineGunShotController shell = Instantiate(cluster, position, actualRotation);

        shell.setBulletSpeed(clusterSpeed);
        shell.setBulletDamage(clusterDamage);
    }

    // Create many individual clusters to form a collective explosion, which will allow us to cover a full sphere more easily
    private void createSetOfClusters()
    {
        // First, a ring with x = 0 and y in steps of 30 degrees
        createClusterShell(0f, 0f);
        createClusterShell(0f, 30f);
        createClusterShell(0f, 60f);
        createClusterShell(0f, 90f);
        createClusterShell(0f, 120f);
        createClusterShell(0f, 150f);
        createClusterShell(0f, 180f);
        createClusterShell(0f, -150f);
        createClusterShell(0f, -120f);
        createClusterShell(0f, -90f);
        createClusterShell(0f, -60f);
        createClusterShell(0f, -30f);

        // Next, a ring with x = -45 and y in steps of 30 degrees
        createClusterShell(-45f, 0f);
        createClusterShell(-45f, 30f);
        createClusterShell(-45f, 60f);
        createClusterShell(-45f, 90f);
        createClusterShell(-45f, 120f);
        createClusterShell(-45f, 150f);
        createClusterShell(-45f, 180f);
        createClusterShell(-45f, -150f);
        createClusterShell(-45f, -120f);
        createClusterShell(-45f, -90f);
        createClusterShell(-45f, -60f);
        createClusterShell(-45f, -30f);

        // Now, create a shell for the top of the explosion
        createClusterShell(-90f, 0f);

        // This gives us 25 cluster shells: 2 rings around the y-axis and one shell on top

    }
}
