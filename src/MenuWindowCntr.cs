/*
 * Sets up a level-select window. The world chooser locks the second and third worlds; a world
 * window fills in the best time and jelly score for its three levels and locks levels not yet
 * reached. Progress is the larger of GameConfig.unlockedLevelId and the saved unlockedLevelId
 * pref, written back on each Start, and the per-level bests come from PlayerPrefs keys
 * best-lvl-<id>time and best-lvl-<id>jelly.
 */
using UnityEngine;

public class MenuWindowCntr : MonoBehaviour {

	/// <summary>
	/// Selects what Start sets up: the world chooser or one world with levels 1-3, 4-6 or 7-9.
	/// </summary>
	public enum WindowType{
		fullScenary,
		chocolate,
		caramelo,
		algodon
	}

	public WindowType windType;

	/// <summary>
	/// Second and third slots. When a slot is locked, its sprite changes to the matching locked
	/// name and its collider is disabled, so clicks are ignored.
	/// </summary>
	public UISprite secondSpr;
	public UISprite thirdSpr;

	public string secondLockedName;
	public string thirdLockedName;

	public UILabel scoreJelly1;
	public UILabel scoreJelly2;
	public UILabel scoreJelly3;

	public UILabel time1;
	public UILabel time2;
	public UILabel time3;


	/// <summary>
	/// Formats the stored best time in seconds as mm:ss. For example, 125 gives seconds 5 and
	/// minutes 2, so the label reads 02:05. A missing key shows 00:00 and a jelly count of 0.
	/// </summary>
	private void SetLevelValues(int levelId, UILabel lblTime, UILabel lblScoreJellys) {
		int iTime = PlayerPrefs.GetInt("best-lvl-" + levelId + "time", 0);
		int seconds = iTime % 60;
		int minutes = (iTime - seconds) / 60;
		string strSeconds = string.Empty;
		string strMinutes = string.Empty;

		if (minutes < 10) {
			strMinutes = "0"+minutes;
		} else {
			strMinutes = minutes.ToString();
		}

		if (seconds < 10) {
			strSeconds = "0"+seconds;
		} else {
			strSeconds = seconds.ToString();
		}
		
		lblTime.text = strMinutes + ":" + strSeconds;

		int jellys = PlayerPrefs.GetInt("best-lvl-" + levelId + "jelly", 0);
		lblScoreJellys.text = jellys.ToString();

	}

	void Start () {
		// Keeps the larger of the in-memory and saved progress; the pref defaults to 1 on first
		// run.
		PlayerPrefs.SetInt("unlockedLevelId",Mathf.Max(GameConfig.unlockedLevelId, PlayerPrefs.GetInt("unlockedLevelId",1)));
		switch(windType){
			case WindowType.fullScenary:
				// Only the world chooser copies the saved value back into GameConfig; world
				// windows use GameConfig.unlockedLevelId as it stands.
				GameConfig.unlockedLevelId = PlayerPrefs.GetInt("unlockedLevelId",1);
				Debug.Log(GameConfig.unlockedLevelId);
				// 7 or more unlocks all worlds, 4 to 6 locks only the third, and below 4 locks the
				// second and third.
				if (GameConfig.unlockedLevelId >= 7) {
					
				} else {
					if (GameConfig.unlockedLevelId >= 4) {
						thirdSpr.spriteName = thirdLockedName;
						thirdSpr.collider.enabled = false;
					} else {
						secondSpr.spriteName = secondLockedName;
						secondSpr.collider.enabled = false;
						thirdSpr.spriteName = thirdLockedName;
						thirdSpr.collider.enabled = false;
					}
				}
				break;
			case WindowType.chocolate:
				// The first level's values always show. For example, unlockedLevelId 2 shows
				// levels 1 and 2 and locks the third slot. The caramelo and algodon cases follow
				// the same pattern, offset by 3 and 6.
				if (GameConfig.unlockedLevelId >= 3) {
					SetLevelValues(1, time1, scoreJelly1);
					SetLevelValues(2, time2, scoreJelly2);
					SetLevelValues(3, time3, scoreJelly3);
				} else if (GameConfig.unlockedLevelId >= 2) {
					SetLevelValues(1, time1, scoreJelly1);
					SetLevelValues(2, time2, scoreJelly2);
					thirdSpr.spriteName = thirdLockedName;
					thirdSpr.collider.enabled = false;
				} else {
					SetLevelValues(1, time1, scoreJelly1);
					secondSpr.spriteName = secondLockedName;
					secondSpr.collider.enabled = false;
					thirdSpr.spriteName = thirdLockedName;
					thirdSpr.collider.enabled = false;
				}


				break;
			case WindowType.caramelo:
				if (GameConfig.unlockedLevelId >= 6) {
					SetLevelValues(4, time1, scoreJelly1);
					SetLevelValues(5, time2, scoreJelly2);
					SetLevelValues(6, time3, scoreJelly3);
				} else if (GameConfig.unlockedLevelId >= 5) {
					SetLevelValues(4, time1, scoreJelly1);
					SetLevelValues(5, time2, scoreJelly2);
					thirdSpr.spriteName = thirdLockedName;
					thirdSpr.collider.enabled = false;
				} else {
					SetLevelValues(4, time1, scoreJelly1);
					secondSpr.spriteName = secondLockedName;
					secondSpr.collider.enabled = false;
					thirdSpr.spriteName = thirdLockedName;
					thirdSpr.collider.enabled = false;
				}
				break;
			case WindowType.algodon:
				if (GameConfig.unlockedLevelId >= 9) {
					SetLevelValues(7, time1, scoreJelly1);
					SetLevelValues(8, time2, scoreJelly2);
					SetLevelValues(9, time3, scoreJelly3);
				} else if (GameConfig.unlockedLevelId >= 8) {
					SetLevelValues(7, time1, scoreJelly1);
					SetLevelValues(8, time2, scoreJelly2);
					thirdSpr.spriteName = thirdLockedName;
					thirdSpr.collider.enabled = false;
				} else {
					SetLevelValues(7, time1, scoreJelly1);
					secondSpr.spriteName = secondLockedName;
					secondSpr.collider.enabled = false;
					thirdSpr.spriteName = thirdLockedName;
					thirdSpr.collider.enabled = false;
				}
				break;
		}
		
	}
}
