using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Bot that chases a player on its own level, or walks to a lift when its target is on another
/// level.
/// </summary>
public class BotController : ActiveObject
{
	public NavMeshAgent agent;
	private PlayerController player;
	public BotGunController gunController;
	public TurretBoundaryController selectionBoundary, shootingBoundary;
	private Vector3 liftPosition;
	public int maxSpeed;
	public int stoppingDistance = 3;
	public bool neverTurnBack;
	

	private void Start()
	{
		//Sets variables for enemy bot
		maxSpeed = 7;
		
		//Sets Health
		defaultMaxHealth = 50;
		// Subclasses have to set these in Start, because the base class gives no defaults.
		currentHealth = defaultMaxHealth;
		
		//Loads respawner & set its respawn timer
		activityRespawner =  (Respawner) Resources.Load("Prefabs/Misc/ActivityRespawner", typeof(Respawner));
		// Seconds before a dead bot comes back.
		respawnTime = 3;

		//Load prefab for death particle
		deathParticle = (GenericParticle) Resources.Load("Prefabs/bullets/GenericParticle", typeof(GenericParticle));
	}
	
	private void Update()
	{
		//Get potential targeted player
		player = selectionBoundary.getTargetedPlayer();
		//Check if bot has a selected player, then walk towards them if they are reachable
		if(player != null)
		{
			//If player is on ground level, normally walk towards player
			if (Mathf.Round(transform.position.y) == Mathf.Round(player.transform.position.y))
			{
				//Enable NavMeshAgent to select a path towards player
				agent.enabled = true;
				// On level, the bot stops three units short of the player instead of walking into
				// them.
				agent.stoppingDistance = stoppingDistance;
				agent.SetDestination(player.transform.position);

			}
			//If player is above, walk towards the closest elevator
			else if (Mathf.Round(player.transform.position.y) > Mathf.Round(transform.position.y) && Mathf.Round(player.transform.position.y) > 4)
			{
				//Enable NavMeshAgent to select a path towards elevator
				agent.enabled = true;
				// Zero stopping distance lets the bot step fully onto the lift.
				agent.stoppingDistance = 0;
				//Record position of selected lift
				liftPosition = getClosestLiftAtLevel(true);
				agent.SetDestination(liftPosition);
			}
			//If player is below, walk towards the next closest elevator
			else if (Mathf.Round(player.transform.position.y) < Mathf.Round(transform.position.y) && Mathf.Round(transform.position.y) > 4)
			{
				//Enable NavMeshAgent to select a path towards elevator
				agent.enabled = true;
				agent.stoppingDistance = 0;
				//Record position of selected lift
				liftPosition = getClosestLiftAtLevel(false);
				agent.SetDestination(liftPosition);
			}
		}

		//pass the target to the gun controller
		gunController.targetPlayer = shootingBoundary.getTargetedPlayer();
		//check if dead, then respawnn
		if(currentHealth <= 0)
		{
			killAndRespawnBot();
		}
	}
	
	/// <summary>
	/// Returns the nearest lift of the given kind on the bot's own level, or the origin if there is
	/// none.
	/// </summary>
	private Vector3 getClosestLiftAtLevel(bool bottom)
	{
		// Any lift farther than 10000 units is never chosen.
		float minDistance = 10000;
		Vector3 minObject = Vector3.zero;
		GameObject[] lifts;
		string tagType;
		if (bottom)
		{
			tagType = "BottomTeleporter";
		}
		else
		{
			tagType = "TopTeleporter";
		}
		lifts = GameObject.FindGameObjectsWithTag(tagType);
		foreach (GameObject obj in lifts)
		{
			Vector3 position = obj.transform.position;
			// Lifts count only when their rounded height matches the bot's height minus 0.1.
			if (Mathf.Round(transform.position.y - 0.1f) == Mathf.Round(position.y))
			{
				Vector2 flatPosition = new Vector2(position.x, position.z);
				// Distance is measured on the horizontal plane only, so height doesn't affect the
				// choice.
				float distanceCalc = Vector2.Distance(new Vector2(transform.position.x, transform.position.z), flatPosition);

				// For each object in the array at this stage, you can check the distance between the game object and the target object.  If it is lower than the shortest distance, you record the game object as the new shortest distance object.
				if (distanceCalc < minDistance )
				{
					minDistance = distanceCalc;
					minObject = position;
				}
			}
		}
		return minObject;
	}

	public void killAndRespawnBot()
	{
		//Splintered particles fly out in all directions
		explodeOnDeath();
		//Determine respawn spot
		Vector3 spawnPosition = selectSpawnPoint();
		//Set bot as inactive and spawn respawner to countdown for bots arrival
		setInactiveAndBeginRespawnTimer(new Vector3(spawnPosition.x, 0, spawnPosition.z), Quaternion.identity);
	}

	//get wayPoint speed
	public float getCurrentSpeed()
	{
		return agent.speed;
	}

	//set waypoint speed
	public void setCurrentSpeed(float speed)
	{
		agent.speed = speed;
	}
}
