/*
 * Aims and fires a turret's weapon at the player in targetPlayer, which other code assigns. Start
 * adds five weapon components to this object and picks one at random. Update turns toward the
 * target and calls Fire every frame, with isFiring showing whether a target exists.
 */
using System.Linq;
using UnityEngine;

public class TurretGunController : MonoBehaviour
{
	public PlayerController targetPlayer;
	public Transform firePoint;
	private bool isFiring;
	private MachineGun machineGun;
	private Shotgun shotgun;
	private Mortar mortar;
	private Railgun railgun;
	private MiniGun minigun;
	public Weapon weapon;
	private Weapon[] weapons;
	
	
	// Start is called before the first frame update
	private void Start()
	{
		//Set target to null by default
		targetPlayer = null;
		isFiring = false;
		machineGun = gameObject.AddComponent(typeof(MachineGun)) as MachineGun;
		mortar = gameObject.AddComponent(typeof(Mortar)) as Mortar;
		railgun = gameObject.AddComponent(typeof(Railgun)) as Railgun;
		minigun = gameObject.AddComponent(typeof(MiniGun)) as MiniGun;		
		shotgun = gameObject.AddComponent(typeof(Shotgun)) as Shotgun;
		shotgun.setRequiresCharging(false);
		weapons = new Weapon[] {machineGun, shotgun, mortar, railgun, minigun};
		// Integer Random.Range excludes the upper bound, giving an index from 0 to 4.
		weapon = weapons[Random.Range(0, weapons.Length)];
	}

	// Update is called once per frame
	private void Update()
	{
		if ( targetPlayer != null )
		{
			Vector3 forward = transform.TransformDirection(Vector3.forward) * Vector3.Distance(firePoint.position, targetPlayer.transform.position);
			Debug.DrawRay(firePoint.position, forward, Color.red);
			//Restrict ground turrets from looking at platform level player
			if(targetPlayer.transform.position.y < 2)
			{
				// A target at y 2 or above still sets isFiring true, so the turret fires along its
				// last facing without turning.
				transform.LookAt(targetPlayer.transform.position);	
			}
			isFiring = true;
		}
		else
		{
			isFiring = false;
		}
		
		weapon.Fire(isFiring, firePoint, transform.rotation);
	}
}
