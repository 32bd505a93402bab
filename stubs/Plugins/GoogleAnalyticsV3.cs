// Stand-in for the Google Analytics plug-in (the analytics service is not rebuilt): it prints
// what it would report.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public static GoogleAnalyticsV3 instance;

	void Awake () {
		instance = this;
	}

	public void LogScreen (string title) {
		print ("analytics screen " + title);
	}

	public void StartSession () {
		print ("analytics session");
	}
}
