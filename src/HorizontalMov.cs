/*
 * A platform that moves back and forth horizontally, reversing every movDuration/60 seconds. A
 * player that collided with it is parented to it, so it rides along, while their renderer bounds
 * overlap.
 */
using UnityEngine;

public class HorizontalMov : MonoBehaviour {

	public float moveSpeed = 1f;
	int direction = 1;

	public float minPstX;
	public float maxPstX;
	public float movAmplitude;

	public float movDuration = 120f;
	private float timeMoving;

	public float speed = 2;
	GameObject player;
	bool playerIsChild;


	void Start () {
		// Derives the missing bound from movAmplitude in steps of 64. For example, maxPstX 640
		// with amplitude 3 gives minPstX 640 - 2*64 = 512.
		if(minPstX+maxPstX != 0 && movAmplitude != 0)
		{
			if(minPstX == 0)
			{
				minPstX = maxPstX-((movAmplitude-1) * 64);
			}
			else if(maxPstX == 0)
			{
				 maxPstX = minPstX+((movAmplitude-1) * 64);
			}
		}

		speed *= CameraMovement.sceneScaleX;
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is given per frame at 60 fps; multiplying by deltaTime*60 keeps the distance the
		// same at any frame rate.
		transform.position += new Vector3(Time.deltaTime *direction* speed*60, 0,0);
		timeMoving += Time.deltaTime;
		if(timeMoving > movDuration/60)
		{
			timeMoving = 0;
			direction *= -1;
		}

		if(player)
		{
			if(renderer.bounds.Intersects(player.renderer.bounds))
			{
				player.transform.parent = transform;
				playerIsChild = true;
			}
			else if(playerIsChild)
			{
				player.transform.parent = null;
				playerIsChild = false;
				player = null;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.transform.tag == "Player")
		{
			player = other.gameObject;
		}
	}


}
