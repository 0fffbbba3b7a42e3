using UnityEngine;

public class ClusterBombController : ChargeBulletController
{
    /// <summary>
    /// Seconds of flight before the bomb bursts into its sixteen smaller shells.
    /// </summary>
    private float splitTime = 1.5f;
    public bool ableToCluster;
    private float clusterSpeed = 1;
    private int clusterDamage = 10;
    private ClusterController miniCluster;

    // Start is called before the first frame update
    private void Start()
    {
        //Get rigidbody and make the bullet move 
        rb = GetComponent<Rigidbody>();
        // The added 0.6 upward component lobs the bomb in an arc instead of firing it flat.
        Vector3 force = transform.forward + new Vector3(0f, 0.6f, 0f);
        // The 40 multiplier scales the combined speed into a force, e.g. speed 5 plus charge 3
        // gives 320 along the lobbed direction.
        rb.AddForce(force * 40 * (getBulletSpeed() + getChargeSpeed()));
        miniCluster =(ClusterController) Resources.Load("Prefabs/bullets/cluster", typeof(ClusterController));
        destroyOnCollision=true;
    }

    // Update is called every frame
    private void Update()
    {
        if (splitTime >= 0)
        {
            splitTime -= Time.deltaTime;
        }
        else
        {
            //Reset transformation of bullet
            gameObject.transform.rotation = Quaternion.identity;

            //Create 2 sets of clusters by using key directional values
            createSetOfClusters(clusterSpeed);
            // The second ring moves at twice the first ring's speed, so the burst spreads out as
            // two expanding circles.
            createSetOfClusters(clusterSpeed * 2);
            // The bomb is removed in the same frame it splits, so it bursts only once.
            Destroy(this.gameObject);
        }
    }
    //Creates and sets a cluster bullet, specified by the bullet parameters
    private void createClusterShell(float y, float speed)
    {
        // Rotation x, y and z here are quaternion components, not angles, so the offset comes
        // almost entirely from y.
        Quaternion newRotation = Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y + y, transform.rotation.z));
        // The yaw offset is applied relative to the bomb's current rotation, which was reset to
        // identity just before the split.
        Quaternion orientation = transform.rotation * newRotation;
        ClusterController clusterBullet = Instantiate(miniCluster, transform.position, orientation);
        clusterBullet.setBulletSpeed(speed);
        clusterBullet.setBulletDamage(clusterDamage);
    }
    //Creates a set of cluster bullets, which are directed by the set of directional values in the parameters of this method
    private void createSetOfClusters(float speed)
    {
        // Eight shells 45 degrees apart make one full ring.
        createClusterShell(180, speed);
        createClusterShell(135, speed);
        createClusterShell(90, speed);
        createClusterShell(45, speed);
        createClusterShell(0, speed);
        createClusterShell(-45, speed);
        createClusterShell(-90, speed);
        createClusterShell(-135, speed);
    }
}
