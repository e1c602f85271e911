/*
 * Turns the object every frame to face the main camera.
 */
using UnityEngine;

public class LookCamera : MonoBehaviour {

	void Start () {
	
	}
	
	
	void Update () {
		transform.LookAt (Camera.main.camera.transform);
	}
}
