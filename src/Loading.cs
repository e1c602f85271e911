/*
 * Animates a loading sprite through Loading_01 to Loading_08, advancing every 0.1 seconds and
 * looping every 0.8 seconds.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public UISprite load;
	private float time;
	private float speedTime = 0.1f;

	void Start () {
		time = 0;
	}
	
	void Update () {
		time += Time.deltaTime;
		// The checks are not exclusive: at time 0.35 the 02, 03 and 04 branches all run, and the
		// last one wins.
		if (time > speedTime * 1) {
			load.spriteName = "Loading_02";
		} 
		if (time > speedTime * 2) {
			load.spriteName = "Loading_03";
		} 
		if (time > speedTime * 3) {
			load.spriteName = "Loading_04";
		} 
		if (time > speedTime * 4) {
			load.spriteName = "Loading_05";
		} 
		if (time > speedTime * 5) {
			load.spriteName = "Loading_06";
		} 
		if (time > speedTime * 6) {
			load.spriteName = "Loading_07";
		} 
		if (time > speedTime * 7) {
			load.spriteName = "Loading_08";
		} 
		if (time > speedTime * 8) {
			load.spriteName = "Loading_01";
			time = 0;
		} 

	}
}
