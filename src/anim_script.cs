using UnityEngine;

public class anim_script : MonoBehaviour {

    Animator anim;
    public Transform point1;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Moves forward 5 units per second while turning gradually toward point1, so the path
        // curves onto it.
        this.gameObject.transform.Translate(Vector3.forward * 5 * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(point1.position - transform.position), 2 * Time.deltaTime);
    }
}
