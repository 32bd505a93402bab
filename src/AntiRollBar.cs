/*
 * Each physics step, compares how far the left and right wheels hang on their suspension and
 * pushes the body opposite ways at each wheel, scaled by AntiRoll, to resist body roll.
 */
using UnityEngine;


public class AntiRollBar : MonoBehaviour
{
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRoll = 5000.0f;
	
	void FixedUpdate(){
		WheelHit hit;
		float travelL = 1.0f;
		float travelR = 1.0f;
     
		var groundedL= WheelL.GetGroundHit(out hit);
		if (groundedL)
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		
		var groundedR= WheelR.GetGroundHit(out hit);
		if (groundedR)
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		
		// Example: travelL 0.3 and travelR 0.7 give -2000 with AntiRoll 5000.
		var antiRollForce = (travelL - travelR) * AntiRoll;
	
		if (groundedL)
			rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position); 
		if (groundedR)
			rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce,WheelR.transform.position);  
	}
}
