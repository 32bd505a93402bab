using UnityEngine;

public class cam_rotat : MonoBehaviour {

    public Transform point1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        this.gameObject.transform.Rotate(0, Time.smoothDeltaTime * 2, 0);
        this.gameObject.transform.Translate(Time.smoothDeltaTime * 1, 0 , 0);

        // After each small turn and sideways drift, aims four units above point1, giving a slow
        // orbit.
        transform.LookAt(point1.position + new Vector3(0, 4, 0));
    }
}
