/*
 * At start, replaces the text of a TextMesh or UILabel with the Texts.lang entry keyed by the
 * lowercased text set in the scene.
 */
using UnityEngine;

public class LabelLang : MonoBehaviour {

	public bool isTextMesh = false;

	UILabel lbl;
	// Use this for initialization
	void Start () {
		if(isTextMesh)
		{
			TextMesh textMesh = GetComponent<TextMesh>();
			textMesh.text = Texts.lang[textMesh.text.ToLower()];
		}
		else
		{
			lbl = GetComponent<UILabel>();
			Debug.Log(lbl.text.ToLower());
			lbl.text = Texts.lang[lbl.text.ToLower()];
		}
	}
}
