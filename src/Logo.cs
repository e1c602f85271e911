/*
 * Moves an object down, or grows its scale, for mobileTime seconds, then reverses for the same
 * time, and repeats forever.
 */
using UnityEngine;

public class Logo : MonoBehaviour {
	public enum enum_Kind{
		transform,
		scale
	}
	public enum_Kind kind;
	private enum enum_direction {
		down,
		up
	}
	private Transform myTransform;
	/// <summary>
	/// Starts at down, the first enum value, so the first phase moves down or grows.
	/// </summary>
	private enum_direction direction;
	public float speed;
	private float timeCount;
	public float mobileTime = 1.0f;
	
	void Start () {
		myTransform = transform;
		
	}
	
	void Update () {
		switch (direction) {
		case enum_direction.down:
			if (kind == enum_Kind.transform) {
				myTransform.Translate(Vector3.down * speed * Time.deltaTime);
			}else if (kind == enum_Kind.scale) {
				// Scale grows in the down phase and shrinks in the up phase. Because both phases
				// last equally long, the size returns to roughly its start each cycle.
				myTransform.localScale += new Vector3(speed * Time.deltaTime, speed * Time.deltaTime, 0);
			}
			timeCount += Time.deltaTime;
			// Frame steps do not line up exactly with mobileTime, so each phase can overshoot by
			// up to one frame.
			if (timeCount >= mobileTime) {
				direction = enum_direction.up;
				timeCount = 0;
			}
			break;
			
		case enum_direction.up:
			if (kind == enum_Kind.transform) {
				myTransform.Translate(Vector3.up * speed * Time.deltaTime);
			}else if (kind == enum_Kind.scale) {
				myTransform.localScale -= new Vector3(speed * Time.deltaTime, speed * Time.deltaTime, 0);
			}
		
			timeCount += Time.deltaTime;
			if (timeCount >= mobileTime) {
				direction = enum_direction.down;
				timeCount = 0;
			}
			break;
		}
	}
}
