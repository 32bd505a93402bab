/*
 * Runs the main menu as a set of overlays chosen by the flags levels, Settings, helpScreen and
 * exit. The four main buttons appear only while all four flags are false, and OnGUI draws each
 * overlay while its flag is set. Start reports the screen to analytics, marks level 1 as cleared
 * and normalises the saved MusicOn and SoundOn strings. Update toggles the exit dialog on Escape
 * and pauses or resumes all audio from MusicOn. The level picker keeps one selected level in
 * level1 to level5, and its play button loads that level's scene after starting an activity
 * indicator and removing the ad banner.
 */
using UnityEngine;


public class MainMenu : MonoBehaviour {
public Texture BG;
public Texture ExitBG;
public Texture HelpScreenT;
public Texture SettingsBG;
public GUISkin skin;
public Texture level_bg;
/// <summary>
/// Marks the selected tile in the level picker. The buttons keep at most one of these true, and
/// when all are false nothing is selected, so the play button does nothing.
/// </summary>
bool level1;
bool level2;
bool level3;
bool level4;
bool level5;
/// <summary>
/// Public, so the inspector can choose which overlay is open when the scene starts.
/// </summary>
public bool levels=false;
public  bool exit=false;
public  bool helpScreen=false;
public bool Settings = false;

	// Use this for initialization
	void Start () {
		// The Unity object check skips analytics when no instance exists.
		if(GoogleAnalyticsV3.instance){
			GoogleAnalyticsV3.instance.LogScreen("Main Menu"); GoogleAnalyticsV3.instance.StartSession();
		}

		// Written on every start, so the second tile in the picker is always enabled.
		PlayerPrefs.SetInt("level1cleared",1);

		// Only a stored False stays False; a missing key or any other value becomes True. Settings
		// and Update compare against these exact strings.
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
	}
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Toggles rather than sets, so pressing Escape again closes the exit dialog.
			exit=!exit;		
		}
		// Runs every frame, so a music toggle saved in Settings takes effect on the next frame.
		// AudioListener.pause silences all audio, not only music, and SoundOn is not read here.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			AudioListener.pause = false;
		}
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			AudioListener.pause = true;
		}
	}

	
	void OnGUI(){
		GUI.skin=skin;

		if(exit == false && helpScreen == false && Settings == false && levels == false)
		{
		// Each main button has an empty label and takes its artwork from a custom style. The
		// indices refer to the style list of the assigned GUISkin.
		if(GUI.Button(new Rect(Screen.width*0.0f,Screen.height*0.82f,Screen.width*0.26f,Screen.height*0.18f), string.Empty,skin.customStyles[1]))
		{
				levels=true;
		}
		if(GUI.Button(new Rect(Screen.width*0.485f,Screen.height*0.82f,Screen.width*0.287f,Screen.height*0.18f), string.Empty,skin.customStyles[2])){
			Settings = true;
		}
		if(GUI.Button(new Rect(Screen.width*0.74f,Screen.height*0.82f,Screen.width*0.26f,Screen.height*0.18f), string.Empty,skin.customStyles[3])){
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		}
		if(GUI.Button(new Rect(Screen.width*0.229f,Screen.height*0.82f,Screen.width*0.287f,Screen.height*0.18f), string.Empty,skin.customStyles[4])){
			helpScreen=true;
		}
		}
		if(levels && exit == false)
		{
		GUI.DrawTexture (new Rect(Screen.width*0.05f,Screen.height*0.05f,Screen.width*0.9f,Screen.height*0.8f), level_bg);
		// The first tile is always enabled and selects level 1.
		if(GUI.Button(new Rect(Screen.width*0.09f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[5]))
			{
			level1=true;
			level2=false;
			level3=false;
			level4=false;
			level5=false;
			}
		// Tile n+1 is enabled only when level n is saved as cleared. A locked tile uses style 10,
		// and pressing it clears the whole selection.
		if(PlayerPrefs.GetInt("level1cleared")==1)
			{
			if(GUI.Button(new Rect(Screen.width*0.21f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[6]))
				{
				level1=false;
				level2=true;
				level3=false;
				level4=false;
				level5=false;
				}}
		else
		{
			if(GUI.Button(new Rect(Screen.width*0.21f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[10]))
			{
				level1=false;
				level2=false;
				level3=false;
				level4=false;
				level5=false;
			}
		}
					
		if(PlayerPrefs.GetInt("level2cleared")==1)
			{
			if(GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[7]))
				{
				level1=false;
				level2=false;
				level3=true;
				level4=false;
				level5=false;
				}}
		else
		{
			if(GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[10]))
			{
				level1=false;
				level2=false;
				level3=false;
				level4=false;
				level5=false;
			}
		}
		if(PlayerPrefs.GetInt("level3cleared")==1)
			{
			if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[8]))
				{
				level1=false;
				level2=false;
				level3=false;
				level4=true;
				level5=false;
				}}
		else
		{
			if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[10]))
			{
				level1=false;
				level2=false;
				level3=false;
				level4=false;
				level5=false;
			}
		}
		if(PlayerPrefs.GetInt("level4cleared")==1)
			{
			if(GUI.Button(new Rect(Screen.width*0.57f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[9]))
				{
				level1=false;
				level2=false;
				level3=false;
				level4=false;
				level5=true;
				}}
		else
		{
			if(GUI.Button(new Rect(Screen.width*0.57f,Screen.height*0.25f,100,100), string.Empty,skin.customStyles[10]))
			{
				level1=false;
				level2=false;
				level3=false;
				level4=false;
				level5=false;
			}
		}
		// Drawn after the tiles, so the highlighted style covers the selected tile and a preview
		// appears on the right. Their return values are ignored, so these serve only as pictures.
		if(level1)
			{
			GUI.Button(new Rect(Screen.width*0.09f,Screen.height*0.25f,100,100), string.Empty, skin.customStyles[11]);
			GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.23f,Screen.width*0.18f,Screen.height*0.4f),string.Empty,skin.customStyles[17]);
			}
		if(level2)
			{
			GUI.Button(new Rect(Screen.width*0.21f,Screen.height*0.25f,100,100), string.Empty, skin.customStyles[12]);
			GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.23f,Screen.width*0.18f,Screen.height*0.4f),string.Empty,skin.customStyles[18]);
			}
		if(level3)
			{
			GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.25f,100,100), string.Empty, skin.customStyles[13]);
			GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.23f,Screen.width*0.18f,Screen.height*0.4f),string.Empty,skin.customStyles[19]);
			}
		if(level4)
			{
			GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.25f,100,100), string.Empty, skin.customStyles[14]);
			GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.23f,Screen.width*0.18f,Screen.height*0.4f),string.Empty,skin.customStyles[20]);
			}
		if(level5)
			{
			GUI.Button(new Rect(Screen.width*0.57f,Screen.height*0.25f,100,100), string.Empty, skin.customStyles[15]);
			GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.23f,Screen.width*0.18f,Screen.height*0.4f),string.Empty,skin.customStyles[21]);
			}
		// Play loads scene n+1 for selected level n; for example, level3 loads scene 4. Only one
		// flag can be true, so at most one branch runs.
		if(GUI.Button(new Rect(Screen.width*0.51f,Screen.height*0.82f,Screen.width*0.26f,Screen.height*0.18f),string.Empty,skin.customStyles[23]))
		{
				if(level1)
			{
					Load();
					// Finds the ad object by name on each press and removes the banner before the
					// level scene replaces the menu.
					GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(2);	
			}
			if(level2)
			{
					Load();
					GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(3);
			}
			if(level3)
			{
					Load();
					GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(4);
			}
			if(level4)
			{
					Load();
					GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(5);
			}
			if(level5)
			{
					Load();
					GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
					Application.LoadLevel(6);
			}
		}
		// Closes the picker but keeps the selection flags, so reopening it shows the same
		// selection.
		if(GUI.Button(new Rect(Screen.width*0.74f,Screen.height*0.82f,Screen.width*0.26f,Screen.height*0.18f), string.Empty,skin.customStyles[22]))
		{
				levels=false;	
		}
		}
		if(Settings == true && exit == false){
			GUI.DrawTexture (new Rect(Screen.width*0.05f,Screen.height*0.05f,Screen.width*0.9f,Screen.height*0.8f), SettingsBG);

			// The music button shows style 28 while music is on and 29 while it is off. Pressing
			// it flips the saved string and saves at once.
			if(PlayerPrefs.GetString("MusicOn") == "True")
			{
				if(GUI.Button(new Rect(Screen.width*0.660f,Screen.height*0.67f,Screen.width*0.18f,Screen.height*0.12f),string.Empty, skin.customStyles[28])){
					PlayerPrefs.SetString("MusicOn", "False");
					PlayerPrefs.Save();
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width*0.660f,Screen.height*0.67f,Screen.width*0.18f,Screen.height*0.12f),string.Empty, skin.customStyles[29])){
					PlayerPrefs.SetString("MusicOn", "True");
					PlayerPrefs.Save();
				}
			}
			// Sound button
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				// Sound uses styles 26 and 27 the same way, and only the stored value changes
				// here.
				if(GUI.Button(new Rect(Screen.width*0.50f,Screen.height*0.67f,Screen.width*0.18f,Screen.height*0.12f),string.Empty,skin.customStyles[26])){
					PlayerPrefs.SetString("SoundOn", "False");
					PlayerPrefs.Save();				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width*0.50f,Screen.height*0.67f,Screen.width*0.18f,Screen.height*0.12f), string.Empty,skin.customStyles[27])){
					PlayerPrefs.SetString("SoundOn", "True");
					PlayerPrefs.Save();
				}
			}
			if(GUI.Button(new Rect(Screen.width*0.74f,Screen.height*0.82f,Screen.width*0.26f,Screen.height*0.18f), string.Empty,skin.customStyles[22])){
				Settings = false;
			}
		}


		// Help is not hidden by exit, so the exit dialog can be drawn over it.
		if(helpScreen==true)
			{
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),HelpScreenT);
            // Any key or mouse button press closes the full-screen help image.
            if(Input.anyKeyDown)
                {
                helpScreen=false;
                }
			
			}

		
		// Drawn last, so the exit dialog appears over every other overlay. The level picker and
		// settings are hidden while it is open, so taps cannot fall through to their buttons.
		if(exit==true){
			GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.05f,Screen.width*0.9f,Screen.height*0.9f),ExitBG);
			// Style 25 closes the dialog and returns to whichever screen was open beneath it.
			if(GUI.Button(new Rect(Screen.width*0.67f,Screen.height*0.75f,Screen.width*0.18f,Screen.height*0.12f), string.Empty,skin.customStyles[25])){
				exit=false;
			}
			if(GUI.Button(new Rect(Screen.width*0.51f,Screen.height*0.75f,Screen.width*0.18f,Screen.height*0.12f), string.Empty,skin.customStyles[24])){
				Application.Quit();
			}
		}	
	}
	/// <summary>
	/// Only starts the large activity indicator and loads nothing itself, so each caller loads its
	/// scene afterwards.
	/// </summary>
	void Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}

}
