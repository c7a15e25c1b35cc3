using UnityEngine;

/// <summary>
/// Settings and state shared by the menus and the levels
/// </summary>
public class GameConfig {

	/// <summary>
	/// The levels in play order; each name is also the level's scene name. Level id = value + 1.
	/// </summary>
	public enum LevelScenes {
		Primer_nivel_chocolate,
		Segundo_nivel_chocolate,
		Tercer_nivel_chocolate,
		Primer_nivel_caramelo,
		segundo_nivel_caramelo,
		Tercer_nivel_caramelo,
		Primer_nivel_algodon,
		Segundo_nivel_algodon,
		Tercer_nivel_algodon
	}

	public static string currentLevel = LevelScenes.Primer_nivel_chocolate.ToString();

	/// <summary>
	/// Starts from the saved progress, since the world windows of MenuWindowCntr read this, not the pref.
	/// </summary>
	public static int unlockedLevelId = PlayerPrefs.GetInt("unlockedLevelId", 1);

	public const string startMenu = "startMenu";
	public const string levelsMenu = "levelsMenu";
	public const string chocolateSubmenu = "chocolateSubmenu";
	public const string carameloSubmenu = "carameloSubmenu";
	public const string algadonSubmenu = "algadonSubmenu";
	public const string about = "about";
	public const string help = "help";
	public const string options = "options";
	public const string gameOver = "gameOver";
	public const string levelCompleted = "levelCompleted";

	public const string rateAndroidLink = "http://store.example/android";

	// Placeholder ids: the real ones live in the store's console.
	public static string[] achievements = {
		"achievement-1", "achievement-2", "achievement-3", "achievement-4", "achievement-5", "achievement-6",
		"achievement-7", "achievement-8", "achievement-9", "achievement-10", "achievement-11"
	};

	public static string[] levels = {
		"leaderboard-level-1", "leaderboard-level-2", "leaderboard-level-3", "leaderboard-level-4", "leaderboard-level-5",
		"leaderboard-level-6", "leaderboard-level-7", "leaderboard-level-8", "leaderboard-level-9"
	};
}
