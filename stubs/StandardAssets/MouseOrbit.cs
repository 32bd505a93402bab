// Small working replacement of the engine's standard MouseOrbit camera script: it keeps the camera
// distance from the target at its orbit angles, which dragging the mouse turns, looking at it.
using UnityEngine;

public class MouseOrbit : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float xSpeed = 0.5f;
	public float ySpeed = 0.5f;
	float x;
	float y;
	Vector2 lastMouse;

	void LateUpdate () {
		if (!target)
			return;
		Vector2 mouse = Input.mousePosition;
		if (Input.GetMouseButton (0) && !Input.GetMouseButtonDown (0)) {
			x += (mouse.x - lastMouse.x) * xSpeed;
			y -= (mouse.y - lastMouse.y) * ySpeed;
		}
		lastMouse = mouse;
		Quaternion rotation = Quaternion.Euler (y, x, 0);
		transform.rotation = rotation;
		transform.position = rotation * new Vector3 (0, 0, -distance) + target.position;
	}
}
