/*
 * Draws the tap texture across the whole screen; on any key or tap it starts the large Android
 * activity indicator and loads scene index 1.
 */
using UnityEngine;

public class taptocontinu : MonoBehaviour {

    public Texture tap;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.anyKeyDown)
        {
            Load();
            Application.LoadLevel(1);
        }
       
     
	}
    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width,Screen.height), tap);
    }
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
}
