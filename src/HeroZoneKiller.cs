/*
 * A trigger zone that takes one life from any Player-tagged collider that enters it.
 */
using UnityEngine;

public class HeroZoneKiller : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			other.SendMessage("ChangeLives", -1);
		}
	}


}
