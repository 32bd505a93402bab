/*
 * Draws a full-screen menu with OnGUI and switches among a title screen, quit prompt, settings
 * panel, help image and level picker, using the play, setting, help and isQuit flags as screen
 * state. Update only toggles the quit prompt, while OnGUI handles clicks and Escape inside
 * settings and the level picker. Music and sound choices are kept as the strings "True" or "False"
 * in PlayerPrefs, and later levels unlock through integer cleared flags.
 */
using UnityEngine;

public class Mainmeu : MonoBehaviour {
	/// <summary>
	/// Static, so the value is shared by every instance and is kept across scenes loaded in the
	/// same run.
	/// </summary>
	public static bool isQuit = false;
	public Texture background;
	public GUISkin skin;
	public Texture exit;
	bool setting;
	bool play;
	public Texture settingtex;
	bool help;
	public Texture helptex;
	public Texture locked;
	public Texture title;
	public Texture bg;

	/// <summary>
	/// Current sizes of the animated panel and its buttons as fractions of screen width; screens
	/// set them back to 0 when opened so they grow in again.
	/// </summary>
	float panelScale=0;
	float buttonScale=0;
	// Use this for initialization
	void Start () {
	
		panelScale=0;
		buttonScale=0;

		// Any stored value other than "False", including a missing key, is rewritten as "True", so
		// the settings panel sees one of the two strings; the music choice is also applied to the
		// audio listener at once.
		if(PlayerPrefs.GetString ("MusicOn") == "False"){
			
			PlayerPrefs.SetString ("MusicOn","False");
			PlayerPrefs.Save();
			AudioListener.pause=true;
			
		}
		else{
			PlayerPrefs.SetString ("MusicOn","True");
			PlayerPrefs.Save();
			AudioListener.pause=false;
			
		}
		// Sound gets the same rewrite, but only the stored flag changes here.
		if(PlayerPrefs.GetString ("SoundOn") == "False"){
			
			PlayerPrefs.SetString ("SoundOn","False");
			PlayerPrefs.Save();
			
		}
		else{
			PlayerPrefs.SetString ("SoundOn","True");
			PlayerPrefs.Save();
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		// Escape toggles the quit prompt only from the title or help screens; settings and the
		// level picker catch Escape themselves in OnGUI.
		if(!setting && !play)
			{
		if(Input.GetKeyDown(KeyCode.Escape))
			{
				isQuit = !isQuit;
			
			panelScale=0;
			buttonScale=0;
			}
		}
		
	}

	void OnGUI () {
		
		// The buttons below index skin.customStyles up to 20, so the skin needs at least 21 custom
		// styles.
		if(skin)
			GUI.skin = skin;
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),background);
		
		
		// The title texture shows only on the main screen, where the game clock is also set back
		// to normal speed.
		if(!play && !isQuit && !setting && !help)
		{
			GUI.DrawTexture (new Rect (Screen.width*0.05f,Screen.height*0.1f,Screen.width*0.35f,Screen.height*0.5f),title);
			Time.timeScale = 1;
		}

		if(isQuit)
		{
			// Runs once per GUI event, easing the panel toward 35% of screen width; with panelScale
			// at 0 and a fixed step of 0.02, the first step gives 0.007. Resetting panelScale and
			// buttonScale to 0 replays the grow-in.
			panelScale=Mathf.Lerp(panelScale,0.35f,Time.fixedDeltaTime);
			buttonScale=Mathf.Lerp(buttonScale,0.25f,Time.fixedDeltaTime);
			GUI.DrawTexture (new Rect (Screen.width*0.35f,Screen.height*0.2f,Screen.width*panelScale,Screen.height*(panelScale*1.71f)),exit);
			// Button heights are the width fraction divided by 2.5; at the full 0.25 this is 0.1
			// of screen height.
			if(GUI.Button (new Rect (Screen.width*0.41f,Screen.height*0.4f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)),"", skin.customStyles[11]))
			{
				Application.Quit();
			}
			if(GUI.Button (new Rect (Screen.width*0.4f,Screen.height*0.53f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)),"", skin.customStyles[12]))
			{
				isQuit=false;
				panelScale=0;
				buttonScale=0;
				Time.timeScale=1;
			}
		}
		else
		{
			// Four bottom buttons each take a quarter of the width, from the left: play, settings,
			// web page, help; they stay visible while the level picker is open, since play is not
			// tested here.
			if(!setting && !help)
			{
				if(GUI.Button (new Rect (Screen.width*0.5f,Screen.height*0.8f,Screen.width*0.25f,Screen.height*0.2f),"", skin.customStyles[3]))
				{
					Application.OpenURL ("https://play.google.com/store/search?q=sampledeveloper&hl=en");
				}
				if(GUI.Button (new Rect (Screen.width*0.25f,Screen.height*0.8f,Screen.width*0.25f,Screen.height*0.2f),"", skin.customStyles[2]))
				{
					setting=true;
					help=false;
					play=false;
					panelScale=0;
					buttonScale=0;
				}

				if(GUI.Button (new Rect (Screen.width*0.75f,Screen.height*0.8f,Screen.width*0.25f,Screen.height*0.2f),"", skin.customStyles[5]))
				{
					help=true;
					setting=false;
					play=false;
					panelScale=0;
					buttonScale=0;
				}
				 if(GUI.Button (new Rect (0,Screen.height*0.8f,Screen.width*0.25f,Screen.height*0.2f),"", skin.customStyles[1]))
				{
					play=true;
					help=false;
					setting=false;
					
				}
			 }
			if(help)
			{
				GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),helptex);
				// Any key or mouse button press closes the help image and resets the grow-in.
				if(Input.anyKeyDown)
				{
					help=false;
					panelScale=0;
					buttonScale=0;
				}
			}


            if (setting)
            {
                // Escape leaves settings straight for the quit prompt rather than the title
                // screen.
                if (Input.GetKeyDown(KeyCode.Escape))
                {

                    setting = false;
                    isQuit = true;
                    panelScale = 0;
                    buttonScale = 0;

                }
                panelScale = Mathf.Lerp(panelScale, 0.35f, Time.fixedDeltaTime);
                buttonScale = Mathf.Lerp(buttonScale, 0.25f, Time.fixedDeltaTime);
                GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.2f, Screen.width * panelScale, Screen.height * (panelScale * 1.71f)), settingtex);

                // Each toggle draws one of two styles at the same spot depending on the stored
                // string, and a click flips the string and saves it at once.
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {

                    if (GUI.Button(new Rect(Screen.width * 0.41f, Screen.height * 0.34f, Screen.width * buttonScale, Screen.height * (buttonScale / 2.5f)), "", skin.customStyles[6]))
                    {

                        PlayerPrefs.SetString("SoundOn", "False");
                        PlayerPrefs.Save();
                        Time.timeScale = 1.0f;
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.41f, Screen.height * 0.34f, Screen.width * buttonScale, Screen.height * (buttonScale / 2.5f)), "", skin.customStyles[7]))
                    {

                        PlayerPrefs.SetString("SoundOn", "True");
                        PlayerPrefs.Save();
                        Time.timeScale = 1.0f;
                    }

                }


                if (PlayerPrefs.GetString("MusicOn") == "True")
                {

                    if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.47f, Screen.width * buttonScale, Screen.height * (buttonScale / 2.5f)), "", skin.customStyles[8]))
                    {

                        // Music is turned off by pausing the global audio listener, which pauses
                        // audio played through it in general, not only music.
                        AudioListener.pause = true;
                        PlayerPrefs.SetString("MusicOn", "False");
                        PlayerPrefs.Save();
                        Time.timeScale = 1.0f;
                    }

                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.47f, Screen.width * buttonScale, Screen.height * (buttonScale / 2.5f)), "", skin.customStyles[9]))
                    {

                        AudioListener.pause = false;
                        PlayerPrefs.SetString("MusicOn", "True");
                        PlayerPrefs.Save();
                        Time.timeScale = 1.0f;
                    }


                }
				if(GUI.Button (new Rect (Screen.width*0.39f,Screen.height*0.6f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)),"", skin.customStyles[20]))
				{
					setting=false;
					panelScale=0;
					buttonScale=0;
				}
				
				// This changes the label style of the shared skin, so it affects every later label
				// drawn with this skin.
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				
            }

            if (play)
            {
                // Same Escape handling as settings: the level picker goes straight to the quit
                // prompt.
                if (Input.GetKeyDown(KeyCode.Escape))
                {

                    play = false;
                    isQuit = true;
                    panelScale = 0;
                    buttonScale = 0;

                }
				panelScale=Mathf.Lerp(panelScale,0.35f,Time.fixedDeltaTime);
				buttonScale=Mathf.Lerp(buttonScale,0.25f,Time.fixedDeltaTime);
				// The level panel is 2.5 times wider than the other panels; at the full 0.35 it
				// spans 0.875 of the screen width.
				GUI.DrawTexture (new Rect (Screen.width*0.05f,Screen.height*0.1f,Screen.width*panelScale*2.5f,Screen.height*(panelScale*1.71f)),bg);
				if(GUI.Button (new Rect (Screen.width*0.13f,Screen.height*0.25f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)),"", skin.customStyles[15]))
				{
					Load();
					// Level buttons load build indices 2 through 6 in order, and this first one
					// has no unlock check.
					Application.LoadLevel(2);
              
				}
				// A level button appears only when the previous level's cleared flag is 1;
				// otherwise the locked image fills the same spot.
				if(PlayerPrefs.GetInt("level1cleared")==1)
				{
				if(GUI.Button (new Rect (Screen.width*0.375f,Screen.height*0.25f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)),"", skin.customStyles[16]))
				{
						Load();
						Application.LoadLevel(3);
				}
				}
				else
				{
					GUI.DrawTexture(new Rect (Screen.width*0.375f,Screen.height*0.25f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)), locked);
				}

				if(PlayerPrefs.GetInt("level2cleared")==1)
				{
				if(GUI.Button (new Rect (Screen.width*0.62f,Screen.height*0.25f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)),"", skin.customStyles[17]))
				{
						Load();
						Application.LoadLevel(4);
				}
				}
				else
				{
				GUI.DrawTexture(new Rect (Screen.width*0.62f,Screen.height*0.25f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)), locked);
				}

				if(PlayerPrefs.GetInt("level3cleared")==1)
				{
				if(GUI.Button (new Rect (Screen.width*0.216f,Screen.height*0.43f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)),"", skin.customStyles[18]))
				{
						Load();
						Application.LoadLevel(5);
				}
				}
				else
				{
				GUI.DrawTexture(new Rect (Screen.width*0.216f,Screen.height*0.43f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)), locked);
				}

				if(PlayerPrefs.GetInt("level4cleared")==1)
				{
				if(GUI.Button (new Rect (Screen.width*0.462f,Screen.height*0.43f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)),"", skin.customStyles[19]))
				{
						Load();
						Application.LoadLevel(6);
				}
				}
				else
				{
				GUI.DrawTexture(new Rect (Screen.width*0.462f,Screen.height*0.43f,Screen.width*buttonScale,Screen.height*(buttonScale/2.5f)), locked);
				}
				
				
			}



		}
	}
	/// <summary>
	/// Starts the large activity indicator on handheld devices; each level button calls it just
	/// before LoadLevel, so the indicator is showing while the new scene loads.
	/// </summary>
	void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
