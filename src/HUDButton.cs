/*
 * Maps button presses onto PlayerMovement. Left and right set horizontal input to -1 or 1 while
 * held and to 0 on release, while jump and shoot act on press only.
 */
using UnityEngine;

public class HUDButton : MonoBehaviour {

	public enum ButtonType {left,right,jump,shoot};
	public ButtonType type;
	public PlayerMovement player;

	void OnPress (bool isPressed)
	{
		switch(type)
		{
		case ButtonType.left:
			player.SetH(isPressed ? -1 : 0);
			break;
		case ButtonType.right:
			player.SetH(isPressed ? 1 : 0);
			break;
		case ButtonType.jump:
			if(isPressed) player.Jump();
			break;
		case ButtonType.shoot:
			if(isPressed) player.Shoot();
			break;
		default:
			break;
		}
	}
}
