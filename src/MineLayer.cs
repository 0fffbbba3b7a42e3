/*
 * Lays one mine at the fire point each time the cooldown has run out while firing is held, setting
 * its speed, arm time and damage, then counts the cooldown down by frame time.
 */
using UnityEngine;

public class MineLayer : Weapon
{
    private static float timeBetweenShots = 3f;
    private static string weaponName = "Mine Layer";
    private MineController mine;
    private float armTime;
    
    public MineLayer() : base(timeBetweenShots, weaponName)
    {
        bulletSpeed = 1.5f;
        armTime = 1f;
    }

    // Load Bullet Prefab
    void Start()
    {
        mine = (MineController)Resources.Load("Prefabs/bullets/Mine", typeof(MineController));      
    }

    // Lay Mines
    void Update()
    {
        if (isFiring && timeToFireNextShot <= 0)
        {
            timeToFireNextShot = getTimeBetweenShots();
            // Mines spawn with no rotation, unlike machine-gun bullets, which take the weapon's
            // facing.
            MineController shot = Instantiate(mine, firePoint.position, Quaternion.identity);
            shot.setBulletSpeed(bulletSpeed);
            shot.setArmTime(armTime);
            shot.setBulletDamage(30);
        }
        if (timeToFireNextShot > 0)
        {
            timeToFireNextShot -= Time.deltaTime;
        }
    }
}
