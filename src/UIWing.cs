/*
 * Redraws the stored wing count when Global.update_wing is set, which any UIWing enabling or
 * disabling does; coffer instances also redraw when Global.update_cofferWing is set.
 */
using UnityEngine;

public class UIWing : MonoBehaviour {
	
	public NumberSprite gsv_num;
	public bool coffer;
	
	void OnEnable(){
		Global.update_wing = true;
	}
	
	void OnDisable(){
		Global.update_wing = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.update_wing)
		{
			Global.update_wing = false;
			gsv_num.Refresh(Global.data.DataReadInt("wing",0));
		}
		
		if(coffer && Global.update_cofferWing){
			Global.update_cofferWing = false;
			gsv_num.Refresh(Global.data.DataReadInt("wing",0));
		}
	}
}
