using UnityEngine;

/// <summary>
/// Script that handles vertical platforms movements
/// </summary>
public class VerticalMov : MonoBehaviour {
	
	/// <summary>
	/// The movement speed.
	/// </summary>
	public float moveSpeed = 1;
	
	/// <summary>
	/// The direction.
	/// </summary>
	int direction = 1;
	
	/// <summary>
	/// The duration of movement.
	/// </summary>
	public float movDuration = 120f;
	
	/// <summary>
	/// The speed.
	/// </summary>
	public float speed = 2.0f;

	/// <summary>
	/// Time of vertical movement
	/// </summary>
	float timeMoving;

	/// <summary>
	/// The minimum Y.
	/// </summary>
	public float minPstY;

	/// <summary>
	/// The max Y.
	/// </summary>
	public float maxPstY;

	/// <summary>
	/// The movement amplitude.
	/// </summary>
	public float movAmplitude; //in function of blocks

	/// <summary>
	/// The player.
	/// </summary>
	private GameObject	player;
	
	/// <summary>
	/// The player is child.
	/// </summary>
	private bool		playerIsChild;
	
	/// <summary>
	/// Computes the missing movement limit from the amplitude
	/// </summary>
	void Start () {
		// A limit left at exactly 0 counts as unset. One block is 64 units, and the amplitude
		// counts the starting block: a max of 640 with an amplitude of 3 gives a min of 640 − 128
		// = 512.
		if (minPstY + maxPstY != 0f && movAmplitude != 0f) {
			if (minPstY == 0f)
				minPstY = maxPstY - (movAmplitude - 1) * 64f;
			else if (maxPstY == 0f)
				maxPstY = minPstY + (movAmplitude - 1) * 64f;
		}
	}
	
	/// <summary>
	/// Moves in vertical direction
	/// </summary>
	void Update () {
			
		//move front
		transform.position += new Vector3(0f, Time.deltaTime * direction * speed * 60, 0f);
		// Speed is in units per frame at 60 fps, and movDuration is in frames at 60 fps. With the
		// defaults, each leg lasts 120 / 60 = 2 s and covers 2 × 60 × 2 = 240 units.
		timeMoving += Time.deltaTime;
		
		//change direction depending on time
		if (timeMoving > movDuration / 60) {
			// The timer restarts at 0 rather than carrying over the extra time, so each leg can
			// run up to one frame long.
			timeMoving = 0f;
			direction *= -1;
		}
	
		//check who is over the platform
		if (player && this.renderer.bounds.Intersects(player.renderer.bounds))
		{
			// Parenting the player to the platform makes the player ride along with it for as long
			// as their bounds overlap.
			player.transform.parent = transform;
			playerIsChild = true;
		}
		else if (player && playerIsChild) {
			// The player is dropped once it leaves the platform, so a new collision is needed
			// before it can be carried again.
			player.transform.parent = null;
			playerIsChild = false;
			player = null;
		}
	
	}
	
	/// <summary>
	/// Raises the collision enter2 d event
	/// </summary>
	/// <param name="other">Other.</param>
	void OnCollisionEnter2D(Collision2D other)
	{
		// Only objects tagged "Player" are tracked; other bodies landing here are not carried.
		if (other.transform.tag == "Player")
			player = other.gameObject;
	}
	
}
