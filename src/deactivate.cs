using UnityEngine;

public class deactivate : MonoBehaviour {
    public GameObject camera;

	// Use this for initialization
	void Start () {

        camera.SetActive(false);
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
