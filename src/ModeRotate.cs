/*
 * Orbits around the world y axis through the origin by angle degrees each frame; the step is not
 * time-scaled.
 */
using UnityEngine;

public class ModeRotate : MonoBehaviour {
	public float angle;
	private Transform myTransform;
	void Start () {
		myTransform = transform;
	}
	void Update () {
		myTransform.RotateAround (Vector3.zero, Vector3.up, angle);
	}
}
