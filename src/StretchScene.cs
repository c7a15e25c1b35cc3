using UnityEngine;

/**
 * Class that scales the background sprite and changes the camera
 * depending on the device screen aspect ratio
 */
public class StretchScene : MonoBehaviour {

	//horizontal position of the background
	public float p1 = 900;

	void Start () {
		//compute automatically background's position in x
		Vector3 camPos = new Vector3 (382 * Camera.main.aspect, Camera.main.gameObject.transform.position.y, -10);

		//get background's transform
		Vector3 sceneScale = transform.localScale;

		//compute global aspect ration between scene and screen
		double gAspectRatio = 0.75f * Screen.width / Screen.height;
		
		//compute horizontal scale factor for background
		double senceScal = (1 - gAspectRatio) * p1 * 11.27f;

		//apply x axis changes for cam position
		camPos.x += (float)senceScal;
		Camera.main.gameObject.transform.position = camPos;
		
		//update x axis scale for background
		sceneScale.x *= (float)gAspectRatio;
		transform.localScale = sceneScale;
	}
}
