/*
 * Refreshes the eight item counters from Global.data whenever Global.update_gemNum is set, then
 * clears the flag; missing counts show 0.
 */
using UnityEngine;

public class UIGemNum : MonoBehaviour {

	public NumberSprite baibaonang;//白宝囊
	public NumberSprite qinglongdao;//青龙刀
	public NumberSprite qinggangjian;//青罡剑
	public NumberSprite chutuma;//赤兔马
	public NumberSprite bailongma;//白龙马
	public NumberSprite longdanqing;//龙胆
	public NumberSprite yuxi;//玉玺
	public NumberSprite qingyu;//情欲
	
	void Update(){
		if(Global.update_gemNum){
			Global.update_gemNum = false;
			// Each counter is optional and unassigned ones are skipped, so one component can show
			// a subset.
			if(baibaonang){
				baibaonang.Refresh(Global.data.DataReadInt("baibaonang",0));
			}
			if(qinglongdao){
				qinglongdao.Refresh(Global.data.DataReadInt("qinglongdao",0));
			}
			if(qinggangjian){
				// Several storage keys differ from the field names, so renaming a field does not
				// change which key is read.
				qinggangjian.Refresh(Global.data.DataReadInt("qinggang",0));
			}
			if(chutuma){
				chutuma.Refresh(Global.data.DataReadInt("chitu",0));
			}
			if(bailongma){
				bailongma.Refresh(Global.data.DataReadInt("bailong",0));
			}
			if(longdanqing){
				longdanqing.Refresh(Global.data.DataReadInt("longdan",0));
			}
			if(yuxi){
				yuxi.Refresh(Global.data.DataReadInt("yuxi",0));
			}
			if(qingyu){
				qingyu.Refresh(Global.data.DataReadInt("qingyu",0));
			}
		}
		
	}
}
