using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Wall that breaks after enough damage and reappears in place after six seconds.
/// </summary>
public class BreakableWallController : ActiveObject
{
	// Start is called before the first frame update
	private void Start()
	{
		//Sets Health
		defaultMaxHealth = 100;
		currentHealth = defaultMaxHealth;
		
		//Loads respawner & set its respawn timer
		activityRespawner =  (Respawner) Resources.Load("Prefabs/Misc/ActivityRespawner", typeof(Respawner));
		respawnTime = 6;

		//Load prefab for death particle
		deathParticle = (GenericParticle) Resources.Load("Prefabs/bullets/GenericParticle", typeof(GenericParticle));
	}

	// Update is called once per frame
	void Update()
	{
		// Any value at or below zero breaks the wall, including overshoot from big hits.
		if (currentHealth <= 0)
		{
			//Splintered particles fly out in all directions
			explodeOnDeath();
			// Respawns at the exact place and rotation where it broke.
			setInactiveAndBeginRespawnTimer(transform.position, transform.rotation);
		}
	}

	/// <summary>
	/// Writes the same current health field as setCurrentHealth.
	/// </summary>
	public void setHealth(int health)
	{
		currentHealth = health;
	}

	public int getHealth()
	{
		return currentHealth;
	}
}
