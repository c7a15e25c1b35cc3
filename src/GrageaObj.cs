/*
 * Only the first trigger contact counts. A normal item plays "taken" and sends AddGragea, while a
 * lives item sends ChangeLives(1) and is destroyed at once.
 */
using UnityEngine;

public class GrageaObj : MonoBehaviour {

	public Animator anim;
	bool grageaIsTaken = false;

	public bool objIsLives = false;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(grageaIsTaken == true)
		{
			return;
		}

		if(!objIsLives)
		{
			anim.SetTrigger("taken");
			other.SendMessage("AddGragea");
			grageaIsTaken = true;
		}
		else
		{
			other.SendMessage("ChangeLives", 1);
			grageaIsTaken = true;
			Destroy(gameObject);
		}
	}

	public void FreeGragea()
	{
		Destroy(gameObject);
	}
}
