/*
 * Turns a finger drag around an on-screen wheel into wheelAngle, following a single finger by its
 * id. It adds up the angle the finger sweeps, clamps the total to ±MaxRotAngle and springs back to
 * zero after release. Update does all the input work, and OnGUI only draws the wheel and its pivot
 * rotated by wheelAngle.
 */
using UnityEngine;

public class CarControl : MonoBehaviour{
	//Controls Windows
	public bool WheelTouched;
	public float wheelAngle;
	public float MaxRotAngle=500;
	public float SteeringAngle;
	public float WheelBackSpeed=200;
	public float wheelSize=250;
	private Vector2 FTouchPosition;
	public Vector2 DeltaPivot=Vector2.zero;
	public Texture PivotT;
	public Texture SteeringWheel;
	public Vector2 WheelCenter=new Vector2(0,0);
	private Rect WheelPos;
	private int touchId=-1;
	public float wheelTempAngle;
	// Use this for initialization
	void Start () 
	{
		
		//Controls Windows
		WheelPos=new Rect(Screen.width*0.05f,Screen.height*0.65f,wheelSize,wheelSize);
		// The centre and the touch positions are both taken in GUI coordinates (y down).
		WheelCenter=WheelPos.center;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// WheelCenter is recomputed from WheelPos every frame, which overrides any value set in
		// the inspector.
		WheelCenter=WheelPos.center;
		if(WheelTouched==true)
		{
			foreach(Touch t in Input.touches)
			{
				if(t.fingerId==touchId)
				{
					// The touch is flipped into y-down GUI coordinates to match WheelCenter.
					FTouchPosition=new Vector2(t.position.x,Screen.height-t.position.y);
					if(t.phase==TouchPhase.Ended || t.phase==TouchPhase.Canceled)
					{
						WheelTouched=false;
					}
				}
			}
			
			float angle=Vector2.Angle(Vector2.up,FTouchPosition-WheelCenter);
				if(Vector2.Distance(FTouchPosition,WheelCenter)>20)
				{
				// The signs are the reverse of CanControlScript's because these angles are
				// measured in y-down coordinates, where Vector2.up points down the screen.
				if(FTouchPosition.x>WheelCenter.x)
				{
					wheelAngle-=(angle-wheelTempAngle);
				}
				else
				{
					wheelAngle+=(angle-wheelTempAngle);
				}
			}
			if(wheelAngle >MaxRotAngle)
			{
				wheelAngle =MaxRotAngle;
			}
			if(wheelAngle<-MaxRotAngle)
			{
				wheelAngle=-MaxRotAngle;
			}
			wheelTempAngle=angle;
		}
		else
		{
			foreach(Touch t in Input.touches)
			{
				
				if(t.phase==TouchPhase.Began)
				{
					if(WheelPos.Contains(new Vector2(t.position.x,Screen.height-t.position.y)))
					{
						WheelTouched=true;
						wheelTempAngle=Vector2.Angle(Vector2.up,new Vector2(t.position.x,Screen.height-t.position.y)-WheelCenter);
						touchId=t.fingerId;
						
					}
				} 
			}
			
			if(!Mathf.Approximately(0.0f,wheelAngle))
			{
				// This is the same spring-back as the other script: WheelBackSpeed degrees per
				// second, snapping to 0 when less than one step remains.
				float offset = WheelBackSpeed*Time.deltaTime;
				if(Mathf.Abs(offset)>Mathf.Abs(wheelAngle))
				{
					wheelAngle=0;
				}
				else
				{
					if(wheelAngle > 0)
					{
						wheelAngle-= offset;
					}
					else
					{
						wheelAngle+= offset;
					}
					
				}
			}
		}
	}
	
	void OnGUI()
	{
		Matrix4x4 matrixBackup=GUI.matrix;
		GUIUtility.RotateAroundPivot(wheelAngle,WheelPos.center+ DeltaPivot);
		GUI.DrawTexture(WheelPos,SteeringWheel);
		// The pivot image is drawn with its top-left corner at the wheel centre, inside the
		// rotated matrix, so it turns with the wheel.
		GUI.DrawTexture(new Rect(WheelCenter.x,WheelCenter.y,Screen.width*0.07f,Screen.height*0.1f),PivotT);
		GUI.matrix=matrixBackup;
	}

}
