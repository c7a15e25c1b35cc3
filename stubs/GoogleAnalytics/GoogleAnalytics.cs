// Stand-in for the Google Analytics plug-in. With no analytics server here, each sent hit is kept,
// as its Measurement Protocol fields, where the host can read it.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
}

public class GoogleUniversalAnalytics {
	public enum HitType { Event }

	public List<Dictionary<string, string>> sentHits = new List<Dictionary<string, string>>();
	Dictionary<string, string> hit;

	public void beginHit(HitType hitType) {
		hit = new Dictionary<string, string> { { "t", hitType.ToString().ToLower() } };
	}

	public void addEventCategory(string category) { hit["ec"] = category; }
	public void addEventAction(string action) { hit["ea"] = action; }
	public void addEventLabel(string label) { hit["el"] = label; }
	public void addEventValue(int value) { hit["ev"] = value.ToString(); }

	public void sendHit() {
		sentHits.Add(hit);
	}
}

public static class Analytics {
	public static GoogleUniversalAnalytics gua = new GoogleUniversalAnalytics();
}
