using UnityEngine;

public class soundscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // Checked every frame, so switching sound off mid-scene also stops this source.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            GetComponent<AudioSource>().Stop();

        }
	}
}
