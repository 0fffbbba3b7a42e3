using UnityEngine;

/// <summary>
/// Turret that rises out of the ground, shoots players in range, and sinks back to respawn after
/// dying.
/// </summary>
public class EnemyTurretController : ActiveObject
{
	public TurretBoundaryController boundary;
	public TurretGunController gunController;

	private bool respawning;
    // Start is called before the first frame update
    private void Start()
    {
        //Sets Health
        defaultMaxHealth = 100;
        currentHealth = defaultMaxHealth;
		
        //Loads respawner & set its respawn timer
        activityRespawner =  (Respawner) Resources.Load("Prefabs/Misc/ActivityRespawner", typeof(Respawner));
        respawnTime = 2;

        //Load prefab for death particle
        deathParticle = (GenericParticle) Resources.Load("Prefabs/bullets/GenericParticle", typeof(GenericParticle));

        // Starts in the rising state, so it doesn't target or take death checks until fully up.
        respawning = true;
    }

    // Update is called once per frame
    private void Update()
    {
        if (respawning)
        {
            // Rises 2.5 units per second until it reaches height 1.5; death is not checked while
            // it rises.
            if (transform.position.y < 1.5)
            {
                transform.Translate(new Vector3(0,2.5f,0) * Time.deltaTime);
            }
            else
            {
                respawning = false;
            }
        }
        else
        {
            gunController.targetPlayer = boundary.getTargetedPlayer();
            if (currentHealth <= 0)
            {
                //Splintered particles fly out in all directions
                explodeOnDeath();
                // Respawns at height -2, so it rises from below ground again.
                setInactiveAndBeginRespawnTimer(new Vector3(transform.position.x, -2, transform.position.z), transform.rotation);
            }	
        }
        
    }
}
