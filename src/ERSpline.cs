/*
 * Declares a parameterless end callback delegate and enums for spline orientation, wrap and
 * end-point modes.
 */
using UnityEngine;

public delegate void OnEndCallback();

public enum eOrientationMode
{
    NODE,
    TANGENT,
};

public enum eWrapMode
	{ 
		ONCE,
		LOOP,
	};

public enum eEndPointsMode {
	AUTO,
	AUTOCLOSED,
	EXPLICIT
}
