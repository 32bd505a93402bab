/*
 * Drives a character toward point1 through run, fire and finished stages kept in static flags.
 * While run is set it moves forward, plays the run animation and one footstep clip; touching an
 * object tagged point stops running and starts firing. Firing shows the first death model and the
 * shoot animation, and activate later shows the second death model and stops animation and audio.
 * The character turns toward point1 in every frame.
 */
using UnityEngine;

public class movescript : MonoBehaviour {

    public Transform point1;

    /// <summary>
    /// Static, so every instance and any other script share one state; Start resets it.
    /// </summary>
    public static bool run;
    public static bool fire;
    public static bool foot_steps;
    public GameObject man_talk;
    public GameObject man_death;
    public GameObject man_talk2;
    public GameObject man_death2;
    public AudioClip footsteps;
    public AudioClip fire_sound;

	// Use this for initialization
	void Start ()
    {

        run = true;
        fire = false;
        foot_steps = true;

        // The sound setting is compared as the string "False"; any other value, including an unset
        // key, leaves audio on.
        if(PlayerPrefs.GetString("SoundOn") == "False")
        {
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().mute = true;
        }

        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (run)
        {
            man_talk.SetActive(true);
            man_death.SetActive(false);
            man_talk2.SetActive(true);
            man_death2.SetActive(false);
            this.gameObject.transform.Translate(Vector3.forward * 20 * Time.deltaTime);
            this.gameObject.animation.Play("run");

                // foot_steps is cleared after the first play, so the clip plays once per run
                // rather than each frame.
                if(foot_steps == true)
                {
                    audio.PlayOneShot(footsteps);
                    foot_steps = false;
                }

           
        }
        else if (fire)
        {
            man_death.SetActive(true);
            man_talk.SetActive(false);
            // Queued every frame while firing; the earliest call swaps to the second death model
            // after 2 seconds and ends the firing.
            Invoke("activate", 2);
            this.gameObject.animation.Play("shoot_SRife");

        }

        // Each frame turns 2 * deltaTime of the way toward facing point1, so the character turns
        // gradually instead of snapping.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(point1.position - transform.position), 2 * Time.deltaTime);
    }


    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "point")
        {
            GetComponent<AudioSource>().Play();
            run = false;
            fire = true;
           
          
        }



    }

    void activate()
    {
        man_talk2.SetActive(false);
        man_death2.SetActive(true);
        fire = false;

        this.gameObject.animation.Stop();
        GetComponent<AudioSource>().Stop();

    }
}
