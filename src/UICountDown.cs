/*
 * The countdown that the pause panel's continue button shows: it counts three seconds in real
 * time, since the time scale is still 0, then hides itself and gives the game back.
 */
using UnityEngine;

public class UICountDown : MonoBehaviour {
	
	public NumberSprite num;
	
	private float endTime;
	
	void OnEnable(){
		endTime = Time.realtimeSinceStartup + 3.0f;
	}
	
	void Update(){
		float left = endTime - Time.realtimeSinceStartup;
		if(left > 0){
			num.Refresh((int)left + 1);
		}
		else{
			NGUITools.SetActive(gameObject, false);
			Time.timeScale = 1;
			Global.ControlIsAvtive = true;
		}
	}
}
