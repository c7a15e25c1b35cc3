/*
 * Copies the player's movement and physics values into labels when enabled; on click it writes
 * edited label values back to the player and hides the container. When the ngui or uni46 flag is
 * set, a click only swaps between the NGUI buttons and the canvas and returns early, with ngui
 * checked first.
 */
using UnityEngine;

public class SettingsCntr : MonoBehaviour
{
	public UILabel moveForce;
	public UILabel jumpForce;
	public UILabel gravityScale;
	public UILabel linearDrag;
	public UILabel maxSpeed;
	public PlayerMovement player;
	public GameObject cont;
	public bool ngui;
	public bool uni46;
	public GameObject canvas;
	public GameObject btnLeft,btnRight,btnJump;
	void OnEnable()
	{
		moveForce.text=player.moveForce.ToString();
		jumpForce.text=player.jumpForce.ToString();
		gravityScale.text=player.rigidbody2D.gravityScale.ToString();
		linearDrag.text=player.rigidbody2D.drag.ToString();
		maxSpeed.text=player.maxSpeed.ToString();
	}
	void OnClick()
	{
		if(ngui){
			canvas.SetActive(false);
			btnLeft.SetActive(true);
			btnRight.SetActive(true);
			btnJump.SetActive(true);
			return;
		}
		if(uni46)
		{
			canvas.SetActive(true);
			btnLeft.SetActive(false);
			btnRight.SetActive(false);
			btnJump.SetActive(false);
			return;
		}
		// A value is parsed only when its text differs from the current value's string form, and
		// float.Parse throws on text that is not a number.
		if(moveForce.text!=player.moveForce.ToString())
		{
			player.moveForce=float.Parse(moveForce.text);
		}
		if(jumpForce.text!=player.jumpForce.ToString())
		{
			player.jumpForce=float.Parse(jumpForce.text);
		}
		if(gravityScale.text!=player.rigidbody2D.gravityScale.ToString())
		{
			player.rigidbody2D.gravityScale=float.Parse(gravityScale.text);
		}
		if(linearDrag.text!=player.rigidbody2D.drag.ToString())
		{
			player.rigidbody2D.drag=float.Parse(linearDrag.text);
		}
		if(maxSpeed.text!=player.maxSpeed.ToString())
		{
			player.maxSpeed=float.Parse(maxSpeed.text);
		}
		cont.SetActive(false);
	}
}
