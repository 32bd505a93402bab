using UnityEngine;

public class play_anim_main : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Requests talking_main every frame so the clip keeps playing.
        animation.Play("talking_main");
	}
}
