/*
 * Shows the score multiplier whenever Global.update_times is set, as enabling does: the stored
 * times value is multiplied by 4 under the ultra-score skill, else by 2 under double-score, and
 * then addTimes is added.
 */
using UnityEngine;

public class UIScoreLevel : MonoBehaviour {
	
	public NumberSprite gsv_num;
	
	private int scoreLevel;
	
	void OnEnable(){
		Global.update_times = true;
	}
	
	// Update is called once per frame
	void Update () {
	    if(Global.update_times)
		{
			Global.update_times = false;
			
			scoreLevel = Global.data.DataReadInt("times",1);
			
			// Ultra wins when both skills are set; times 3 and addTimes 1 give 13 here, 7 under
			// double and 4 with neither.
			if(Global.Skill_UltraScore){
				ScoreLevelDisplay(scoreLevel*4 + Global.addTimes);
			}
			else if(Global.Skill_DoubleScore){
				print("xxxxxxxxxx");
				ScoreLevelDisplay(scoreLevel*2 + Global.addTimes);
			}
			else{
				ScoreLevelDisplay(scoreLevel + Global.addTimes);
			}
		}
	}
	
	private void ScoreLevelDisplay(int val)
	{
		gsv_num.Refresh(val);
	}
}
