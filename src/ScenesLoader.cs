/*
 * Button handlers that load scenes named in GameConfig, plus one that writes two fixed level
 * values into PlayerPrefs.
 */
using UnityEngine;

public class ScenesLoader : MonoBehaviour
{
    public void OnClick()
    {
		Application.LoadLevel (GameConfig.levelCompleted);
    }
	public void OnClickPrefs()
	{
		PlayerPrefs.SetInt("lvl-1time",96);
		PlayerPrefs.SetInt("lvl-1jelly",82);
	}
	public void LoadOptions()
	{
		Application.LoadLevel (GameConfig.options);
	}
	public void LoadAbout()
	{
		Application.LoadLevel (GameConfig.about);
	}
	public void LoadHelp()
	{
		Application.LoadLevel (GameConfig.help);
	}
}
