/*
 * Base for projectiles that holds speed and damage and applies that damage on trigger contact. On
 * entering a trigger it checks the other collider's tag and subtracts getBulletDamage from the
 * matching component's health. Walls, turrets and bots then check their own health in Update.
 * Subclasses set rb, destroyOnCollision and movement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BulletController : MonoBehaviour
{
    private float bulletSpeed;
    private int bulletDamage;
    public bool destroyOnCollision;
    protected Rigidbody rb;
    protected Vector3 rotation;

    //Performs misc actions when handling bullet collide. Such as deleting bullet, applying damage to active objects, or colliding another way
    private void OnTriggerEnter(Collider other)
    {
        //Destroy the bullet if it hits a wall
        if (other.CompareTag("UnbreakableWall"))
        {
            // Unbreakable walls always remove the bullet, regardless of destroyOnCollision.
            Destroy(gameObject);
        }

        // With destroyOnCollision false a shot passes through and can damage several targets; for
        // example, a wall at 100 health hit for 40 drops to 60 and the bullet keeps going.
        if (other.CompareTag("BreakableWall"))
        {
            BreakableWallController wall = other.GetComponent<BreakableWallController>();
            wall.setHealth(wall.getHealth() - getBulletDamage());
            if (destroyOnCollision)
            {
                Destroy(gameObject);
            }
        }
        else if (other.CompareTag("Turret"))
        {
            EnemyTurretController turret = other.GetComponent<EnemyTurretController>();
            turret.setCurrentHealth(turret.getCurrentHealth() - getBulletDamage());
            if (destroyOnCollision)
            {
                Destroy(gameObject);
            }
        }
        else if (other.CompareTag("Player"))
        {
            PlayerController player = other.GetComponent<PlayerController>();
            // Damage to a player is skipped when canPlayerBeDamaged returns false, but the bullet
            // is still removed if destroyOnCollision is set.
            if (player.canPlayerBeDamaged())
            {
                player.setCurrentHealth(player.getCurrentHealth() - getBulletDamage());
            }
            if (destroyOnCollision)
            {
                Destroy(gameObject);
            }
        }
        else if (other.CompareTag("Bot"))
        {
            BotController bot = other.GetComponent<BotController>();
            bot.setCurrentHealth(bot.getCurrentHealth() - getBulletDamage());
            if (destroyOnCollision)
            {
                Destroy(gameObject);
            }
        }
    }

    //Get bullet speed
    public float getBulletSpeed()
    {
        return bulletSpeed;
    }

    //Set bullet speed
    public void setBulletSpeed(float _speed)
    {
        bulletSpeed = _speed;
    }

    //get bullet damage
    public int getBulletDamage()
    {
        return bulletDamage;
    }

    //set bullet damage
    public void setBulletDamage(int damage)
    {
        bulletDamage = damage;
    }

    public void setBulletCollision(bool collide)
    {
        destroyOnCollision = collide;
    }
}
