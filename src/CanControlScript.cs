/*
 * Drives a four-wheel bus from touch buttons, a mouse accelerator, a reverse toggle, a space-bar
 * handbrake and a draggable on-screen steering wheel, while a goal timer counts down and traffic
 * crashes are counted. Each frame, Update turns input into motor and brake torque on the four
 * WheelColliders, spins and steers the wheel meshes, and updates the steering-wheel angle that
 * becomes the front steer angle. A "BusStop" trigger or an "enemy" collision stops the timer,
 * switches to the record camera and calls level_complete 15 seconds later. OnGUI reads the shared
 * flags GamePaused, GameOver, LevelCompleted and show_ui to draw the pause, game-over, level-clear
 * or driving screen, and the overlays freeze time through Time.timeScale.
 */
using UnityEngine;using System.Collections;using UnityEngine.UI;public class CanControlScript : MonoBehaviour {public GameObject record_scene_camera;public GameObject main_camera;bool timerstop; public bool show_ui; public GameObject buttons;public GUISkin skin;public AudioClip CarCrash;public int Crashes=0;public GameObject Arrow;public GameObject busstop;
	public WheelCollider FL;public WheelCollider FR;public WheelCollider RL;public WheelCollider RR;public GameObject BusStop1,Nav1;int mins,secs,frac;public float GoalTimer;public Transform FL_Transform;public Transform FR_Transform;public Transform RL_Transform;public Transform RR_Transform;public float steerAngle;public float TopSpeed;public float ReverseTopSpeed;public float CurrentSpeed;public GUITexture AccTexture;public GUITexture BrakeTexture;public GUITexture ReverseT;public GUITexture PauseT;public Texture BusonTop;public Texture BusStopT;public bool Reverse;float posx;float posy;public Transform CoM;public bool IsPauseAd = true;public bool IsGameOverAd = true;bool reward = true;public bool IsLevelClearAd = true;public float SteerMaxAngle = 500;public float SteerWheelSize = 256;public Vector2 steeringWheelPivotPos = Vector2.zero;public Texture2D steeringWheelTexture;public float WheelBackSpeed = 200;private int touchId = -1;private float SteerWheelAngle;public bool WheelTouched;private Rect SteerWheelRect;private Vector2 SteerWheelCenter;private float SteerWheelTempAngle;private Vector2 touchPos;bool LevelCompleted;bool GameOver;public GameObject Buttons; public bool pessengerDone; bool GamePaused;public Texture GPBG;public Texture LCBG;public Texture GOBG;public bool DisableButtons;public int Stops = 1;
	void Start ()
	{
		IsGameOverAd = true;
		IsLevelClearAd = true;
		IsPauseAd = true;
		// These keys start at 0, and OnGUI sets "Pause", "GameOver" and "LevelClear" to 1 when
		// their screens appear; the Is...Ad flags make each write happen only once per screen.
		PlayerPrefs.SetInt ("Reward Video", 0);
		PlayerPrefs.SetInt ("GameOver" , 0);
		PlayerPrefs.SetInt ("Pause" ,0);
		PlayerPrefs.SetInt ("LevelClear" , 0);
		timerstop = false;
		// The pause and end screens set the global time scale to 0, so it is put back to 1 here.
		Time.timeScale = 1;
		Buttons.SetActive(true);
		rigidbody.centerOfMass= new Vector3(0f,0.5f,0f);
		WheelTouched=false;
		// The rect is in GUI coordinates, with y pointing down; with the default size of 256 it
		// sits at x 26, and its bottom edge is 40 pixels above the bottom of the screen.
		SteerWheelRect=new Rect(SteerWheelSize-230, Screen.height-SteerWheelSize-40, SteerWheelSize, SteerWheelSize);
		// The centre's y is flipped into screen coordinates so it can be compared with
		// Touch.position; on a 1080-pixel screen the rect y is 784, so the centre y is
		// 1080-784-128 = 168.
		SteerWheelCenter=new Vector2(SteerWheelRect.x+SteerWheelRect.width*0.5f, Screen.height-SteerWheelRect.y-SteerWheelRect.height*0.5f);
		SteerWheelAngle=0;
	}
	void Update ()
	{posx = transform.position.x;posy = transform.position.y;
		// Sound is muted only when the stored string is exactly "False".
		if (PlayerPrefs.GetString ("SoundOn") == "False") {audio.mute=true;} else {audio.mute=false;}
		// Pitch rises with speed: 20 km/h gives a pitch of 2, and anything from 40 upward is
		// capped at 3.
		audio.pitch=1+(CurrentSpeed/20);if(audio.pitch>3){audio.pitch=3;}
		if (Input.GetKey(KeyCode.Escape)) 
		{
			GamePaused=true;
		}
		if(timerstop == false)
		{
			GoalTimer-=Time.deltaTime;
			// With GoalTimer at 125.37 this gives mins 2, secs 5 and frac 37, up to float
			// rounding.
			mins=(int)(GoalTimer/60);
			secs=(int)(GoalTimer%60);
			frac = (int)(GoalTimer*100 % 100);
		}
		// The game ends when the timer drops below zero or on the sixth crash.
		if (GoalTimer < 0 || Crashes>5) 
		{
			GameOver=true;
			
		}
		// Speed comes from the front-left wheel alone, with 6 standing roughly for 2π; a radius of
		// 0.5 at 300 rpm gives 6*(0.5*300*60/1000) = 54, and reverse rpm makes the speed negative.
		CurrentSpeed =6 * (((FL.radius) * FL.rpm * 60) /1000);
		CurrentSpeed = Mathf.Round (CurrentSpeed);
		// The wheel's limit of 500 becomes 25 degrees on the front colliders.
		steerAngle=SteerWheelAngle/20;

		
		//Handbrake
		if(Input.GetKeyDown(KeyCode.Space))
		{
			FL.brakeTorque=100;
			FR.brakeTorque=100;
			RL.brakeTorque=100;
			RR.brakeTorque=100;
		} 
		if(Input.GetKeyUp(KeyCode.Space))
		{
			FL.brakeTorque=0;
			FR.brakeTorque=0;
			RL.brakeTorque=0;
			RR.brakeTorque=0;
		}
		

		//Moving The car
		if(Reverse==false)
		{
			
			// Unlike the touch path, this mouse branch applies no TopSpeed check.
			if(Input.GetMouseButton(0) && AccTexture.HitTest(Input.mousePosition) && !DisableButtons)
			{
				FL.motorTorque=500;
				FR.motorTorque=500;
				RL.motorTorque=500;
				RR.motorTorque=500;
			}
			
		}
		else if(Input.GetMouseButton(0) && AccTexture.HitTest(Input.mousePosition))
		{
			// Reverse torque is applied only while CurrentSpeed is above ReverseTopSpeed; because
			// reverse motion makes the speed negative, a value of -15 would stop pushing once the
			// bus reaches -15.
			if (CurrentSpeed > ReverseTopSpeed) {
				FL.motorTorque = -500;
				FR.motorTorque = -500;
				RL.motorTorque=-500;
				RR.motorTorque=-500;
			} 
			else
			{
				FL.motorTorque=0;
				FR.motorTorque=0;
				RL.motorTorque=0;
				RR.motorTorque=0;
			}
		}
		
		if(Input.GetMouseButtonDown(0) && ReverseT.HitTest(Input.mousePosition))
		{
			// Toggles once per press.
			Reverse=!Reverse;
		}
		
		//Rotation Of Wheels
		FL.steerAngle=steerAngle;
		FR.steerAngle=steerAngle;
		// rpm/60 revolutions per second times 360 times deltaTime gives the degrees to turn this
		// frame; 120 rpm at 60 fps gives 12 degrees.
		FR_Transform.Rotate ((FR.rpm / 60) * 360 * Time.deltaTime, 0, 0);
		FL_Transform.Rotate((FL.rpm/60)*360*Time.deltaTime,0,0);
		RL_Transform.Rotate ((RL.rpm / 60) * 360 * Time.deltaTime, 0, 0);
		RR_Transform.Rotate ((RR.rpm / 60) * 360 * Time.deltaTime, 0, 0);
		// After spinning, the front meshes keep their spin on x and z and take the steer angle on y.
		FR_Transform.localEulerAngles = new Vector3 (FR_Transform.localEulerAngles.x,(steerAngle - (FR_Transform.localEulerAngles.z)), FR_Transform.localEulerAngles.z);
		FL_Transform.localEulerAngles = new Vector3 (FL_Transform.localEulerAngles.x,(steerAngle - (FL_Transform.localEulerAngles.z)), FL_Transform.localEulerAngles.z);
		

		// Every touch is tested against every button on its own, so several fingers act at once,
		// and later checks overwrite torque set earlier in the same frame. Only the Stationary
		// phase drives, so a finger that drifts (the Moved phase) applies nothing.
		foreach(Touch t in Input.touches)
		{
			
			//Pause
			if(t.phase== TouchPhase.Began && PauseT.HitTest(t.position))
				
			{
				GamePaused=true;
			}
			
			if(t.phase==TouchPhase.Stationary && ReverseT.HitTest(t.position) && !DisableButtons)
			{
				if (CurrentSpeed > ReverseTopSpeed) {
					FL.motorTorque = -500;
					FR.motorTorque = -500;
					RL.motorTorque=-500;
					RR.motorTorque=-500;
					FL.brakeTorque=0;
					FR.brakeTorque=0;
					RL.brakeTorque=0;
					RR.brakeTorque=0;
				} 
				else
				{
					FL.motorTorque=0;
					FR.motorTorque=0;
					RL.motorTorque=0;
					RR.motorTorque=0;
				}
			}
			
			else if(t.phase==TouchPhase.Ended && ReverseT.HitTest(t.position))
			{
				FL.motorTorque=0;
				FR.motorTorque=0;
				RL.motorTorque=0;
				RR.motorTorque=0;
			}
			
			//Moving The Car
			if(t.phase==TouchPhase.Stationary && AccTexture.HitTest(t.position) && !DisableButtons)
			{
				// Above TopSpeed the torque is cut rather than braked, so the bus coasts back
				// under the limit.
				if(CurrentSpeed <= TopSpeed)
				{
				FL.motorTorque=500;
				FR.motorTorque=500;
				RL.motorTorque=500;
				RR.motorTorque=500;
					FL.brakeTorque=0;
					FR.brakeTorque=0;
					RL.brakeTorque=0;
					RR.brakeTorque=0;
				}
				else
				{
					FL.motorTorque=0;
					FR.motorTorque=0;
					RL.motorTorque=0;
					RR.motorTorque=0;
				}
			}

			else if(t.phase==TouchPhase.Ended && AccTexture.HitTest(t.position))
			{
				// Letting go of the accelerator leaves a light brake of 10 as rolling drag.
				FL.motorTorque=0;
				FR.motorTorque=0;
				RL.motorTorque=0;
				RR.motorTorque=0;
				FL.brakeTorque=10;
				FR.brakeTorque=10;
				RL.brakeTorque=10;
				RR.brakeTorque=10;
			}
			
			//Braking
			if(t.phase==TouchPhase.Stationary && BrakeTexture.HitTest(t.position))
			{
				FL.brakeTorque=100;
				FR.brakeTorque=100;
				RL.brakeTorque=100;
				RR.brakeTorque=100;
			}
			else if(t.phase==TouchPhase.Ended && BrakeTexture.HitTest(t.position))
			{
				FL.brakeTorque=0;
				FR.brakeTorque=0;
				RL.brakeTorque=0;
				RR.brakeTorque=0;
			}
		}
		
		if(WheelTouched==true)
		{
			foreach(Touch t in Input.touches)
			{
				// Only the finger that grabbed the wheel moves touchPos. When that finger ends,
				// this frame's change is still applied, and the spring-back starts next frame.
				if(t.fingerId==touchId)
				{
					touchPos=t.position;
					if(t.phase==TouchPhase.Ended || t.phase==TouchPhase.Canceled)
					{
						WheelTouched=false;
					}
				}
			}
			
			// Vector2.Angle is unsigned (0 to 180 degrees from straight up), so which side of the
			// centre the finger is on decides the sign. Only the change since the last frame is
			// added, so the wheel can be wound past a half turn, up to SteerMaxAngle.
			float angle=Vector2.Angle(Vector2.up,touchPos-SteerWheelCenter);
			// Touches within 20 pixels of the centre are ignored, because a small move there gives
			// a large jump in angle.
			if(Vector2.Distance(touchPos,SteerWheelCenter)>20)
			{
				if(touchPos.x>SteerWheelCenter.x)
				{
					SteerWheelAngle+=(angle-SteerWheelTempAngle);
				}
				else
				{
					SteerWheelAngle-=(angle-SteerWheelTempAngle);
				}
			}

			if(SteerWheelAngle>SteerMaxAngle)
			{
				SteerWheelAngle=SteerMaxAngle;
			}
			else if(SteerWheelAngle<-SteerMaxAngle)
			{
				SteerWheelAngle=-SteerMaxAngle;
			}
			
			// Storing this angle means the next frame adds only the new movement.
			SteerWheelTempAngle=angle;
		}
		else
		{
			foreach(Touch t in Input.touches)
			{
				if(t.phase==TouchPhase.Began)
				{
					// The rect is in GUI coordinates, so the touch y is flipped for Contains,
					// while the start angle below uses the raw touch position against the y-up
					// centre.
					if(SteerWheelRect.Contains(new Vector2(t.position.x,Screen.height-t.position.y)))
					{
						WheelTouched=true;
						SteerWheelTempAngle=Vector2.Angle(Vector2.up,t.position-SteerWheelCenter);
						touchId = t.fingerId;
					}
				}
			}
			
			// The wheel springs back at WheelBackSpeed degrees per second: 200 at 60 fps is about
			// 3.33 per frame, and it snaps to 0 once less than one step is left.
			if(!Mathf.Approximately(0.0f,SteerWheelAngle))
			{
				float offset=WheelBackSpeed*Time.deltaTime;
				if(Mathf.Abs(offset)>Mathf.Abs(SteerWheelAngle))
				{
					SteerWheelAngle=0;
				}
				else
				{
					if(SteerWheelAngle>0)
					{
						SteerWheelAngle-=offset;
					}
					else
					{
						SteerWheelAngle+=offset;
					}
				}
			}
		}


	}
	/// <summary>
	/// Invoke runs on scaled time, so pausing during the 15-second cut-scene delays level_complete.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.collider.tag == "BusStop")
		{

			BusStop1.renderer.material.mainTexture=BusonTop;
			Arrow.SetActive(false);
			
			record_scene_camera.SetActive (true);
			timerstop = true;
			show_ui = true;
			buttons.SetActive(false);
			main_camera.SetActive (false);
			busstop.SetActive (false);
			Invoke("level_complete",15);
		}
	}
	void OnCollisionEnter(Collision col)
	{
		// An enemy collision takes the same cut-scene path to level completion, but the bus-stop
		// texture is not swapped.
		if(col.gameObject.tag=="enemy")
		{
			Arrow.SetActive(false);
			record_scene_camera.SetActive (true);
			timerstop = true;
			buttons.SetActive(false);
			show_ui = true;
			main_camera.SetActive (false);
			busstop.SetActive (false);
			Invoke("level_complete",15);
		}

			if(col.gameObject.collider.tag=="trafficCar")
			{
				audio.PlayOneShot(CarCrash);
				// A sixth crash makes Update set GameOver.
				Crashes+=1;
			}
	}
	void OnGUI()
	{
		GUI.skin=skin;
		// This branch is redrawn on every OnGUI call while paused. The resume button sets
		// IsPauseAd back to true, so a later pause writes "Pause" again.
		if(GamePaused==true)
		{
			if (IsPauseAd) {
				PlayerPrefs.SetInt ("Pause", 1);
				IsPauseAd = false;
			}
			buttons.SetActive(false);
			audio.mute=true;
			// At time scale 0 the physics stops, and so does GoalTimer, since it is reduced by
			// deltaTime.
			Time.timeScale=0;	
			GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.05f,Screen.width*0.9f,Screen.height*0.9f),GPBG);


			// Style 31 resumes, style 30 reloads the current scene and style 32 loads scene 1; the
			// end screens use the same indices.
			if(GUI.Button(new Rect(Screen.width*0.562f,Screen.height*0.77f,Screen.width*0.137f,Screen.height*0.1f),"",skin.customStyles[31]))
			{
				Time.timeScale = 1;
				GamePaused = false;
				audio.mute = false;
				IsPauseAd = true;
			}
			if(GUI.Button(new Rect(Screen.width*0.445f,Screen.height*0.77f,Screen.width*0.132f,Screen.height*0.1f),"",skin.customStyles[30]))
			{
				Time.timeScale = 1;
				GamePaused = false;
				Application.LoadLevel(Application.loadedLevel);
				audio.mute = false;
				IsPauseAd = false;
			}
			if(GUI.Button(new Rect(Screen.width*0.6864f,Screen.height*0.77f,Screen.width*0.118f,Screen.height*0.1f),"",skin.customStyles[32]))
			{
				Time.timeScale = 1;
				GamePaused = false;
				audio.mute = false;
				Application.LoadLevel(1);
			}
		}
		if(GameOver==true)
		{

			if(IsGameOverAd)
			{
				PlayerPrefs.SetInt("GameOver",1);
				IsGameOverAd=false;
			}
			audio.mute=true;
			Time.timeScale=0;
			buttons.SetActive(false);
			GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.05f,Screen.width*0.9f,Screen.height*0.9f),GOBG);

			Buttons.SetActive(false);
			if(GUI.Button(new Rect(Screen.width*0.52f,Screen.height*0.77f,Screen.width*0.18f,Screen.height*0.12f),"",skin.customStyles[30]))
			{
				Time.timeScale = 1;
				GameOver =false;
				audio.mute = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*0.68f,Screen.height*0.77f,Screen.width*0.18f,Screen.height*0.12f),"",skin.customStyles[32]))
			{
				Time.timeScale = 1;
				GameOver = false;
				audio.mute = false;
				Application.LoadLevel(1);
			}
			
			
		}
		if(LevelCompleted==true)
		{


			if(IsLevelClearAd)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				IsLevelClearAd = false;
			}
			// Scene indices 2 to 5 map to level1cleared through level4cleared, so scene 3 sets
			// level2cleared; the key is rewritten on every OnGUI call while this screen shows.
			if(Application.loadedLevel==2)
				PlayerPrefs.SetInt("level1cleared",1);
			else if(Application.loadedLevel==3)
				PlayerPrefs.SetInt("level2cleared",1);
			else if(Application.loadedLevel==4)
				PlayerPrefs.SetInt("level3cleared",1);
			else if(Application.loadedLevel==5)
				PlayerPrefs.SetInt("level4cleared",1);
			
			audio.mute = true;
			Time.timeScale = 0;
			buttons.SetActive(false);
			GUI.DrawTexture(new Rect(Screen.width*0.02f,Screen.height*0.02f,Screen.width*0.95f,Screen.height*0.95f),LCBG);

			if(GUI.Button(new Rect(Screen.width*0.602f,Screen.height*0.77f,Screen.width*0.137f,Screen.height*0.1f),"",skin.customStyles[33]))
			{
				
				Time.timeScale = 1;
				LevelCompleted = false;
				audio.mute = false;
				// "Next" loads the following build index.
				Application.LoadLevel(Application.loadedLevel+1);
			}
			if(GUI.Button(new Rect(Screen.width*0.485f,Screen.height*0.77f,Screen.width*0.132f,Screen.height*0.1f),"",skin.customStyles[30]))
			{
				Time.timeScale = 1;
				LevelCompleted = false;
				audio.mute = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*0.7264f,Screen.height*0.77f,Screen.width*0.118f,Screen.height*0.1f),"",skin.customStyles[32]))
			{
				Time.timeScale = 1;
				LevelCompleted = false;
				audio.mute = false;
				Application.LoadLevel(1);
			}
		}
		// The driving screen shows only when no overlay is up; once the cut-scene sets show_ui, it
		// stays hidden.
		if((GameOver==false && GamePaused==false && LevelCompleted==false && show_ui==false))
		{
			buttons.SetActive(true);

			// The GUI matrix is saved and restored so only the steering wheel is drawn rotated.
			Matrix4x4 matrixBackup=GUI.matrix;
			GUIUtility.RotateAroundPivot(SteerWheelAngle, (SteerWheelRect.center+steeringWheelPivotPos));
			GUI.DrawTexture(SteerWheelRect, steeringWheelTexture);
			GUI.matrix=matrixBackup;
			
			GUI.Label (new Rect(Screen.width*0.15f,Screen.height*0.01f,0,0), "TIMER: " + string.Format("{0:00}:{1:00}:{2:00}",mins,secs,frac),skin.customStyles[0]);

			GUI.Label (new Rect(Screen.width*0.45f,Screen.height*0.01f,0,0), "CRASHED:" + Crashes.ToString(),skin.customStyles[0]);
			

			GUI.Label (new Rect(Screen.width*0.7f,Screen.height*0.01f,0,0), "SPEED: "+ CurrentSpeed.ToString() + " km/h", skin.customStyles[0]);

			if(GUI.Button(new Rect(Screen.width*0.01f,Screen.height*0.35f,Screen.width*0.1f,Screen.height*0.15f),"",skin.customStyles[34]))
			{
				// This button keeps the x and y rotation and sets the roll near zero, which rights
				// a bus lying on its side.
				transform.rotation=Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, -0.002f);
			}

		}
	}
	
	/// <summary>
	/// This method is called by name through Invoke, so renaming it breaks both Invoke calls.
	/// </summary>
	void level_complete()
	{
		LevelCompleted = true;
	}
}
