/*
 * Hides the buttons object at start and, seven seconds later, switches the view from cam1 to cam2.
 */
using UnityEngine;

public class activate_camcorder : MonoBehaviour {

    public GameObject cam1;
    
    public GameObject cam2;
	
	public GameObject buttons;

	void Start ()
    {
		Invoke("activate",7); //7
		buttons.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void activate()
    {
		cam1.SetActive(false);
        cam2.SetActive(true);
    }
}
