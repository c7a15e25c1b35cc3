/*
 * Asks any Player-tagged collider entering this trigger to run KillIfGrounded.
 */
using UnityEngine;

public class MuffinKillerZone : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if (other.transform.tag=="Player") {
			other.transform.SendMessage("KillIfGrounded");
		}
	}
}
