// Stand-in for the ad plug-in's caller (the ad service is not rebuilt): it prints what it would do.
using UnityEngine;

public class AdCallerScript : MonoBehaviour {
	public void destroyBanner () {
		print ("banner destroyed");
	}
}
