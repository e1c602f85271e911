/*
 * Writes the top score, truncated to int, every unpaused frame; a negative value leaves the last
 * text in place.
 */
using UnityEngine;

public class UITopScore : MonoBehaviour {
	
	private Transform myTransform;

	void Start () {
		myTransform = transform;
	}
	
	void Update () {
		if(Global.Pause){
			return;	
		}
		if(Global.data_topScore < 0){
			return;	
		}
		myTransform.GetComponent<UILabel>().text = ((int)Global.data_topScore).ToString();
	}
}
