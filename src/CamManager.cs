/*
 * Keeps the follow and orbit camera scripts on this object aimed at one target at one distance,
 * and cycles with the C key through three modes: follow only, orbit only, or both off.
 */
using UnityEngine;

public class CamManager : MonoBehaviour {
	public int cameraChangeCount;
	private SmoothFollow cameraScript;
	private MouseOrbit orbitScript;
	public GameObject target; // Target object that the camera follows
	public float dist=10; // Distance of the camera from the target
	// Use this for initialization
	void Start () {
		cameraScript = GetComponent<SmoothFollow> ();
		orbitScript = GetComponent<MouseOrbit> ();
	}
	
	void Update () {
		cameraScript.target = target.transform;
		cameraScript.distance=dist;
		// Follow height is a third of the distance, so 10 gives about 3.33.
		cameraScript.height=dist/3;
		orbitScript.target = target.transform;
		orbitScript.distance=dist;
		if(Input.GetKeyDown(KeyCode.C)){
			cameraChangeCount++;
			if(cameraChangeCount==3)
				cameraChangeCount=0;
		}
		// The count wraps from 2 back to 0.
		switch(cameraChangeCount) {
		case 0 :
			orbitScript.enabled = false;
			cameraScript.enabled = true;
			break;
		case 1 :
			orbitScript.enabled = true;
			cameraScript.enabled = false;
			break;
		case 2 :
			orbitScript.enabled = false;
			cameraScript.enabled = false;
			break;
		default:
			break;
		}
		
	}
}
