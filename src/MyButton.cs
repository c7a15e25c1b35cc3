/*
 * Turns presses of a touch button into player input, according to the function chosen in the
 * inspector.
 */
using UnityEngine;

public class MyButton : MonoBehaviour {
	public enum ButtonFunction
	{
		moveLeft,
		moveRight,
		jump
	}
	public ButtonFunction btnFunction;
	public PlayerMovement player;
	void OnPress (bool isPressed) {
		switch(btnFunction)
		{
		case ButtonFunction.moveLeft:
		{
			// Holding gives -1 and releasing resets to 0, so movement stops on release.
			player.SetH(isPressed?-1:0);
			break;
		}
		case ButtonFunction.moveRight:
		{
			player.SetH(isPressed?1:0);
			break;
		}
		case ButtonFunction.jump:
		{
			if(isPressed==true)
				player.Jump();
			break;
		}
		}
	}
}
