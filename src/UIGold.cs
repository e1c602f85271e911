/*
 * Shows the stored gold count, redrawing on Global.update_coin, and also on
 * Global.update_cofferCoin when coffer is set.
 */
using UnityEngine;

public class UIGold : MonoBehaviour {
	public NumberSprite gsv_num;
	public bool coffer = false;
	
	void OnEnable()
	{
		Global.update_coin=true;
	}
	
	void OnDisable()
	{
		// The shared flag lets any other active UIGold redraw on its next Update.
		Global.update_coin=true;
	}
	
	void Update()
	{
		if(Global.update_coin)
		{
			Global.update_coin=false;
			
			gsv_num.Refresh(Global.data.DataReadInt("gold",0));
		}
		if(coffer && Global.update_cofferCoin)
		{
			Global.update_cofferCoin=false;
			
			gsv_num.Refresh(Global.data.DataReadInt("gold",0));
		}
	}
}
