/*
 * A short-lived shockwave that widens and slows, then shoves a player or bot it touches. It lives
 * half a second, and its speed of 20 times aliveTimer plus 5 falls from 15 to 5.
 */
using UnityEngine;

public class PushBackShotController : MonoBehaviour
{
    public Rigidbody rb;

    private float aliveTimer;
	
    // Start is called before the first frame update
    private void Start()
    {
        //Get rigidbody and make the bullet move 
        rb = GetComponent<Rigidbody>();
        aliveTimer = 0.5f;
    }

    // Update is called every frame
    private void Update()
    {
        if (aliveTimer > 0)
        {
            // Growth is 0.1 per frame rather than per second, so a higher frame rate widens the
            // shot more.
            transform.localScale += new Vector3(0.1f, 0, 0);
            aliveTimer = aliveTimer - Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void FixedUpdate()
    {
        rb.velocity = transform.forward * (20*aliveTimer + 5);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Rigidbody tempRb = other.GetComponent<Rigidbody>();
            PlayerController tempController = other.GetComponent<PlayerController>();
            // The target's movement speed is zeroed around the impulse and restored to the value
            // saved here. The impulse equals the shot's current speed, so a hit at aliveTimer 0.25
            // adds 10 units per second along the shot's forward.
            int playerSpeed = tempController.getCurrentSpeed();
            tempController.setCurrentSpeed(0);
            tempRb.AddForce(transform.forward * rb.velocity.magnitude, ForceMode.VelocityChange);
            tempController.setCurrentSpeed(playerSpeed);
            Destroy(gameObject);
        }
        else if (other.CompareTag("Bot"))
        {
            Rigidbody tempRb = other.GetComponent<Rigidbody>();
            BotController tempController = other.GetComponent<BotController>();
            float wayPointSpeed = tempController.getCurrentSpeed();
            tempController.setCurrentSpeed(0);
            tempRb.AddForce(transform.forward * rb.velocity.magnitude, ForceMode.VelocityChange);
            tempController.setCurrentSpeed(wayPointSpeed);
            Destroy(gameObject);
        }
    }
}
