// Small working replacement of the engine's standard SmoothFollow camera script: it keeps the
// camera distance behind the target and height above it, looking at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;

	void LateUpdate () {
		if (!target)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt (target.position);
	}
}
