using UnityEngine;

/// <summary>
/// Script that counts game time
/// </summary>
public class TimeLbl : MonoBehaviour {

	/// <summary>
	/// The time label.
	/// </summary>
	public UILabel timeLbl;

	/// <summary>
	/// The time seconds.
	/// </summary>
	int timeSec;

	/// <summary>
	/// The time minutes.
	/// </summary>
	int timeMin;

	/// <summary>
	/// The elapsed seconds.
	/// </summary>
	public static int sec;

	/// <summary>
	/// Reset values and start time increasing background process
	/// </summary>
	private void Start () {
		// sec is static, so every TimeLbl shares it, and each Start resets the shared count.
		sec = 0;
		// Invoke uses scaled time, so setting Time.timeScale to 0 also stops this clock.
		Invoke("IncTime", 1);
	}

	/// <summary>
	/// Increments and prints time each second
	/// </summary>
	void	IncTime() {
		timeSec++;
		sec++;

		if (timeSec >= 60) {
			timeMin++;
			timeSec = 0;
		}
		string t = string.Empty;
		
		// The label reads mm:ss, so 65 s shows as "01:05". Minutes are not capped, and 100 minutes
		// or more show three digits.
		if(timeMin <= 9)
			t += "0";
		t += timeMin + ":";
		if(timeSec <= 9)
			t += "0";
		t += timeSec;
		timeLbl.text = t;

		Invoke("IncTime", 1);
	}
	
}
