/*
 * Marks each of the three daily tasks as done or open whenever Global.update_taskFinish is set,
 * which enabling does: done tasks get the green icon and bright bar, open ones the yellow icon and
 * dark bar.
 */
using UnityEngine;

public class UITaskFinish : MonoBehaviour {
	
	public UISprite ico01;
	public UISprite ico02;
	public UISprite ico03;
	
	public UISprite bgBar01;
	public UISprite bgBar02;
	public UISprite bgBar03;

	void Start () {
	
	}
	
	void OnEnable(){
		Global.update_taskFinish = true;
	}
	
	void Update () {
	    if(Global.update_taskFinish)
		{
			Global.update_taskFinish = false;
			if(!Global.data.DataReadBool("task01",false)){
				ico01.spriteName = "ico_taskYellow";
				// Background bars are optional; when one isn't assigned, only the icon changes.
				if(bgBar01){
					bgBar01.spriteName = "bg_taskIntroDark";
				}
			}
			else{
				ico01.spriteName = "ico_taskGreen";
				if(bgBar01){
					bgBar01.spriteName = "bg_taskIntroBright";
				}
			}
			
			if(!Global.data.DataReadBool("task02",false)){
				ico02.spriteName = "ico_taskYellow";
				if(bgBar02){
					bgBar02.spriteName = "bg_taskIntroDark";
				}
			}
			else{
				ico02.spriteName = "ico_taskGreen";
				if(bgBar02){
					bgBar02.spriteName = "bg_taskIntroBright";
				}
			}
			
			if(!Global.data.DataReadBool("task03",false)){
				ico03.spriteName = "ico_taskYellow";
				if(bgBar03){
					bgBar03.spriteName = "bg_taskIntroDark";
				}
			}
			else{
				ico03.spriteName = "ico_taskGreen";
				if(bgBar03){
					bgBar03.spriteName = "bg_taskIntroBright";
				}
			}
		}
	}
}
