/*
 * Moves one leaf sprite down and to the left while it spins, with random speeds. When it reaches a
 * random floor height it stops and is destroyed five seconds later.
 */
using UnityEngine;

public class FallenLeaves : MonoBehaviour {
	private float rotaingSpeed;
	private float moblieSpeed;
	private Vector3 direction = Vector3.zero;
	private Transform myTransform;
	private bool moblie = true;
	private float floorHeight;

	void Start () {
		gameObject.GetComponent<UISprite>().MakePixelPerfect();
		myTransform = transform;
		rotaingSpeed = Random.Range (0.0f, 50.0f);
		moblieSpeed = Random.Range (0.05f, 0.3f);
		// Both x bounds are negative, so every leaf drifts left as it falls at unit y speed.
		direction = new Vector3 (Random.Range (-0.1f, -0.5f), -1.0f, 0.0f);
		floorHeight = Random.Range (99.7935f, 99.08119f);
	}
	void Update () {
		if (moblie) {
			myTransform.Translate (direction * moblieSpeed * Time.deltaTime, Space.World);
			myTransform.Rotate (Vector3.back * rotaingSpeed * Time.deltaTime, Space.Self);

			if (myTransform.position.y <= floorHeight) {
				moblie = false;
				Destroy (gameObject, 5);
			}
		}

	}
}
