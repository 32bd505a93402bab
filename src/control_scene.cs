/*
 * Sequences an intro scene: it logs the level to Google Analytics, shows a skip button after 5
 * seconds and a text prompt with a continue button after 10. Update applies whichever of the
 * mission, reporter or game flags is set, checked in that order, by toggling the three scene
 * objects. The reporter state schedules activate2, which moves to the game state after 4 seconds.
 * OnGUI draws the buttons from skin custom styles and sets those flags; pressing F saves a
 * numbered screenshot.
 */
using UnityEngine;


public class control_scene : MonoBehaviour {

    public GameObject main_game;
    public GameObject mission_scene;
    public GameObject reporter_scene;
    public GameObject text;
    bool skip_bool;
    bool turn_game;
    bool turn_reporter;
    bool turn_mission;
    bool text_type;
    public GUISkin skin;
	void Start ()
    {
		if (GoogleAnalyticsV3.instance != null) {
			GoogleAnalyticsV3.instance.LogScreen("Level: " + Application.loadedLevel);
        }
        turn_game = false;
		text_type = false;
		text.SetActive (false);
		Invoke("activate", 10);
		Invoke("skip", 5);
		// Invoke delays run on scaled time, so a time scale of zero left over from another scene
		// would stall them.
		Time.timeScale = 1f;
	}
	

	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.F))
        {
            // The counter lives in PlayerPrefs, so screenshot file names keep increasing across
            // runs; the 2 asks for double resolution.
            PlayerPrefs.SetInt("ScreenShot", PlayerPrefs.GetInt("ScreenShot") + 1);
            Application.CaptureScreenshot("Screenshot" + PlayerPrefs.GetInt("ScreenShot") + ".png", 2);
            print("Screen = " + PlayerPrefs.GetInt("ScreenShot"));
        }

        if (turn_mission == true)
        {
            main_game.SetActive(false);
            reporter_scene.SetActive(false);
            mission_scene.SetActive(true);
        }
        else if (turn_reporter == true)
        {
            main_game.SetActive(false);
            reporter_scene.SetActive(true);
            mission_scene.SetActive(false);
            text.SetActive(false);
            text_type = false;
            // Called every frame in the reporter state, so calls pile up; the first to fire, 4
            // seconds in, sets turn_game and clears the other flags.
            Invoke("activate2", 4);
            

        }
        else if (turn_game == true)
        {
            main_game.SetActive(true);
            reporter_scene.SetActive(false);
            mission_scene.SetActive(false);
            text_type = false;
            text.SetActive(false);

        }

	}


    void activate()
    {
		text_type = true;
    }

    void activate2()
    {
        turn_game = true;
        turn_mission = false;
        turn_reporter = false;
		
    }

    void OnGUI()
    {
        // Shown only once skip has run and before the game starts; pressing it jumps straight to
        // the game state.
        if (skip_bool && turn_game == false)
        {
            if (GUI.Button(new Rect(0,
                                         0,
                                        (Screen.width) * 0.1f,
                                        (Screen.height) * 0.1f),
                            "", skin.customStyles[38]))
            {

				text_type = false;
				turn_game = true;
				turn_reporter = false;
            }
        }


		// activate sets text_type after 10 seconds; the reporter and game branches in Update clear
		// it again.
		if(text_type == true)
		{
            text.SetActive(true);

            if (GUI.Button(new Rect((Screen.width) * 0.66f,
									  (Screen.height) * 0.74f,
                                      (Screen.width) * 0.15f,
                                      (Screen.height) * 0.1f),
                            "", skin.customStyles[35]))
			{
                turn_reporter = true;
                turn_game = false;
                turn_mission = false;
                text.SetActive(false);
                text_type = false;
			}
		}



    }


    void skip()
    {
        skip_bool = true;
    }

    
}
