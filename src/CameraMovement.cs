using UnityEngine;

/// <summary>
/// Script of the main camera
/// </summary>
public class CameraMovement : MonoBehaviour {

	/// <summary>
	/// Horizontal scale of the scene for the screen's aspect, as StretchScene scales the background.
	/// </summary>
	public static float sceneScaleX = 1;

	void Awake () {
		sceneScaleX = 0.75f * Screen.width / Screen.height;
	}
}
