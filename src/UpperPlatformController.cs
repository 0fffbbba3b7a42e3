using UnityEngine;

// Set's Upper Platform Colors so the Player Can See Through Them
public class UpperPlatformController : MonoBehaviour
{
	private PlayerController player;

	/// <summary>
	/// Renderer.material gives a separate material for this object alone, so the alpha change does
	/// not affect other platforms.
	/// </summary>
	private Material material;
	private Color originalColor;
    
	// Get material information and where to set the alpha level
    void Start()
    {
		material = GetComponent<Renderer>().material;
        originalColor = material.color;
    }

	// If the player is below, the upper platform will turn translucent. Otherwise, it will return to its normal opaque level
	void Update()
    {
		// The player is looked up again whenever the reference is null, so a player created later
		// or recreated is still found.
		if(player == null)
        {
			GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
			player = playerObject == null ? null : playerObject.GetComponent<PlayerController>();
        }

		// Only height is compared, so the platform turns see-through whenever the player is lower,
		// even when far away to the side; with no player it stays opaque.
		if(player != null && player.transform.position.y < transform.position.y)
        {
			// The alpha value 0.2 is only visible if the material supports transparency.
			material.color = new Color(originalColor.r, originalColor.g, originalColor.b, .2f);
		}
		else
        {
			material.color = originalColor;
        }
		
    }
}
