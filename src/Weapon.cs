using UnityEngine;

/// <summary>
//Class that represents a gun to be attached to the tank
/// </summary>
[System.Serializable]
public class Weapon : MonoBehaviour
{
    //Vars
    //Block from firing
    protected bool isFiring;

    //Origin of the bullet
    protected Transform firePoint;

    //Rotation
    protected Quaternion firePointRotation;

    //Time between shots
    private float timeBetweenShots;
    //Gun name
    private string weaponName;
    //Is the gun at max charge
    protected bool isMaxCharge;

    //How charged our weapon is
    protected float chargeLevel;
    //How far our charge level can go
    protected float maxChargeLevel;

    //Speed of the bullet
    protected float bulletSpeed;

    //Timer between when the bullet can fire again 
    //For most weapons this is constant
    //But in the case of a charge happen it is adjusted based on chargeLevel
    protected float timeToFireNextShot;



    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="_timeBetweenShots"></param>
    /// <param name="_weaponName"></param>
    public Weapon(float _timeBetweenShots, string _weaponName)
    {
        // Base for every gun: it holds the cooldown, charge state and spawn point that subclasses
        // read in their own Update.
        this.timeBetweenShots = _timeBetweenShots;
        this.weaponName = _weaponName;
    }

    /// <summary>
    /// Function to fire gun remotely
    /// Sets params
    /// </summary>
    /// <param name="firing"></param>
    /// <param name="firePoint"></param>
    /// <param name="rotation"></param>
    public void Fire(bool firing, Transform firePoint, Quaternion rotation)
    {
        // Fire only records the input state; no shot is made here, and each weapon acts on it in
        // its next Update.
        this.isFiring = firing;
        // The spawn transform is stored, so a weapon must not fire before Fire has been called at
        // least once.
        this.firePoint = firePoint;
        // The rotation is stored but never read in the shown guns; they aim with
        // transform.rotation instead.
        this.firePointRotation = rotation;
    }

    /// <summary>
    /// getter for gun name
    /// </summary>
    /// <returns></returns>
    public string getWeaponName() { return weaponName; }
    /// <summary>
    /// getter for time between shots var
    /// </summary>
    /// <returns></returns>
    public float getTimeBetweenShots() { return timeBetweenShots; }
    /// <summary>
    /// getter for Is At Max charge?
    /// </summary>
    /// <returns></returns>
    public bool getMaxCharge() { return isMaxCharge; }
    /// <summary>
    /// getter for the current charge level
    /// </summary>
    /// <returns></returns>
    public float getChargeLevel() { return chargeLevel; }
    /// <summary>
    /// getter for the maximum charge level the gun can be
    /// </summary>
    /// <returns></returns>
    public float getMaxChargeLevel() { return maxChargeLevel; }
    /// <summary>
    /// getter for the current timer until the gun can fire again
    /// </summary>
    /// <returns></returns>
    public float getTimeToNextShot() { return timeToFireNextShot; }
    /// <summary>
    /// getter for the speed of the gun's bullets
    /// </summary>
    /// <returns></returns>
    public float getBulletSpeed() { return bulletSpeed; }

    /// <summary>
    /// setter for the bullet speed
    /// </summary>
    /// <param name="speed"></param>
    public void setBulletSpeed(float speed) { this.bulletSpeed = speed; }

}
