/*
 * Randomly hides its object 0.01 seconds after each enable, for 74 of 100 rolls.
 */
using UnityEngine;

public class DrillShow : MonoBehaviour {
	void OnEnable () {
		if (Random.Range (0, 100) > 25) {
			Invoke ("Hide", 0.01f);
		}
	}
	void Hide () {
		NGUITools.SetActive (gameObject, false);
	}
	void Update () {
	
	}
}
