using UnityEngine;

/// <summary>
/// Push back gun implementation
/// </summary>
public class PushBackGun : Weapon
{
    //Constants
    private static float timeBetweenShots = 1f;
    private static string weaponName = "Push Back";
    //Vars
    private PushBackShotController bullet;

    /// <summary>
    /// Call base constructor
    /// </summary>
    public PushBackGun() : base(timeBetweenShots, weaponName) { }

    /// <summary>
    /// The prefab is loaded once here; Update spawns copies of it without reloading.
    /// </summary>
    private void Start()
    {
        //Load the pushback shot controller
        bullet = (PushBackShotController)Resources.Load("Prefabs/bullets/PushBackShot", typeof(PushBackShotController));
    }

    /// <summary>
    /// The shot gets no speed or damage set here, so it keeps whatever values its prefab holds.
    /// </summary>
    void Update()
    {
        if (isFiring)
        {
            //If our timer is not positive then shoot
            if (timeToFireNextShot <= 0)
            {
                //Timer for when the push back gun can fire
                timeToFireNextShot = this.getTimeBetweenShots();
                //Create a new push back shot
                Instantiate(bullet, firePoint.position, this.transform.rotation);
            }
        }
        //Count timer down
        if (timeToFireNextShot > 0)
        {
            // At 1 s between shots, holding fire gives one push-back shot per second, counted in
            // frame time.
            timeToFireNextShot -= Time.deltaTime;
        }
    }
}
