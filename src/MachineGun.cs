/*
 * Fires a steady stream of bullets while the inherited firing flag is set. Start loads the bullet
 * prefab, and Update spawns one bullet at the fire point whenever the cooldown has run out, then
 * counts the cooldown down by frame time.
 */
using UnityEngine;

public class MachineGun : Weapon
{
    private MachineGunShotController bullet;
    /// <summary>
    /// Static because the base constructor call cannot read instance fields.
    /// </summary>
    private static float timeBetweenShots = .2f;
    private static string weaponName = "Machine Gun";

    private int bulletDamage;
    
    // Set up Weapon
    public MachineGun() : base(timeBetweenShots, weaponName)
    {
        bulletSpeed = 10;
        bulletDamage = 10;
    }

    // Load Bullet Prefab
    void Start()
    {
        bullet = (MachineGunShotController)Resources.Load("Prefabs/bullets/Bullet", typeof(MachineGunShotController));   
    }

    // Spam Shots on Machine gun
    void Update()
    {
        if (isFiring && timeToFireNextShot <= 0)
        {
            timeToFireNextShot = getTimeBetweenShots();
            MachineGunShotController shot = Instantiate(bullet, firePoint.position, transform.rotation);
            shot.setBulletSpeed(bulletSpeed);
            shot.setBulletDamage(bulletDamage);
        }
        // This runs after the firing check, so a new shot's full wait starts before any time is
        // taken off.
        if (timeToFireNextShot > 0)
        {
            timeToFireNextShot -= Time.deltaTime;
        }
    }
}
