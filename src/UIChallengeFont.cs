/*
 * Draws the daily fortune characters into five sprite slots. The set index stored under "font"
 * picks one of five character sequences, and "fontNum" sets how many of them, counted from the
 * first slot, use the bright sprite while the rest stay dark. UIChallenge writes both keys when
 * the streak changes, but a redraw happens only when Global.update_everyDayFont is set.
 */
using UnityEngine;

public class UIChallengeFont : MonoBehaviour {
	public UISprite font01;
	public UISprite font02;
	public UISprite font03;
	public UISprite font04;
	public UISprite font05;
	
	// Use this for initialization
	void Start () {
	}	
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared before drawing, so one set flag gives exactly one redraw; whoever
		// changes the stored keys must set it again.
		if(Global.update_everyDayFont){
			Global.update_everyDayFont = false;
			SetChallengeFont();
		}
	}
	
	//设置 每日挑战 运势字体
	void SetChallengeFont(){
		// With nothing stored this is set 0 with fontNum 1, all dark. A set index outside 0 to 4
		// matches no case, so the slots keep their previous sprites and are only resized below.
		switch(Global.data.DataReadInt("font",0)){
		case 0:
			// fontNum 1 leaves every character dark and each step up lights one more from the
			// left, so 3 lights the first two.
			if(Global.data.DataReadInt("fontNum",1) == 1){
				font01.spriteName = "pao_dark";
				font02.spriteName = "ku_dark";
				font03.spriteName = "san_dark";
				font04.spriteName = "guo_dark";
				// Sets 0 to 2 use four characters, so the fifth slot is switched off.
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 2){
				font01.spriteName = "pao_bright";
				font02.spriteName = "ku_dark";
				font03.spriteName = "san_dark";
				font04.spriteName = "guo_dark";
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 3){
				font01.spriteName = "pao_bright";
				font02.spriteName = "ku_bright";
				font03.spriteName = "san_dark";
				font04.spriteName = "guo_dark";
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 4){
				font01.spriteName = "pao_bright";
				font02.spriteName = "ku_bright";
				font03.spriteName = "san_bright";
				font04.spriteName = "guo_dark";
				font05.enabled = false;
			}else{
				font01.spriteName = "pao_bright";
				font02.spriteName = "ku_bright";
				font03.spriteName = "san_bright";
				font04.spriteName = "guo_bright";
				font05.enabled = false;
			}
			
			break;
		// Same brightness rule over a different four-character sequence.
		case 1:
			if(Global.data.DataReadInt("fontNum",1) == 1){
				font01.spriteName = "san_dark";
				font02.spriteName = "guo_dark";
				font03.spriteName = "pao_dark";
				font04.spriteName = "le_dark";
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 2){
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_dark";
				font03.spriteName = "pao_dark";
				font04.spriteName = "le_dark";
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 3){
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_bright";
				font03.spriteName = "pao_dark";
				font04.spriteName = "le_dark";
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 4){
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_bright";
				font03.spriteName = "pao_bright";
				font04.spriteName = "le_dark";
				font05.enabled = false;
			}else{
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_bright";
				font03.spriteName = "pao_bright";
				font04.spriteName = "le_bright";
				font05.enabled = false;
			}
			break;
		// The same character fills the first two slots, and each one still lights by its own
		// position.
		case 2:
			if(Global.data.DataReadInt("fontNum",1) == 1){
				font01.spriteName = "tian_dark";
				font02.spriteName = "tian_dark";
				font03.spriteName = "ku_dark";
				font04.spriteName = "pao_dark";
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 2){
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_dark";
				font03.spriteName = "ku_dark";
				font04.spriteName = "pao_dark";
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 3){
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_bright";
				font03.spriteName = "ku_dark";
				font04.spriteName = "pao_dark";
				font05.enabled = false;
			}else if(Global.data.DataReadInt("fontNum",1) == 4){
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_bright";
				font03.spriteName = "ku_bright";
				font04.spriteName = "pao_dark";
				font05.enabled = false;
			}else{
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_bright";
				font03.spriteName = "ku_bright";
				font04.spriteName = "pao_bright";
				font05.enabled = false;
			}
			break;
		// Sets 3 and 4 use all five slots, so the fifth slot is switched on and one more step is
		// needed before everything is lit.
		case 3:
			font05.enabled = true;
			if(Global.data.DataReadInt("fontNum",1) == 1){
				font01.spriteName = "tian_dark";
				font02.spriteName = "tian_dark";
				font03.spriteName = "ai_dark";
				font04.spriteName = "pao_dark";
				font05.spriteName = "ku_dark";
			}else if(Global.data.DataReadInt("fontNum",1) == 2){
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_dark";
				font03.spriteName = "ai_dark";
				font04.spriteName = "pao_dark";
				font05.spriteName = "ku_dark";
			}else if(Global.data.DataReadInt("fontNum",1) == 3){
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_bright";
				font03.spriteName = "ai_dark";
				font04.spriteName = "pao_dark";
				font05.spriteName = "ku_dark";
			}else if(Global.data.DataReadInt("fontNum",1) == 4){
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_bright";
				font03.spriteName = "ai_bright";
				font04.spriteName = "pao_dark";
				font05.spriteName = "ku_dark";
			}else if(Global.data.DataReadInt("fontNum",1) == 5){
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_bright";
				font03.spriteName = "ai_bright";
				font04.spriteName = "pao_bright";
				font05.spriteName = "ku_dark";
			}else{
				font01.spriteName = "tian_bright";
				font02.spriteName = "tian_bright";
				font03.spriteName = "ai_bright";
				font04.spriteName = "pao_bright";
				font05.spriteName = "ku_bright";
			}
			break;
		// Same five-slot rule as set 3, with a different pair in the first two slots.
		case 4:
			font05.enabled = true;
			if(Global.data.DataReadInt("fontNum",1) == 1){
				font01.spriteName = "san_dark";
				font02.spriteName = "guo_dark";
				font03.spriteName = "ai_dark";
				font04.spriteName = "pao_dark";
				font05.spriteName = "ku_dark";
			}else if(Global.data.DataReadInt("fontNum",1) == 2){
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_dark";
				font03.spriteName = "ai_dark";
				font04.spriteName = "pao_dark";
				font05.spriteName = "ku_dark";
			}else if(Global.data.DataReadInt("fontNum",1) == 3){
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_bright";
				font03.spriteName = "ai_dark";
				font04.spriteName = "pao_dark";
				font05.spriteName = "ku_dark";
			}else if(Global.data.DataReadInt("fontNum",1) == 4){
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_bright";
				font03.spriteName = "ai_bright";
				font04.spriteName = "pao_dark";
				font05.spriteName = "ku_dark";
			}else if(Global.data.DataReadInt("fontNum",1) == 5){
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_bright";
				font03.spriteName = "ai_bright";
				font04.spriteName = "pao_bright";
				font05.spriteName = "ku_dark";
			}else{
				font01.spriteName = "san_bright";
				font02.spriteName = "guo_bright";
				font03.spriteName = "ai_bright";
				font04.spriteName = "pao_bright";
				font05.spriteName = "ku_bright";
			}
			break;

		}
		// Every slot is resized to its new sprite's native size, the disabled fifth slot included.
		font01.MakePixelPerfect();
		font02.MakePixelPerfect();
		font03.MakePixelPerfect();
		font04.MakePixelPerfect();
		font05.MakePixelPerfect();
	}
}
