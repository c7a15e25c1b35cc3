/*
 * Runs when the level-complete screen loads. It signs in to Play Games, reads the saved time and
 * jelly count for the current level, and shows them. It then sends an analytics event and reports
 * the achievements tied to that level. If a time was saved, it submits that time to the level's
 * leaderboard.
 */
using UnityEngine;
using GooglePlayGames;

public class LevelCompletedCntr : MonoBehaviour {

	public UILabel jellyBeansLbl;
	public UILabel bottomLeftLbl;
	public UILabel titleLevelLbl;

	public GoogleAnalyticsV3 googleAnalytics;

	int timeSec;
	int rankLeaderboard;

	// Use this for initialization
	void Start () {

		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => { 
			});


		// Enum.Parse throws unless currentLevel names a LevelScenes member; the zero-based enum
		// value plus one gives the levelId used in the PlayerPrefs keys.
		GameConfig.LevelScenes sceneId = (GameConfig.LevelScenes)System.Enum.Parse(typeof(GameConfig.LevelScenes), GameConfig.currentLevel);
		//1,2,3,4...
		int levelId = (int)sceneId+1;

		timeSec = PlayerPrefs.GetInt("lvl-"+levelId+"time", 0);

		Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
		Analytics.gua.addEventCategory("GamePlay");
		Analytics.gua.addEventAction("Paso de fase");
		Analytics.gua.addEventLabel("Level "+levelId+" completed");
		Analytics.gua.addEventValue(levelId);
		Analytics.gua.sendHit();

		// Splits the seconds into zero-padded minutes and seconds; for example, 125 gives n 2 and
		// s 5, shown as 02:05.
		int s = timeSec%60;
		int n = (timeSec-s)/60;
		string ns = string.Empty;
		string ss = string.Empty;
		if(n < 10)
		{
			ns = "0"+n;
		}
		else
		{
			ns = n.ToString();
		}
		if(s < 10)
		{
			ss = "0"+s;
		}
		else
		{
			ss = s.ToString();
		}
		bottomLeftLbl.text = Texts.lang["TIME:".ToLower()]+" "+ns+":"+ss;

		int levelJB = PlayerPrefs.GetInt("lvl-"+levelId+"jelly", 0);
		jellyBeansLbl.text = levelJB.ToString();
		
		int allJB = PlayerPrefs.GetInt("lvl-all-jelly", 0);
		switch(levelId)
		{
		case 1:
			PushAchievement(GameConfig.achievements[0]);
			PushAchievement(GameConfig.achievements[6]);
			titleLevelLbl.text = "Chocolate 1";
			break;
		case 2:
			titleLevelLbl.text = "Chocolate 2";
			break;
		case 3:
			PushAchievement(GameConfig.achievements[1]);
			PushAchievement(GameConfig.achievements[7]);
			titleLevelLbl.text = "Chocolate 3";
			break;
		case 4:
			titleLevelLbl.text = Texts.lang["candy"]+" 1";
			break;
		case 5:
			PushAchievement(GameConfig.achievements[9]);
			titleLevelLbl.text = Texts.lang["candy"]+" 2";
			break;
		case 6:
			PushAchievement(GameConfig.achievements[2]);
			PushAchievement(GameConfig.achievements[8]);
			titleLevelLbl.text = Texts.lang["candy"]+" 3";
			break;
		case 7:
			titleLevelLbl.text = Texts.lang["cotton candy"]+" 1";
			break;
		case 8:
			titleLevelLbl.text = Texts.lang["cotton candy"]+" 2";
			break;
		case 9:
			PushAchievement(GameConfig.achievements[3]);
			PushAchievement(GameConfig.achievements[10]);
			titleLevelLbl.text = Texts.lang["cotton candy"]+" 3";
			break;
		}

		// 0 is the GetInt default when no time is stored, so no leaderboard score is sent in that
		// case.
		if(timeSec == 0)
		{
			return;
		}

		// Converts back to the zero-based index into GameConfig.levels and reports the time in
		// milliseconds.
		PushLeaderboard(levelId-1, timeSec*1000);
	}

	void PushLeaderboard(int levelId, int score)
	{
		string lbId = GameConfig.levels[levelId];
		Social.ReportScore(score, lbId, (bool success) => {
		});
	}

	/// <summary>
	/// Reports the achievement as fully complete (100 percent); the result passed to the callback
	/// is ignored.
	/// </summary>
	public static void PushAchievement(string achievementId)
	{
		Social.ReportProgress (achievementId, 100.0f, (bool success) => {
		});
	}
}
