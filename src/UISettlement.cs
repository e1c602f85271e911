/*
 * Settles a finished run a moment after the panel is enabled. It reads the current role's skill
 * level and uses it as a percentage bonus on score and coins, adds the boosted coins to stored
 * gold, and records the score and best score. It then opens the task, challenge-won or
 * challenge-failed panel, and feeds the run into the open level task through the mission object on
 * the game manager. OnDisable hides all three panels so the next settlement starts with none
 * shown.
 */
using UnityEngine;

public class UISettlement : MonoBehaviour {
	
	public AudioReward audioReward;
	
	public GameObject task;
	public GameObject challengeOver;
	public GameObject challengeFail;
	
	private Global myGlobal;

    public NumberSprite gsv_score;
	public NumberSprite gsv_goldCoin;
	public UISprite		doubleButton;
	
	public NumberSprite gsv_scoreAdd;
	public NumberSprite gsv_goldAdd;
	public NumberSprite gsv_level;
	public NumberSprite bestScore;
	
	private int temp_gold;
	
	private int tempLevel;
	
	private int tempScore;
	
	private int temp;

	void Start () {
		// Show depends on this lookup for its mission calls.
		myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
	}
	
	void OnEnable(){
		// Show runs on a later frame rather than inside OnEnable, so on first enable Start has
		// already set myGlobal.
		Invoke("Show",0.01f);	
	}
	
	void OnDisable(){
		if(task){
			NGUITools.SetActive(task,false);
		}
		if(challengeOver){
			NGUITools.SetActive(challengeOver,false);
		}
		if(challengeFail){
			NGUITools.SetActive(challengeFail,false);
		}
	}
	
	private void Show(){
		
		// The double-gold button is bright only while the stored doubleGold flag is false.
		if(Global.data.DataReadBool("doubleGold",false)){
			doubleButton.spriteName = "null";
		}
		else{
			doubleButton.spriteName = "doubleCoinButton_bright";
		}
		
		// An unknown or missing role leaves tempLevel at its previous value, which is zero before
		// the first settlement.
		switch(Global.data.DataReadString("currentRole",string.Empty)){
		case "caocao":
			tempLevel = Global.data.DataReadInt("caocaoSkillLevel",0);
			break;
		case "sunshangxiang":
			tempLevel = Global.data.DataReadInt("sunshangxiangSkillLevel",0);
			break;
		case "guanyu":
			tempLevel = Global.data.DataReadInt("guanyuSkillLevel",0);
			break;
		case "zhaoyun":
			tempLevel = Global.data.DataReadInt("zhaoyunSkillLevel",0);
			break;
		case "zhangjiao":
			tempLevel = Global.data.DataReadInt("zhangjiaoSkillLevel",0);
			break;	
		}
		// Score 1000 at level 20 shows 1000 × 1.2 = 1200, truncated to int.
		gsv_score.Refresh((int)(Global.data_score * (1 + tempLevel/100.0f)) );
		gsv_goldCoin.Refresh((int)(Global.data_coin * (1 + tempLevel/100.0f)) );
		
		temp_gold = Global.data.DataReadInt("gold",0);
		// Gold gains the same boosted coin count that is shown, e.g. 50 coins at level 20 add 60.
		temp_gold += (int)(Global.data_coin * (1 + tempLevel/100.0f));
		Global.data.DataWrite("gold",temp_gold);
		
		gsv_scoreAdd.Refresh(tempLevel);
		gsv_goldAdd.Refresh(tempLevel);
		gsv_level.Refresh(tempLevel);	
		
		int finalScore = (int)(Global.data_score * (1 + tempLevel/100.0f));
		// userScore always gets the boosted score, topScore only when it is beaten, and the label
		// shows the stored best either way.
		Global.data.DataWrite("userScore",finalScore);	
		int best = Global.data.DataReadInt("topScore",0);
		if(finalScore > best){
			Global.data.DataWrite("topScore",finalScore);
		}
		
		bestScore.Refresh(Global.data.DataReadInt("topScore",0));
		
		//挑战任务结算,Chllenge task count
		if(!Global.data.DataReadBool("isChallenge",false)){
			// Outside challenge mode the task panel opens; in challenge mode a score above
			// challengeScore opens the won panel, and anything else, ties included, opens the
			// failed panel.
			NGUITools.SetActive(task,true);	
		}
	    else if(finalScore>Global.data.DataReadInt("challengeScore",0)){
			NGUITools.SetActive(challengeOver,true);
			
			// A won challenge adds 3 to the stored wing count.
			temp = Global.data.DataReadInt("wing",0);
			temp += 3;
			Global.data.DataWrite("wing",temp);
		}
		else{
			NGUITools.SetActive(challengeFail,true);
		}
		
		// Each block runs only at its taskLevel and only while that task's done flag is unset; the
		// accumulating blocks update the stored score counter before calling the matching mission
		// method.
		if(Global.data.DataReadInt("taskLevel",1) == 1 && !Global.data.DataReadBool("task03",false)){
			tempScore = Global.data.DataReadInt("score",0);
			tempScore += (int)(Global.data_score * (tempLevel/100.0f));
			Global.data.DataWrite("score",tempScore);
			myGlobal.mission.Task001_3();
		}
		
		if(Global.data.DataReadInt("taskLevel",1) == 3 && !Global.data.DataReadBool("task02",false)){
			Global.data_score = (int)(Global.data_score * (1 + tempLevel/100.0f));
			myGlobal.mission.Task003_2();
		}
		
		if(Global.data.DataReadInt("taskLevel",1) == 5 && !Global.data.DataReadBool("task01",false)){
			tempScore = Global.data.DataReadInt("score",0);
			tempScore += (int)(Global.data_score * (tempLevel/100.0f));
			Global.data.DataWrite("score",tempScore);
			myGlobal.mission.Task005_1();
		}
		
		if(Global.data.DataReadInt("taskLevel",1) == 7 && !Global.data.DataReadBool("task03",false)){
			tempScore = Global.data.DataReadInt("score",0);
			tempScore += (int)(Global.data_score * (tempLevel/100.0f));
			Global.data.DataWrite("score",tempScore);
			myGlobal.mission.Task007_3();
		}
		
		if(Global.data.DataReadInt("taskLevel",1) == 8 && !Global.data.DataReadBool("task01",false)){
			Global.data_score = (int)(Global.data_score * (1 + tempLevel/100.0f));
			myGlobal.mission.Task008_1();
		}
		
		if(Global.data.DataReadInt("taskLevel",1) == 9 && !Global.data.DataReadBool("task02",false)){
			tempScore = Global.data.DataReadInt("score",0);
			tempScore += (int)(Global.data_score * (tempLevel/100.0f));
			Global.data.DataWrite("score",tempScore);
			myGlobal.mission.Task009_2();
		}
		
		if(Global.data.DataReadInt("taskLevel",1) == 10 && !Global.data.DataReadBool("task01",false)){
			Global.data_score = (int)(Global.data_score * (1 + tempLevel/100.0f));
			myGlobal.mission.Task010_1();
		}
	}
	
	private void Doublegold(){
		// Works once per stored flag: pressing dims the button and stores doubleGold, which Show
		// reads to keep it dimmed.
		if(doubleButton.spriteName == "doubleCoinButton_bright"){
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
			doubleButton.spriteName = "null";
			Global.data.DataWrite("doubleGold",true);
		}
		
	}
}
