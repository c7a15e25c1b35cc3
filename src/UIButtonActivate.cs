using UnityEngine;

/// <summary>
/// Very simple script that activates or deactivates objects when something happens.
/// Attach to the game object listing the targets you want to have activated and fill in their respective "on" fields.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	/// <summary>
	/// Target object activated by the button.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// True to activate, false to deactivate.
	/// </summary>

	public bool state = true;

	/// <summary>
	/// Does nothing without a target. Every click applies the same state, so repeated clicks never
	/// toggle.
	/// </summary>
	void OnClick ()
	{
		if (target != null)
		{
			NGUITools.SetActive( target, state);
			
			}
	}
}
