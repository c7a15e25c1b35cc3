using UnityEngine;

/// <summary>
/// The start menu's ads canvas. While it shows with a connection, MenuButton only plays the click.
/// </summary>
public class AdsPritaRen : MonoBehaviour {

	/// <summary>
	/// Set once the canvas is closed; it stays closed for the rest of the run.
	/// </summary>
	public static bool deleteCanvas = false;

	public static bool hasConnection = false;

	void Start () {
		hasConnection = Application.internetReachability != NetworkReachability.NotReachable;
		gameObject.SetActive(hasConnection && !deleteCanvas);
	}

	/// <summary>
	/// The close button.
	/// </summary>
	public void OnClick () {
		deleteCanvas = true;
		Destroy(gameObject);
	}
}
