using UnityEngine;

public class car_dactivate : MonoBehaviour {
    public  GameObject Car;
	// Use this for initialization
	void Start () {

        // Hides the assigned car object when this component starts.
        Car.SetActive(false);
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
