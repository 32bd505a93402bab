/*
 * Starts with cam1 active and time scale reset; on any collision it swaps the normal object for
 * the ragdoll and switches to cam2.
 */
using UnityEngine;

public class istrigger : MonoBehaviour {

    public GameObject ragdol;
    public GameObject normal;
    public GameObject cam1;

    public GameObject cam2;
	// Use this for initialization
	void Start () {
		
		Time.timeScale = 1;
        cam1.SetActive(true);
        cam2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}



    void OnCollisionEnter(Collision col)
    {

        ragdol.SetActive(true);
        normal.SetActive(false);
        cam1.SetActive(false);
        cam2.SetActive(true);

    }
}
