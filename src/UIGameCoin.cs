/*
 * Redraws Global.data_coin once on enable and whenever Global.update_gameCoin is set.
 */
using UnityEngine;

public class UIGameCoin : MonoBehaviour 
{
	public NumberSprite gsv_num;
	void OnEnable()
	{
		Global.update_gameCoin=true;
	}
	
	
	void Update()
	{
		if(Global.update_gameCoin)
		{
			Global.update_gameCoin=false;
			gsv_num.Refresh(Global.data_coin);
		}
		
	}
}
