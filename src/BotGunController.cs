/*
 * Aims and fires a bot's weapon at the player held in targetPlayer, which other code assigns.
 * Start adds a machine gun and a shotgun to this object and picks one at random, and each frame
 * Update turns toward the target and calls Fire, passing whether a target exists.
 */
using UnityEngine;

public class BotGunController : MonoBehaviour
{
	public PlayerController targetPlayer;
	public Transform firePoint;
	private Weapon[] weapons;
	private Weapon activeWeapon;
	private Weapon machineGun;
	private Shotgun shotgun;
	private bool isFiring;
	
	// Start is called before the first frame update
	void Start()
	{
		//Set target to null by default
		targetPlayer = null;
		isFiring = false;
		machineGun = gameObject.AddComponent(typeof(MachineGun)) as MachineGun;
		shotgun = gameObject.AddComponent(typeof(Shotgun)) as Shotgun;
		shotgun.setRequiresCharging(false);
		weapons = new Weapon[] {machineGun, shotgun};
		// Integer Random.Range excludes its upper bound, so with two weapons the index is 0 or 1.
		activeWeapon = weapons[Random.Range(0, weapons.Length)];
	}
	
	// Update is called once per frame
	void Update()
	{
		if ( targetPlayer != null )
		{
			Vector3 forward = transform.TransformDirection(Vector3.forward) * Vector3.Distance(firePoint.position, targetPlayer.transform.position);
			Debug.DrawRay(firePoint.position, forward, Color.red);
			transform.LookAt(targetPlayer.transform.position);
			isFiring = true;
		}
		else
		{
			isFiring = false;
		}
		activeWeapon.Fire(isFiring, firePoint, transform.rotation);
	}
}
