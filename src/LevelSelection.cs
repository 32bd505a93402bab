/*
 * Shows a paged level picker with four pages, one per level, over a full-screen background. Update
 * reads the saved levelNcleared flags and unlocks the next page. OnGUI draws the current page
 * either as locked art or as a play button, and arrow buttons move the page index. Pressing play
 * starts an activity indicator through Load, then loads the scene whose build index is the page
 * number plus one. The home button returns to scene 0.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	public Texture BG;

	public GUISkin skin;
	public Texture L1;
	public Texture L2;
	public Texture L3;
	public Texture L4;
	public Texture L1T;
	public Texture L2T;
	public Texture L3T;
	public Texture L4T;
	public Texture Locked;
	public Texture UnLocked;
	public Texture LockScreen;
	
	/// <summary>
	/// Current page, 1 to 4, which the arrow buttons clamp into that range. Page n loads scene n+1,
	/// so page 1 loads scene 2.
	/// </summary>
	public int Levels = 1;
	/// <summary>
	/// Has no initializer and nothing assigns it, so it stays false and the first page is always
	/// playable.
	/// </summary>
	bool L1Locked;
	bool L2Locked = true;
	bool L3Locked = true;
	bool L4Locked = true;

	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {
		// Polled every frame, so a flag saved elsewhere takes effect without reloading this scene.
		// Locks are only ever cleared here, never set back to true.
		if(PlayerPrefs.GetInt("level1cleared") == 1)
		{
			L2Locked= false;
		}
		if(PlayerPrefs.GetInt("level2cleared") == 1)
		{
			L3Locked= false;
		}
		if(PlayerPrefs.GetInt("level3cleared") == 1)
		{
			L4Locked= false;
		}
		
	}
	
	void OnGUI(){
		GUI.skin=skin;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),BG);

		if(Levels==1)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.44f,Screen.height*0.2f,Screen.width*0.12f,Screen.height*0.055f),L1T);
			// When locked, the badge is drawn, then the level art, then the lock overlay on the
			// same rectangle so it covers the art. No button is created, so the tile cannot be
			// pressed.
			if(L1Locked==true){
				GUI.DrawTexture(new Rect(Screen.width*0.62f,Screen.height*0.64f,Screen.width*0.1f,Screen.height*0.04f),Locked);
				GUI.DrawTexture(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f),L1);
				GUI.DrawTexture(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f),LockScreen);
			}
		
			else{
				GUI.DrawTexture(new Rect(Screen.width*0.6f,Screen.height*0.64f,Screen.width*0.1f,Screen.height*0.04f),UnLocked);
				// When unlocked, an invisible button the size of the art tile is drawn, and its
				// custom style supplies the look. Styles 14 to 17 belong to pages 1 to 4.
				if(GUI.Button(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f), string.Empty,skin.customStyles[14])){
					// StartCoroutine runs Load up to its first yield before returning, so the
					// activity indicator is already started when the next line requests the level.
					StartCoroutine(Load());
					Application.LoadLevel(2);
				}
			}
		}

		else if(Levels==2)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.44f,Screen.height*0.2f,Screen.width*0.12f,Screen.height*0.055f),L2T);
			if(L2Locked==true){
				GUI.DrawTexture(new Rect(Screen.width*0.62f,Screen.height*0.64f,Screen.width*0.1f,Screen.height*0.04f),Locked);
				GUI.DrawTexture(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f),L2);
				GUI.DrawTexture(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f),LockScreen);
			}
			else{
				GUI.DrawTexture(new Rect(Screen.width*0.6f,Screen.height*0.64f,Screen.width*0.1f,Screen.height*0.04f),UnLocked);
				if(GUI.Button(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f), string.Empty,skin.customStyles[15])){
					StartCoroutine(Load());
					Application.LoadLevel(3);
				}
			}
		}
		else if(Levels==3)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.44f,Screen.height*0.2f,Screen.width*0.12f,Screen.height*0.055f),L3T);
			if(L3Locked==true){
				GUI.DrawTexture(new Rect(Screen.width*0.62f,Screen.height*0.64f,Screen.width*0.1f,Screen.height*0.04f),Locked);
				GUI.DrawTexture(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f),L3);
				GUI.DrawTexture(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f),LockScreen);
			}
			else{
				GUI.DrawTexture(new Rect(Screen.width*0.6f,Screen.height*0.64f,Screen.width*0.1f,Screen.height*0.04f),UnLocked);
				if(GUI.Button(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f), string.Empty,skin.customStyles[16])){
					StartCoroutine(Load());
					Application.LoadLevel(4);
				}
			}
		}
		else if(Levels==4)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.44f,Screen.height*0.2f,Screen.width*0.12f,Screen.height*0.055f),L4T);
			if(L4Locked==true){
				GUI.DrawTexture(new Rect(Screen.width*0.62f,Screen.height*0.64f,Screen.width*0.1f,Screen.height*0.04f),Locked);
				GUI.DrawTexture(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f),L4);
				GUI.DrawTexture(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f),LockScreen);
			}
			else{
				GUI.DrawTexture(new Rect(Screen.width*0.6f,Screen.height*0.64f,Screen.width*0.1f,Screen.height*0.04f),UnLocked);
				if(GUI.Button(new Rect(Screen.width*0.29f,Screen.height*0.28f,Screen.width*0.42f,Screen.height*0.35f), string.Empty,skin.customStyles[17])){
					StartCoroutine(Load());
					Application.LoadLevel(5);
				}
			}
		}
		//GUI Button to move from one level to another
		if(GUI.Button(new Rect(Screen.width*0.12f,Screen.height*0.4f,Screen.width*0.08f,Screen.height*0.12f),string.Empty,skin.customStyles[12])){
			Levels-=1;
			// Example: on page 1, pressing left gives 0, which is raised back to 1.
			if(Levels<=1)
			{
				Levels=1;
			}
		}
		if(GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.4f,Screen.width*0.08f,Screen.height*0.12f),string.Empty,skin.customStyles[13])){
			Levels+=1;
			// Example: on page 4, pressing right gives 5, which is lowered back to 4.
			if(Levels>=4)
			{
				Levels=4;
			}
		}
				
	// Drawn on every page, whatever Levels holds.
	if(GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.9f,Screen.width*0.15f,Screen.height*0.09f), string.Empty,skin.customStyles[6])){
			Application.LoadLevel(0);
		}
	}
	/// <summary>
	/// Shows the small activity indicator, waits a zero-length delay, then requests scene 1.
	/// </summary>
	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		Application.LoadLevel(1);
	}
}
