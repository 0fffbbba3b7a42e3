using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Base for destructible objects with health, a death explosion and a delayed respawn.
/// </summary>
public class ActiveObject : MonoBehaviour
{
	//Determines 'offscreen' coordinates for respawner to wait before spawning object. At least on the y axis
	public static Vector3 spawnerDefaultPosition = new Vector3(0, 1000, 0);
	
	//records the amount of time to wait before respawning the object
	protected float respawnTime;

	//Prefab linkage for respawner object
	protected Respawner activityRespawner;
	//Record the health of the object. current and max
	protected int currentHealth, currentMaxHealth, defaultMaxHealth;
	//Records if object is alive
	protected bool isAlive;
	/// <summary>
	/// Every death particle gets this speed.
	/// </summary>
	private int explosionParticleSpeed = 25;
	//Prefab for a particle. Particles are instantiated when object is destroyed
	public GenericParticle deathParticle;

	//Preps and creates respawner object.
	public void setInactiveAndBeginRespawnTimer(Vector3 position, Quaternion rotation)
	{
		//Make the object invisible
		gameObject.SetActive(false);
		
		//Start by creating respawner with spawn timer for the object
		Instantiate(activityRespawner, spawnerDefaultPosition, Quaternion.identity).respawnObject(gameObject,respawnTime,position,rotation);
	}
	//A method that returns a spawn location on the map, used for anything that respawns
	public Vector3 selectSpawnPoint()
	{
		//Find all avaliable spawn points
		GameObject[] avaliableSpawnPoints = GameObject.FindGameObjectsWithTag("RespawnPoint");
		//Randomly select an avaliable spawn point
		return avaliableSpawnPoints[Random.Range(0, avaliableSpawnPoints.Length)].transform.position;
	}

	//Create particles with random values to appear as if object exploded
	public void explodeOnDeath()
	{
		//Create 75 splinters
		for (int i = 0; i < 75; i++)
		{
			//Random upward angle and random direction around the object
			createDeathParticle(new Vector2(Random.Range(-10, -90), Random.Range(0, 360)));
		}
	}

	private void createDeathParticle(Vector2 angle)
	{
		// Quaternion components are added to angles here, so the object's current rotation adds
		// only a small amount.
		Quaternion newRotation = Quaternion.Euler(new Vector3(transform.rotation.x + angle.x ,  transform.rotation.y + angle.y, transform.rotation.z));
		Quaternion orientation = transform.rotation * newRotation;
		// Particles start 0.5 above the object so they don't spawn inside the ground.
		Vector3 position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
		GenericParticle particle = Instantiate(deathParticle, position, orientation);
		particle.setSpeed(explosionParticleSpeed);
	}
	
	//setter method to set current health of object
	public void setCurrentHealth(int health)
	{
		currentHealth = health;
	}

	//getter method to get current health of object
	public int getCurrentHealth()
	{
		return currentHealth;
	}

	//getter method to get maximum health of object
	public int getDefaultMaxHealth()
	{
		return defaultMaxHealth;
	}

	//getter method to get current maximum health of object
	public int getCurrentMaxHealth()
	{
		return currentMaxHealth;
	}

	//setter method to set current maximum of object
	public void setCurrentMaxHealth(int health)
	{
		currentMaxHealth = health;
	}
}
