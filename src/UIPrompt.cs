/*
 * Shows a sliding prompt panel whose sprite and text are chosen on enable from
 * Global.data_finshTaskLevel and Global.data_finshTaskNum. OnEnable fills label_Prompt,
 * prompSprite or times_prompt, and schedules the FontShow, taskShow and timeShow groups that the
 * chosen case does not use to be switched off. Update then moves the panel down to downPoint,
 * holds it there one second, and moves it up to upPoint. At the top it deactivates the object and
 * zeroes the shared Global fields.
 */
using UnityEngine;

public class UIPrompt : MonoBehaviour {
	
	private Transform myTransform;
	
	public Transform upPoint;
	public Transform downPoint;
	
	public UILabel label_Prompt;
	public UISprite prompSprite;
	
	/// <summary>
	/// Selects the movement phase; the two are never both true, and both are false during the
	/// one-second hold at downPoint. down starts true so the first enable slides downward.
	/// </summary>
	private bool up;
	private bool down=true;
	
	/// <summary>
	/// Speed in units per second, scaled by Time.deltaTime; for example 0.2 covers a 0.5-unit gap
	/// between the two points in 2.5 seconds.
	/// </summary>
	public float mySpeed=0.2f;
	
	public GameObject FontShow;
	public GameObject taskShow;
	public GameObject timeShow;
	
	
	public UILabel times_prompt;
	
	void Start () {
		
		// Cached in Start, which Unity runs after the first OnEnable but before the first Update,
		// so only move() depends on it.
		myTransform=transform;
	}
	
	void OnEnable(){
		string myText;
		
		// Levels 1 to 10 share one pattern: the third text is used for any task number other than
		// 1 or 2, including 0. A level with no case, such as 0, sets nothing and hides nothing but
		// still reaches MakePixelPerfect.
		switch (Global.data_finshTaskLevel){
			
		case (1):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 完成3次游戏 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 升级一次武将 ";
			}else{
				myText=" 累计达到5000分 ";
			}
			
			label_Prompt.text=myText	;
			
			// Deactivation goes through Invoke with a 0.01 s delay, so it happens on a later frame
			// than this enable call.
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;
			
			
			
		case(2):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 完成一次每日任务 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 累积使用吸铁石6次 ";
			}else{
				myText=" 进入一次金币奖励关 ";
			}
			
			label_Prompt.text=myText	;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;
			
			
			
		case(3):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 累积击杀50名敌人 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 单次游戏达到10000分 ";
			}else{
				myText=" 使用三次超级翅膀 ";
			}
			
			label_Prompt.text=myText;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;
			 
			 
			
		case(4):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 累积完成5次游戏 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 使用孙尚香完成一次游戏 ";
			}else{
				myText=" 使用5次保护卷轴 ";
			}
			
			label_Prompt.text=myText;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;
			 
		
		
		case(5):
			
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 累积达到30000分 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 累积空中飞行6次 ";
			}else{
				myText=" 升级武将三次 ";
			}
			
			label_Prompt.text=myText;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;		
			 


		case(6):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 累积进入5次金币奖励关 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 使用关羽完成一次游戏 ";
			}else{
				myText=" 使用一次分数加倍+5 ";
			}
			
			label_Prompt.text=myText;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;		
			 


		case(7):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 累积变成矮人6次 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 累积复活5次 ";
			}else{
				myText=" 累积达到50000分 ";
			}
			
			label_Prompt.text=myText;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;		
			 

		
		case(8):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 单次游戏达到30000分 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 使用少年孔明完成一次游戏 ";
			}else{
				myText=" 累积变成巨人6次 ";
			}
			
			label_Prompt.text=myText;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;		
			 
			 
		
		
		case(9):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 累积完成10次游戏 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 累积获得80000分 ";
			}else{
				myText=" 升级五次武将 ";
			}
			
			label_Prompt.text=myText;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;		
			
			
		
		
		case(10):
			prompSprite.spriteName="taskover";
			
			if (Global.data_finshTaskNum==1){
				myText=" 单次游戏达到50000分 ";
			}else if (Global.data_finshTaskNum==2){
				myText=" 使用赵云完成一局游戏 ";
			}else{
				myText=" 单次游戏中,每种道具获得一次 ";
			}
			
			label_Prompt.text=myText;
			
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			break;		
			 
			
			
		
		// Level 999 changes neither sprite nor label; it only hides the task and times groups, so
		// the label keeps whatever text it last held.
		case(999):
			//隐藏任务完成面板
			
			Invoke("HideTask",0.01f);
			Invoke("HideTimes",0.01f);
			break;
		
		
		
		
		// Numbers 1 to 5 pick a fixed amount; any other value, including 0, falls to the last
		// text.
		case(1000)://金币
			
			prompSprite.spriteName="taskover";
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			
			if (Global.data_finshTaskNum==1){
				label_Prompt.text=" 金币x300 ";
			}else if (Global.data_finshTaskNum==2){
				label_Prompt.text=" 金币x450 ";
			}else if (Global.data_finshTaskNum==3){
				label_Prompt.text=" 金币x600 ";
			}else if (Global.data_finshTaskNum==4){
				label_Prompt.text=" 金币x800 ";
			}else if (Global.data_finshTaskNum==5){
				label_Prompt.text=" 金币x1000 ";
			}else{
				label_Prompt.text=" 金币x1500 ";
			}
		
			break;
		
		
						
		// Each number from 1 to 9 sets both text and a matching sprite; any other number leaves
		// label and sprite as they were from the previous showing.
		case(1001)://成就
			Invoke("HideFont",0.01f);
			Invoke("HideTimes",0.01f);
			
			if (Global.data_finshTaskNum==1){
				label_Prompt.text=" +10000金币 ";
				prompSprite.spriteName="prompt_longdanqiang";
			}else if (Global.data_finshTaskNum==2){
				label_Prompt.text=" +5000金币 ";
				prompSprite.spriteName="prompt_qinggangjian";
			}else if (Global.data_finshTaskNum==3){
				label_Prompt.text=" 开启武将：赵云 ";
				prompSprite.spriteName="prompt_bailongju";
			}else if (Global.data_finshTaskNum==4){
				label_Prompt.text=" 所以道具+1 ";
				prompSprite.spriteName="prompt_qinglongdao";
			}else if (Global.data_finshTaskNum==5){
				label_Prompt.text=" +100钻石 ";
				prompSprite.spriteName="prompt_yuxi";
			}else if (Global.data_finshTaskNum==6){
				label_Prompt.text=" +2000金币 ";
				prompSprite.spriteName="prompt_chituma";
			}else if (Global.data_finshTaskNum==7){
				label_Prompt.text=" +10000金币+100钻石 ";
				prompSprite.spriteName="prompt_baibaonang";
			}else if (Global.data_finshTaskNum==8){
				label_Prompt.text=" +50钻 ";
				prompSprite.spriteName="prompt_qingyu";
			}else if (Global.data_finshTaskNum==9){
				label_Prompt.text="开启武将：赵云";
				prompSprite.spriteName="prompt_bailongtaoazhuang";
			}
			
			break;
		
		
		// Only the times group stays visible. Its label shows the stored "times" value, defaulting
		// to 1, so a stored 3 gives "x3". label_Prompt and the sprite are left unchanged.
		case (1002)://连胜奖励
			Invoke("HideFont",0.01f);
			Invoke("HideTask",0.01f);
			times_prompt.text="x"+Global.data.DataReadInt("times",1).ToString();
			break;
		}//end switch
		
		
			// Runs for every level and resizes the sprite to the native pixel size of its current
			// sprite, after any spriteName change above.
			prompSprite.MakePixelPerfect();
	}//end OnEnable
	
	//===========
	private void HideFont(){
		// SetActiveRecursively switches the whole subtree off; nothing in this class turns these
		// groups back on.
		FontShow.SetActiveRecursively(false);
	}
	
	
	//===========
	private void HideTask(){
		taskShow.SetActiveRecursively(false);
	}

	
	//===========
	private void HideTimes(){
		timeShow.SetActiveRecursively(false);
	}
	
	//===========
	void Update () {
		
		move();
		
	}
	
	//===========
	private void move(){
		
		// The upward phase starts once InvokePrompt fires. It ends by snapping to upPoint, so the
		// next showing starts exactly there.
		if (up){
			myTransform.Translate(Vector3.up*mySpeed*Time.deltaTime);
			
			if (myTransform.position.y>=upPoint.position.y){
				myTransform.position=upPoint.position;
				up=false;
				// The down block below runs in the same call, so the transform also takes one
				// downward step this frame after the snap.
				down=true;

				NGUITools.SetActive(gameObject,false);//隐藏提示
				
				// These are cleared only after the object is hidden. A later OnEnable that still
				// sees level 0 matches no case.
				Global.update_prompt=false;
				Global.data_finshTaskLevel=0;
				Global.data_finshTaskNum=0;
			}
		}
		
		if (down){
			myTransform.Translate(Vector3.down*mySpeed*Time.deltaTime);
			// Snapping removes overshoot. Clearing down before scheduling makes InvokePrompt fire
			// once per visit, which gives the one-second pause before the climb.
			if (myTransform.position.y<=downPoint.position.y){
				myTransform.position=downPoint.position;
				down=false;
				
				Invoke("InvokePrompt",1);				
			}
		}
		
	}

	//==========
	private void InvokePrompt(){		
		// Starts the upward phase; move() schedules this call after the panel reaches downPoint.
		up=true;
	}
	
}
