using UnityEngine;

public class playanim : MonoBehaviour {

    bool playonce = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Requests the talking clip every frame so the character keeps talking.
        this.gameObject.animation.Play("talking");
	}


}
