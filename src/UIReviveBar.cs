/*
 * Shrinks a countdown bar while a revive is offered. Raising Global.update_reviveBar restores the
 * bar's original x scale and shows Global.data_ReviveWind; x then drops by timeVal per second
 * until myGlobal.ui.GameOver is called. Global.update_revivePause freezes everything.
 */
using UnityEngine;

public class UIReviveBar : MonoBehaviour {
	
	private Global myGlobal;
	
	private bool isActive;
	public float timeVal;
	private float barXVal;
	private Transform myTransform;
	public NumberSprite need_wind;
	
	private float barX;
	private float barY;
	private float barZ;
	
	void Start () {
		//得到Global对象
		myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
		
		myTransform=transform;
		barX=myTransform.localScale.x;
		barY=myTransform.localScale.y;
		barZ=myTransform.localScale.z;
	}
	
	void Update () {
		
		if (Global.update_revivePause){//视频暂停决定复活
			return;
		}
		
		
		if (Global.update_reviveBar){//需要复活
			Global.update_reviveBar=false;
			
			isActive=true;
			barXVal=barX;
			
			need_wind.Refresh(Global.data_ReviveWind);
			
		}//end
		
		//===
		
		
		
		
		if (isActive){
			// For example, a starting scale of 1 with timeVal 0.25 reaches 0 after 4 seconds.
			barXVal-=timeVal*Time.deltaTime;
			
			myTransform.localScale=new Vector3(barXVal,barY,barZ);
			
			
			if (barXVal<=0f){//游戏结束
					isActive=false;
					myGlobal.ui.GameOver();//GameOver
			}
		}//end if isActive
		
		
		
		
		
	}
}
