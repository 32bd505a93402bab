/*
 * Hides Car at start, then each frame plays the run animation at 1.5 speed and moves forward 5
 * units per second; touching an object tagged enemy shows Car.
 */
using UnityEngine;

public class movescript1 : MonoBehaviour {

    public Transform point1;
    public static bool run;
    public static bool fire;
    public GameObject Car;

	// Use this for initialization
	void Start () {

        Car.SetActive(false);
	}



	// Update is called once per frame
	void Update () 
    {

        this.gameObject.animation["run"].speed = 1.5f;
        this.gameObject.animation.Play("run");

        this.gameObject.transform.Translate(Vector3.forward * 5 * Time.deltaTime);
	}


    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "enemy")
        {
            
            Car.SetActive(true);


        }



    }
}
