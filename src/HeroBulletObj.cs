/*
 * Each frame the bullet moves along its right axis times direction, which a sender sets with the
 * SetDirection message. Hitting an Enemy-layer collider sends Damage. Hitting Enemy or Ground, or
 * leaving the screen, destroys the bullet.
 */
using UnityEngine;

public class HeroBulletObj : MonoBehaviour {

	public float speed = 500;
	public int direction = 1;

	void SetDirection(int dir)
	{
		direction = dir;
	}

	void Update () 
	{
		transform.position += (direction * transform.right) * Time.deltaTime * speed;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
		{
			other.gameObject.SendMessage("Damage");
			Destroy(gameObject);
		}
		else if(other.gameObject.layer == LayerMask.NameToLayer("Ground"))
		{
			Destroy(gameObject);
		}
	}

	void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
}
