/*
 * Redraws Global.data_score once on enable and whenever Global.update_score is set.
 */
using UnityEngine;

public class UIGameScore : MonoBehaviour 
{
	public NumberSprite gsv_num;
	
	void OnEnable()
	{
	    Global.update_score=true;
	}
	
	
	void Update()
	{
		if(Global.update_score)
		{
			Global.update_score=false;
			gsv_num.Refresh(Global.data_score);
		}
	}
}
