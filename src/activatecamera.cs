using UnityEngine;

public class activatecamera : MonoBehaviour {

    public GameObject camera;

	// Use this for initialization
	void Start () {

        // Enables the assigned camera object as soon as this component starts.
        camera.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
