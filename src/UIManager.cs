/*
 * Drives the game's NGUI menus from one scene-wide singleton: button callbacks turn panel
 * GameObjects on and off, mostly through DisplayTargetMenu and HideTargetMenu, which map a
 * MenuStates value to one panel. Purchases and item uses read and write gold, prop counts and task
 * flags through Global.data, then raise Global update flags. During play it runs the two skill
 * bars, the soldier bar and timed skill buttons, and calls HeroLogic and the mission object on
 * Global for pause, death, revive and task progress. A run ends through the revive menu, optional
 * lucky-draw boxes and the over menu, with short Invoke timers that gate taps. Start caches
 * components from the objects tagged tag_GameManager and figure, so both must be in the scene.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	/// <summary>
	/// Panel identifiers for DisplayTargetMenu and HideTargetMenu; a value with no case in the
	/// method it is passed to changes nothing.
	/// </summary>
	enum MenuStates
	{
		MainMenu,
		QuickBuyMenu,
		TaskMenu,
		ChallengeMenu,
		PropMenu,
		SkillMenu,
		MapMenu,
		GemMenu,
		GameMenu,
		GameMenu_topScore,
		GameMenu_skill01,
		GameMenu_skill02,
		PauseMenu,
		SetMenu,
		ReviveMenu,
		OverMenu,
		PromptMenu,
		LackOfGoldMenu,
		MapBackground,
		ListMenu,
		CountDownMenu
	}
	
	/// <summary>
	/// Set in Awake and exposed through Instance; it stays null until this component has awakened,
	/// so other scripts should read it no earlier than their own Start.
	/// </summary>
	private static UIManager instance;
	
	Global myGlobal;
	
	public AudioBackground audioBg;
	public AudioAction audioAction;
	public AudioReward audioReward;
	
	HeroLogic heroLogic;
	
	public UIBoxMenu boxMenu;
	
	
	public GameObject mainMenu;
	public GameObject taskMenu;
	public GameObject challengeMenu;
	public GameObject aboutGUI;
	public GameObject helpGUI;
	public GameObject backGUI;
	
	
	public GameObject generalMenu01;
	public GameObject propMenu;
	
	
	public GameObject gemMenu;
	public GameObject gameMenu;
	
	public GameObject quitMenu;
	public GameObject gameMenu_skill01;
	public GameObject gameMenu_skill02;
	public GameObject gameMenu_skill03;
	public GameObject gameMenu_skill04;
	public Transform skillButton_01;
	public Transform skillButton_02;
	public Transform skillButton_03;
	public Transform skillButton_04;
	/// <summary>
	/// Next free slot (1 to 4) while DisplaySkillButton places buttons; after all four are placed
	/// it ends at 5.
	/// </summary>
	int skillButton_num;
	public GameObject pauseMenu;
	public GameObject reviveMenu;
	public GameObject overMenu;
	public GameObject promptMenu;
	public GameObject lackOfGoldMenu;
	public GameObject lackOfDrillMenu;
	
	public GameObject activeOver;
	public GameObject buyedOver;
	public GameObject upgradeOver;
	
	public GameObject setMenu;
	public GameObject listMenu;
	public GameObject countDown;
	
	public GameObject lackOfGoldForbuy;
	
	public GameObject GameWhite;
	public GameObject showRole;
	
	public GameObject GameActiveMenu;
	
	public GameObject gemMenu_qinglongdao;
	public GameObject gemMenu_qinggangjian;
	public GameObject gemMenu_longdanqiang;
	public GameObject gemMenu_baibaonang;
	public GameObject gemMenu_yuxi;
	public GameObject gemMenu_qingyu;
	public GameObject gemMenu_chituma;
	public GameObject gemMenu_bailongma;
	
	public GameObject luckyDrawMenu;
	public GameObject luckyDrawLabel;
	
	
	public GameObject guideMenu;
	public GameObject guideSkill;
	
	public UISprite button_music;
	public UISprite button_sound;
	
	
	#region GenenralMenu
	public NumberSprite task1Price;
	public NumberSprite task2Price;
	public NumberSprite task3Price;
	
	/// <summary>
	/// Gold prices checked by the purchase callbacks below; each callback deducts the same amount
	/// it compared against.
	/// </summary>
	int price_skillBook = 300;
	int price_box = 500;
	
	int price_score3 = 1500;
	int price_score5 = 3000;
	int price_shortFly = 400 ;
	int price_longFly = 500;
	
	/// <summary>
	/// Task purchase price is price_taskBase plus price_taskValue per stored task level, so level 3
	/// costs 1400 + 3 × 100 = 1700 gold.
	/// </summary>
	int price_taskBase = 1400;
	int price_taskValue = 100;
	#endregion
	
	#region SetMenu
	/// <summary>
	/// True only while the settings panel was opened from the pause menu, so closing it knows
	/// whether to bring the pause menu back.
	/// </summary>
	bool gameSet;
	#endregion
	
	public UISprite soldierBar;
	public UISkillBar skillBar01;
	public UISkillBar skillBar02;
	public UISprite skillIco;
	
	
	
	#region tempHolder

	MenuStates cofferUpMenu;
	
	/// <summary>
	/// Scratch values for the purchase and item-use callbacks; each callback reads the stored value
	/// again before changing it, so nothing carries over between calls.
	/// </summary>
	int temp_goldNum, temp_drillNum;
	int temp_skillBook;
	int temp_score3, temp_score5, temp_shortFly, temp_longFly;
	int temp_taskLevel, temp_skillLevel;
	#endregion
	
	/// <summary>
	/// UI instance.
	/// </summary>
	void Awake()
	{
		// Assigning here rather than in Start makes the singleton usable by other components'
		// Start methods.
		instance = this;
	}
	
	public static UIManager Instance
	{
		get
		{
			return instance;
		}
	}
	
	/// <summary>
	/// Init
	/// </summary>
	void Start()
	{
		// Both lookups assume exactly the tagged objects exist; a missing tag or component leaves
		// the cached reference null and later callbacks that use it fail.
		myGlobal = (GameObject.FindGameObjectWithTag("tag_GameManager")).GetComponent<Global>();
		
		heroLogic = (GameObject.FindGameObjectWithTag("figure")).GetComponent<HeroLogic>();
		
		
		#region Android

		// Asks the current Android activity for its Music boolean and writes that one answer to
		// both the music and sound settings, replacing whatever was stored on every launch.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
        
		using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))   
        {   
            if(activity.Call<bool>("Music"))
			{
				Global.data.DataWrite("music", true);
				Global.data.DataWrite("sound", true);
			}
			else
			{
				Global.data.DataWrite("music", false);
				Global.data.DataWrite("sound", false);
			}
        }

		#endregion
		
		// The button sprites double as toggle state: "music_off" and "sound_off" are shown while
		// the setting is on, "music_no" and "sound_no" while it is off; the toggle callbacks below
		// compare against these exact names.
		if(Global.data.DataReadBool("music", true))
		{
			button_music.spriteName = "music_off";
		}
		else
		{
			button_music.spriteName = "music_no";
		}
		
		if(Global.data.DataReadBool("sound", true))
		{
			button_sound.spriteName = "sound_off";
		}
		else
		{
			button_sound.spriteName = "sound_no";
		}
		
	}
	
	void OnApplicationFocus()
	{
		// Pauses automatically only during a game and only if the pause panel is not already up,
		// which avoids running the pause sequence twice.
		if (Global.Game)
		{
			if (!NGUITools.GetActive(pauseMenu))
			{
				GameMenu_pauseCallback();
			}
		}
	}
	
	#region Guide
	
	public void GuideUp()
	{
		// Each guide method stores its own direction code (1 up, 2 down, 3 left, 4 right) in
		// Global.direction and then shows the one shared guide panel.
		Global.direction = 1;
		NGUITools.SetActive(guideMenu, true);	
	}
	public void GuideDown()
	{
		Global.direction = 2;
		NGUITools.SetActive(guideMenu, true);
	}
	public void GuideLeft()
	{
		Global.direction = 3;
		NGUITools.SetActive(guideMenu, true);
	}
	public void GuideRight()
	{
		Global.direction = 4;
		NGUITools.SetActive(guideMenu, true);
	}
	public void GuideSkill()
	{
		NGUITools.SetActive(guideSkill, true);
	}
	#endregion
	
	
	public void Prompt()
	{
		DisplayTargetMenu(MenuStates.PromptMenu);
	}
	
	#region Skill
	public void Skill(int _duration)
	{
		NGUITools.SetActive(skillBar01.gameObject, true);
		// skillBar01 is reserved for the SuperMan skill; prop skills use skillBar02, so one of
		// each can run at the same time.
		skillBar01.Begin(_duration, 5, UISkillBar.enum_SkillKind.SuperMan);
	}
	public void Skill_prop(int icoTag, int _duration)
	{
		NGUITools.SetActive(skillBar02.gameObject, true);
		// icoTag 1 to 5 selects icon and skill kind; any other value still shows skillBar02 but
		// starts nothing on it.
		switch(icoTag)
		{
		case 1:
			skillIco.spriteName = "IcoBig";
			skillIco.MakePixelPerfect();
			skillBar02.Begin(_duration, 0, UISkillBar.enum_SkillKind.SuperBig);
			break;
		case 2:
			skillIco.spriteName = "IcoSmall";
			skillIco.MakePixelPerfect();
			skillBar02.Begin(_duration, 0, UISkillBar.enum_SkillKind.SuperSmall);
			break;
		case 3:
			skillIco.spriteName = "IcoSuction";
			skillIco.MakePixelPerfect();
			skillBar02.Begin(_duration, 0, UISkillBar.enum_SkillKind.SuperSuction);
			break;
		case 4:
			skillIco.spriteName = "IcoJump";
			skillIco.MakePixelPerfect();
			skillBar02.Begin(_duration, 0, UISkillBar.enum_SkillKind.SuperJump);
			break;
		case 5:
			skillIco.spriteName = "IcoFly";
			skillIco.MakePixelPerfect();
			skillBar02.Begin(_duration, 0, UISkillBar.enum_SkillKind.SuperFly);
			// The fly prop pauses a running SuperMan bar instead of cancelling it.
			if(NGUITools.GetActive(skillBar01.gameObject))
			{
				skillBar01.Pause();
			}
			break;
		}
	}
	public void SuperManBarOver()
	{
		skillBar01.SkillInterrupt();
	}
	public void HideSkillBar()
	{
		NGUITools.SetActive(skillBar01.gameObject, false);
		NGUITools.SetActive(skillBar02.gameObject, false);
	}
	#endregion
	
	
	public void Death()
	{
		DisplayTargetMenu(MenuStates.ReviveMenu);
		
		// Global.Revive stays false for two seconds, so the revive panel's background tap cannot
		// end the run right after death; DeathClick re-enables it.
		Global.update_wing=true;
		
		Global.Revive=false;
		// Invoke runs on scaled time, so this timer does not advance while Time.timeScale is 0.
		Invoke("DeathClick",2.0f);
	}
	
	void DeathClick()
	{
		Global.Revive=true;
	}
	
	public void GameOver()
	{
		// With boxes earned during the run, the lucky-draw panel comes first and
		// LuckyDrawMenu_returnCallback reaches GameOverMenu after the last box; with none, the
		// over menu shows at once.
		if(Global.data_gameBoxNum > 0)
		{
			HideTargetMenu(MenuStates.ReviveMenu);
			NGUITools.SetActive(luckyDrawMenu,true);
		}
		else
		{
			GameOverMenu();
		}
	}
	public void GameOverMenu()
	{
		// Clears the in-game and revive panels before showing the over panel, then raises the coin
		// and settlement flags and clears Global.Die.
		HideTargetMenu(MenuStates.GameMenu);
		HideTargetMenu(MenuStates.ReviveMenu);
		HideTargetMenu(MenuStates.GameMenu_topScore);
		DisplayTargetMenu(MenuStates.OverMenu);
		
		Global.update_gameCoin=true;
		Global.update_coin = true;
		
		Global.update_settlement = true;
		
		Global.Die = false;
		
		// Each task hook below fires only when the stored task level (default 1) matches and that
		// level's task flag (default false) is not yet set.
		if(Global.data.DataReadInt("taskLevel",1) == 1)
		{
			if(!Global.data.DataReadBool("task01",false))
			{
				myGlobal.mission.Task001_1();
			}
		}

		if(Global.data.DataReadInt("taskLevel",1) == 4)
		{
			if(!Global.data.DataReadBool("task01",false))
			{
				myGlobal.mission.Task004_1();
			}
		}

		if(Global.data.DataReadInt("taskLevel",1) == 9)
		{
			if(!Global.data.DataReadBool("task01",false))
			{
				myGlobal.mission.Task009_1();
			}
		}
		
	}
	
	public void UpdateSoldierBar()
	{
		if(Global.data.DataReadInt("taskLevel",1) == 3)
		{
			if(!Global.data.DataReadBool("task01",false))
			{
				myGlobal.mission.Task003_1();
			}
		}

		// Each call adds 0.04 to the bar, or 0.08 when Global.DoubleDoubleKill is true, so filling
		// takes roughly 25 calls normally or 13 doubled.
		if(Global.DoubleDoubleKill == true)
		{
			soldierBar.fillAmount += 0.08f;
		}
		else
		{
			soldierBar.fillAmount += 0.04f;
		}
		
		// On reaching 1 the bar resets to 0, dropping any overshoot, and the hero enters the gold
		// level; the task hooks run only on this fill, not on every increment.
		if (soldierBar.fillAmount >= 1)  
		{
			soldierBar.fillAmount = 0;
			heroLogic.JoinGoldLevel();
			if(Global.data.DataReadInt("taskLevel",1) == 2)
			{
				if(!Global.data.DataReadBool("task03",false))
				{
					myGlobal.mission.Task002_3();
				}
			}
			if(Global.data.DataReadInt("taskLevel",1) == 6)
			{
				if(!Global.data.DataReadBool("task01",false))
				{
					myGlobal.mission.Task006_1();
				}
			}
		}
		
	}
	
	public void SoldierBarOver()
	{
		soldierBar.fillAmount = 0;
	}
	public void DisplayShowRole()
	{
		NGUITools.SetActive(showRole, true);
	}
	
	void ShowRole_forkCallback()
	{
		NGUITools.SetActive(showRole, false);
	}
	
	#region MainMenu
	
	void Main_QuitCallback()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
        
		using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))   
        {   
            activity.Call("exitGame");
        }
	}
	void Main_guanYuCallback()
	{
		NGUITools.SetActive(aboutGUI, true);
	}
	
	void Main_helpCallback()
	{
		NGUITools.SetActive(helpGUI, true);
	}
		
	void Main_joinCallback()
	{
		NGUITools.SetActive(mainMenu,false);
		NGUITools.SetActive(generalMenu01,true);
	}
	
	public void DisplaySkillButton()
	{
		// Owned items take slots in a fixed order (shortFly, longFly, score3, score5), skipping
		// any with a stored count of 0; owning only longFly and score5 puts longFly in slot 1 and
		// score5 in slot 2.
		skillButton_num = 1;
		
		if(Global.data.DataReadInt("shortFly",0) > 0)
		{
			gameMenu_skill04.transform.position = SkillButtonPosition(skillButton_num).position;
			skillButton_num++;
			NGUITools.SetActive(gameMenu_skill04, true);
		}		


		if(Global.data.DataReadInt("longFly",0) > 0)
		{
			gameMenu_skill03.transform.position = SkillButtonPosition(skillButton_num).position;
			skillButton_num++;
			NGUITools.SetActive(gameMenu_skill03, true);
		}
		
		if(Global.data.DataReadInt("score3",0) > 0)
		{
			gameMenu_skill02.transform.position = SkillButtonPosition(skillButton_num).position;
			skillButton_num++;
			NGUITools.SetActive(gameMenu_skill02, true);
		}
		
		if(Global.data.DataReadInt("score5",0) > 0)
		{
			gameMenu_skill01.transform.position = SkillButtonPosition(skillButton_num).position;
			skillButton_num++;
			NGUITools.SetActive(gameMenu_skill01, true);
		}
		
		// Both button groups disappear after five seconds unless the player uses them first.
		Invoke("DestoryFlySkillButton",5.0f);
		Invoke("DestoryScoreSkillButton",5.0f);
	}
	
	Transform SkillButtonPosition(int tag)
	{
		switch(tag)
		{
		case 1:
			return skillButton_01;
		case 2:
			return skillButton_02;
		case 3:
			return skillButton_03;
		case 4:
			return skillButton_04;
		}
		// Tags outside 1 to 4 give null; DisplaySkillButton asks for at most four slots, so it
		// stays in range.
		return null;
	}
	
	
	public void DestoryFlySkillButton()
	{
		// When called early, for example by using the item, the pending five-second call is
		// cancelled so it does not run a second time.
		if(IsInvoking("DestoryFlySkillButton"))
		{
			CancelInvoke("DestoryFlySkillButton");
		}
		NGUITools.SetActive(gameMenu_skill03, false);
		NGUITools.SetActive(gameMenu_skill04, false);
	}
	
	public void DestoryScoreSkillButton()
	{
		if(IsInvoking("DestoryScoreSkillButton"))
		{
			CancelInvoke("DestoryScoreSkillButton");
		}
		
		// The score buttons are hidden through HideTargetMenu, which has cases for both of them.
		HideTargetMenu(MenuStates.GameMenu_skill01);
		HideTargetMenu(MenuStates.GameMenu_skill02);
	}
	
	#region MainMenu

	/// <summary>
	/// Hides the challenge and task menus.
	/// </summary>
	void destroyMenuformap()
	{
		NGUITools.SetActive(challengeMenu, false);
		NGUITools.SetActive(taskMenu, false);
	}
	
	void destroyMenufortask()
	{
		NGUITools.SetActive(gemMenu, false);
		NGUITools.SetActive(challengeMenu, false);
	}
	
	void destroyMenuforchallenge()
	{
		NGUITools.SetActive(gemMenu, false);
		NGUITools.SetActive(taskMenu, false);
	}
	
	/// <summary>
	/// Main-menu -> Task callback.
	/// </summary>
	void MainMenu_taskCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		DisplayTargetMenu(MenuStates.TaskMenu);
		
		Global.update_taskLevel = true;
		Global.update_taskFinish = true;
		Global.update_times = true;
		
		// The new panel is shown first and the other two are hidden a moment later by
		// destroyMenufortask; the task and challenge callbacks and the map callback follow the
		// same pattern.
		Invoke("destroyMenufortask",0.01f);
	}
	
	/// <summary>
	/// Main-menu -> Challenge callback.
	/// </summary>
	void MainMenu_challengeCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		DisplayTargetMenu(MenuStates.ChallengeMenu);
		
		Global.update_eveyDay = true;
		Global.update_everyDayFont = true;
		
		Invoke("destroyMenuforchallenge",0.01f);
	}
	/// <summary>
	/// Main-menu -> Store callback.
	/// </summary>
	void MainMenu_storeCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		Global.update_cofferCoin = true;
		Global.update_cofferWing = true;
	}
	
	/// <summary>
	/// Main-menu -> Set callback.
	/// </summary>
	void MainMenu_SetCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		//Show Set-menu
		DisplayTargetMenu(MenuStates.SetMenu);
		
		// Also closes the gem panel (which plays a second menu sound) and the task and challenge
		// panels, leaving only settings open.
		MapMenu_forkCallback();
		HideTargetMenu(MenuStates.TaskMenu);
		HideTargetMenu(MenuStates.ChallengeMenu);
	}
	

	/// <summary>
	/// Main-menu -> Map callback.
	/// </summary>
	void MainMenu_mapCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		NGUITools.SetActive(gemMenu, true);
		Global.update_gemNum = true;
		
		Invoke("destroyMenuformap", 0.01f);
	}
	
	
	#endregion
	
	#region JoinMenu

	/// <summary>
	/// Join-menu -> Start callback.
	/// </summary>
	public void JoinMenu_startCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		// Resets the soldier bar so progress from an earlier run does not carry into the new one.
		soldierBar.fillAmount = 0;
		
		heroLogic.myAction.CutRole();
		heroLogic.StartPrelude();
		
		NGUITools.SetActive(gameMenu, true);
		
		NGUITools.SetActive(listMenu, false);
		propMenu.GetComponent<PropMenu>().Hide();
	}

	/// <summary>
	/// Join-menu -> Return callback.
	/// </summary>
	void JoinMenu_ReturnCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		heroLogic.myAction.CutRole();
		NGUITools.SetActive(mainMenu, true);
		
		if(NGUITools.GetActive(propMenu))
		{
			NGUITools.SetActive(propMenu,false);
		}
		if(NGUITools.GetActive(generalMenu01))
		{
			NGUITools.SetActive(generalMenu01,false);
		}
	}

	
	#region ChildMenu
	
	/// <summary>
	/// Join-menu -> General callback. 
	/// </summary>
	void JoinMenu_generalCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		// Opens the general panel only if it is closed, then closes the prop panel and refreshes
		// coins and wings a moment later.
		if(NGUITools.GetActive(generalMenu01)==false)
		{
			NGUITools.SetActive(generalMenu01,true);
			Invoke("JoinMenu_hidePropMenu", 0.01f); 
			
		}
	}
	
	void JoinMenu_hidePropMenu()
	{
		NGUITools.SetActive(propMenu,false);
		
		Global.update_coin = true;
		Global.update_wing = true;
	}

	/// <summary>
	/// Join-menu -> Prop callback.
	/// </summary>
	void JoinMenu_propCallback()
	{
		
		// Opens the prop panel and raises the prop-table flag only if the panel is currently
		// closed.
		if(NGUITools.GetActive(propMenu)==false)
		{
			NGUITools.SetActive(propMenu,true);
			
			Global.update_propTable = true;
		}
	}
	
	void JoinMenu_hideGeneralMenu()
	{
		NGUITools.SetActive(generalMenu01,false);
		
		Global.update_coin = true;
		Global.update_wing = true;
		heroLogic.myAction.CutRole();
	}

	#endregion
	
	
	#endregion
	
	#region Task
	
	/// <summary>
	/// Task -> Fork callback.
	/// </summary>
	void Task_forkCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		HideTargetMenu(MenuStates.TaskMenu);
	}
	
	
	#endregion
	
	#region Challenge
	
	/// <summary>
	/// Challenge -> Fork callback.
	/// </summary>
	void ChallengeMenu_forkCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		NGUITools.SetActive(challengeMenu,false);
	}

	
	
	#endregion
	
	#region Store
	
	
	void StoreMenu_returnCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		// When the store was reached from the revive flow, the flag is cleared and the revive
		// panel is shown again so the player can still revive.
		if(Global.update_revivePause==true)
		{
			Global.update_revivePause = false;

			NGUITools.SetActive(reviveMenu, true);
		}
		
		Global.update_coin = true;
		Global.update_wing = true;
	}
	#endregion
	
	
	#region PropMenu
	
	public void SkillBuyOver()
	{
		NGUITools.SetActive(buyedOver, true);
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
		
		// Adds 10 to the stored skillBook count each call; the purchase itself goes through
		// NewBehaviourScript from PropMenu_skillBuyCallback.
		temp_skillBook = Global.data.DataReadInt("skillBook",0);
		
		temp_skillBook += 10;
		
		Global.data.DataWrite("skillBook",temp_skillBook);
		
		Global.update_propNum = true;
	}
	void PropMenu_skillBuyCallback()
	{
		NewBehaviourScript.Instance.buySkillBook();
	}

	void PropMenu_boxBuyCallback()
	{
		temp_goldNum = Global.data.DataReadInt("gold",0);
	
		// With 800 gold the box costs 500, leaving 300 stored before the lucky-draw panel opens;
		// without enough gold only the lack-of-gold popup appears and nothing is written.
		if(temp_goldNum > price_box)
		{
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
			
			temp_goldNum -= price_box;
			
			Global.data.DataWrite("gold",temp_goldNum);
			
			Global.update_coin = true;
			
			NGUITools.SetActive(luckyDrawMenu,true);
		}
		else
		{
			NGUITools.SetActive(lackOfGoldForbuy, true);
		}		
		
	}	
	
	void PropMenu_score3BuyCallback()
	{
		temp_goldNum = Global.data.DataReadInt("gold",0);
	
		// A successful buy writes the reduced gold first, then adds one to the score3 count;
		// score5 and shortFly below follow the same steps with their own price and key.
		if(temp_goldNum > price_score3)
		{
			NGUITools.SetActive(buyedOver, true);
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
			
			temp_goldNum -= price_score3;
			
			Global.data.DataWrite("gold",temp_goldNum);
			
			temp_score3 = Global.data.DataReadInt("score3",0);
			
			temp_score3 ++;
			
			Global.data.DataWrite("score3",temp_score3);
			
			Global.update_propNum = true;
			Global.update_coin = true;
		}
		else
		{
			NGUITools.SetActive(lackOfGoldForbuy, true);
		}		
		
	}
	
	void PropMenu_score5BuyCallback()
	{
		temp_goldNum = Global.data.DataReadInt("gold",0);
		
		if(temp_goldNum > price_score5)
		{
			NGUITools.SetActive(buyedOver, true);
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
			
			temp_goldNum -= price_score5;
			
			Global.data.DataWrite("gold",temp_goldNum);
			
			temp_score5 = Global.data.DataReadInt("score5",0);
			
			temp_score5 ++;
			
			Global.data.DataWrite("score5",temp_score5);
			
			Global.update_propNum = true;
			Global.update_coin = true;
		}
		else
		{
			NGUITools.SetActive(lackOfGoldForbuy, true);
		}		
		
	}
	
	void PropMenu_shortFlyBuyCallback()
	{
		temp_goldNum = Global.data.DataReadInt("gold",0);
		
		if(temp_goldNum > price_shortFly)
		{
			NGUITools.SetActive(buyedOver, true);
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
			
			temp_goldNum -= price_shortFly;
			
			Global.data.DataWrite("gold",temp_goldNum);
			
			temp_shortFly = Global.data.DataReadInt("shortFly",0);
			
			temp_shortFly ++;
			
			Global.data.DataWrite("shortFly",temp_shortFly);
			
			Global.update_propNum = true;
			Global.update_coin = true;
		}
		else
		{
			NGUITools.SetActive(lackOfGoldForbuy, true);
		}		
		
	}
	
	public void BuyChiBangOver()
	{
		NGUITools.SetActive(buyedOver, true);
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
		
		// Adds 5 to the stored longFly count; the purchase itself goes through NewBehaviourScript
		// from PropMenu_longFlyBuyCallback.
		temp_longFly = Global.data.DataReadInt("longFly",0);
		
		temp_longFly += 5;
		
		Global.data.DataWrite("longFly",temp_longFly);
		
		Global.update_propNum = true;
	}
	
	void PropMenu_longFlyBuyCallback()
	{
		NewBehaviourScript.Instance.buyChiBang();
	}

	void PropMenu_finishTask1BuyCallback()
	{
		temp_goldNum = Global.data.DataReadInt("gold",0);
		
		temp_taskLevel = Global.data.DataReadInt("taskLevel",1);
		
		// The price grows with the task level; at level 3 the check is against 1700, so 2000 gold
		// leaves 300 after buying.
		if(temp_goldNum > price_taskBase+(temp_taskLevel*price_taskValue))
		{
			NGUITools.SetActive(buyedOver, true);
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
			
			temp_goldNum -= price_taskBase+(temp_taskLevel*price_taskValue);
			
			Global.data.DataWrite("gold",temp_goldNum);
			
			// Marks only the first task of the current level as done; the task 2 and task 3
			// variants write task02 and task03 and pass 2 and 3 to TaskLevelUpdate.
			Global.data.DataWrite("task01",true);	
			
			Global.update_TaskTable = true;
			Global.update_taskLevel = true;
			Global.update_coin = true;
			
			// TaskLevelUpdate runs before the price refresh, so the displayed prices reflect any
			// level change it makes.
			myGlobal.mission.TaskLevelUpdate(1);
			
			PropMenu_taskPriceUpdate();
		}
		else
		{
			NGUITools.SetActive(lackOfGoldForbuy, true);
		}		
		
	}
	
	void PropMenu_finishTask2BuyCallback()
	{
		temp_goldNum = Global.data.DataReadInt("gold",0);
		
		temp_taskLevel = Global.data.DataReadInt("taskLevel",1);
		
		if(temp_goldNum > price_taskBase+(temp_taskLevel*price_taskValue))
		{
			NGUITools.SetActive(buyedOver, true);
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
			
			temp_goldNum -= price_taskBase+(temp_taskLevel*price_taskValue);
			
			Global.data.DataWrite("gold",temp_goldNum);
			
			Global.data.DataWrite("task02",true);	
			
			Global.update_TaskTable = true;
			Global.update_coin = true;
			Global.update_taskLevel = true;
			myGlobal.mission.TaskLevelUpdate(2);
			
			PropMenu_taskPriceUpdate();
		}
		else
		{
			NGUITools.SetActive(lackOfGoldForbuy, true);
		}		
		
	}
	
	void PropMenu_finishTask3BuyCallback()
	{
		temp_goldNum = Global.data.DataReadInt("gold",0);
		
		temp_taskLevel = Global.data.DataReadInt("taskLevel",1);
		
		if(temp_goldNum > price_taskBase+(temp_taskLevel*price_taskValue))
		{
			NGUITools.SetActive(buyedOver, true);
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
			
			temp_goldNum -= price_taskBase+(temp_taskLevel*price_taskValue);
			
			Global.data.DataWrite("gold",temp_goldNum);
			
			Global.data.DataWrite("task03",true);	
			
			Global.update_TaskTable = true;
			Global.update_taskLevel = true;
			Global.update_coin = true;
			
			myGlobal.mission.TaskLevelUpdate(3);
			
			PropMenu_taskPriceUpdate();
		}
		else
		{
			NGUITools.SetActive(lackOfGoldForbuy, true);
		}		
		
	}
	
	void PropMenu_taskPriceUpdate()
	{
		temp_taskLevel = Global.data.DataReadInt("taskLevel",1);
		// All three task prices share one formula, so the three labels always show the same
		// number.
		task1Price.Refresh(price_taskBase+(temp_taskLevel*price_taskValue));
		task2Price.Refresh(price_taskBase+(temp_taskLevel*price_taskValue));
		task3Price.Refresh(price_taskBase+(temp_taskLevel*price_taskValue));
	}
	
	void LuckyDrawMenu_openBoxCallback()
	{	
		boxMenu.Open();
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenBox);
		
		NGUITools.SetActive(luckyDrawLabel,true);
		
		// Return taps are ignored for two seconds after a box opens, via ClickSkipActive.
		Global._clickSkip = false;
		
		Invoke("ClickSkipActive",2.0f);
	}
	
	void ClickSkipActive()
	{
		Global._clickSkip = true;
	}
	
	void LuckyDrawMenu_returnCallback()
	{
		
		// Closing a box with more than one left decrements the count and reopens the panel; with
		// exactly one left it goes to the over menu; with 0 the panel just closes.
		if(Global._clickSkip)
		{
			audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
			
			NGUITools.SetActive(luckyDrawMenu,false);
			NGUITools.SetActive(luckyDrawLabel,false);
			
			// With 3 boxes, the first two returns take the count to 2 then 1 and reopen the panel,
			// and the third opens the over menu, so the player opens three boxes and the count
			// stays at 1.
			if(Global.data_gameBoxNum > 1)
			{
				Global.data_gameBoxNum--;
				
				NGUITools.SetActive(luckyDrawMenu,true);
			}
			else if(Global.data_gameBoxNum == 1)
			{
				GameOverMenu();
			}
		}
			
	} 
	
	
	#endregion
	
	#region MapMenu
	
	void MapMenu_forkCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		NGUITools.SetActive(gemMenu, false);
	}
	
	#region GemClick
	void GemMenu_qinglongdaoCallback()
	{
		NGUITools.SetActive(gemMenu_qinglongdao, true);
	}
	void GemMenu_qinggangjianCallback()
	{
		NGUITools.SetActive(gemMenu_qinggangjian, true);
	}
	void GemMenu_longdanqiangCallback()
	{
		NGUITools.SetActive(gemMenu_longdanqiang, true);
	}
	void GemMenu_qingyuCallback()
	{
		NGUITools.SetActive(gemMenu_qingyu, true);
	}
	void GemMenu_yuxiCallback()
	{
		NGUITools.SetActive(gemMenu_yuxi, true);
	}
	void GemMenu_baibaonangCallback()
	{
		NGUITools.SetActive(gemMenu_baibaonang, true);
	}
	void GemMenu_chutumaCallback()
	{
		NGUITools.SetActive(gemMenu_chituma, true);
	}
	void GemMenu_bailongmaCallback()
	{
		NGUITools.SetActive(gemMenu_bailongma, true);
	}
	
	void Qinglongdao_forkCallback()
	{
		NGUITools.SetActive(gemMenu_qinglongdao, false);
	}
	void Qinggangjian_forkCallback()
	{
		NGUITools.SetActive(gemMenu_qinggangjian, false);
	}
	void Longdanqiang_forkCallback()
	{
		NGUITools.SetActive(gemMenu_longdanqiang, false);
	}
	void Baibaonang_forkCallback()
	{
		NGUITools.SetActive(gemMenu_baibaonang, false);
	}
	void Yuxi_forkCallback()
	{
		NGUITools.SetActive(gemMenu_yuxi, false);
	}
	void Qingyu_forkCallback()
	{
		NGUITools.SetActive(gemMenu_qingyu, false);
	}
	void Chituma_forkCallback()
	{
		NGUITools.SetActive(gemMenu_chituma, false);
	}
	void Bailongju_forkCallback()
	{
		NGUITools.SetActive(gemMenu_bailongma, false);
	}
	
	#endregion
	
	#endregion
	
	#region GameMenu

	void GameMenu_pauseCallback()
	{
		// Global.ControlIsAvtive works as the pause guard: it is cleared here, so a second pause
		// request before play resumes returns immediately.
		if(!Global.ControlIsAvtive) return;
		
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		audioAction.StopActionAudio();
		Global.ControlIsAvtive = false;
		
		//Show Pause-menu
		DisplayTargetMenu(MenuStates.PauseMenu);
		//Hide Game-menu
		HideTargetMenu(MenuStates.GameMenu);
		
		heroLogic.Pause();
		
		Global.update_everyDayFont = true;
		
		Global.update_taskLevel = true;
		Global.update_taskFinish = true;
		Global.update_times = true;
		
		// Time is frozen 0.05 s of game time later rather than at once; any Invoke timer still
		// pending after that stops until timeScale is raised again.
		Invoke("TimeScale",0.05f);
	}
	
	void TimeScale()
	{
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Game-Menu -> LongFly callback
	/// </summary>
	void GameMenu_longFlyCallback()
	{
		// Using the long-fly item can complete task 3 of level 3 or task 2 of level 5.
		if(Global.data.DataReadInt("taskLevel",1) == 3)
		{
			if(!Global.data.DataReadBool("task03",false))
			{
				myGlobal.mission.Task003_3();
			}

		}

		if(Global.data.DataReadInt("taskLevel",1) == 5)
		{
			if(!Global.data.DataReadBool("task02",false))
			{
				myGlobal.mission.Task005_2();
			}
		}
		
		DestoryFlySkillButton();
		heroLogic.PropFly();
		
		// Spends one long-fly charge from the stored count after starting the flight.
		temp_longFly = Global.data.DataReadInt("longFly",0);
		
		temp_longFly--;
				
		Global.data.DataWrite("longFly",temp_longFly);
	}
	
	/// <summary>
	/// Game-Menu -> Score5 callback;
	/// </summary>
	void GameMenu_score5Callback()
	{
		if(Global.data.DataReadInt("taskLevel",1) == 6)
		{
			if(!Global.data.DataReadBool("task03",false))
			{
				myGlobal.mission.Task006_3();
			}
		}
		
		DestoryScoreSkillButton();
		// Sets the extra score-times value to 5 and raises the times flag for the display.
		Global.addTimes = 5;
		Global.update_times = true;
		
		temp_score5 = Global.data.DataReadInt("score5",0);
				
		temp_score5--;
				
		Global.data.DataWrite("score5",temp_score5);
	}
	
	void AddTimesOver()
	{
		Global.addTimes = 0;
		Global.update_times = true;
	}
	
	public void GameMenu_white()
	{
		NGUITools.SetActive(GameWhite, true);
	}
	
	#region PauseMenu
	/// <summary>
	/// Pause_continue callback.
	/// </summary>
	void PauseMenu_contiueCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		//Hide Pause-menu
		HideTargetMenu(MenuStates.PauseMenu);
		//Show Game-menu
		DisplayTargetMenu(MenuStates.GameMenu);
		// Resuming shows the game panel together with the countdown panel and hands control back
		// through heroLogic.Continue.
		DisplayTargetMenu(MenuStates.CountDownMenu);
		
		heroLogic.Continue();
		
	}
	
	/// <summary>
	/// Pause_main callback.
	/// </summary>
	public void PauseMenu_mainCallback()
	{
		NGUITools.SetActive(backGUI, true);
	}
	
	/// <summary>
	/// Pause_setting callback.
	/// </summary>
	void PauseMenu_setCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		//Hide Pause-menu
		HideTargetMenu(MenuStates.PauseMenu);
		
		//Show Set-menu
		DisplayTargetMenu(MenuStates.SetMenu);
		
		// Marks that settings came from the pause menu so SetMenu_forkCallback returns there.
		gameSet = true;
	}
	
	public void PauseMenu_BackMenu_MainCAllback()
	{
		NGUITools.SetActive(backGUI, false);
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		// Restores normal time first, because the pause froze it and Invoke timers and movement
		// would otherwise stay stopped on the main menu.
		Time.timeScale = 1;
		
		Global.Game = false;
		
		HideTargetMenu(MenuStates.PauseMenu);
		
		HideTargetMenu(MenuStates.GameMenu);
		HideTargetMenu(MenuStates.GameMenu_topScore);
		
		DisplayTargetMenu(MenuStates.MainMenu);
		
		heroLogic.Home();
	}
	
	#endregion
	
	#region ReviveMenu
	void ReviveMenu_backgroundCallback()
	{
		// Acts only after DeathClick has re-enabled Revive, and clears it straight away so a
		// second tap cannot call GameOver again.
		if(Global.Revive==true)
		{
		
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		Global.Revive = false;
		
		GameOver();
		}
	}
	
	public void ReviveMenu_reviveOver()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		// Doubles the stored value on every revive, so 1 becomes 2 and then 4.
		Global.data_ReviveWind+=Global.data_ReviveWind;
		
		HideTargetMenu(MenuStates.ReviveMenu);
		
		Global.Die=false;
		// Cancels a pending DeathClick so it cannot set Global.Revive after the hero has already
		// been revived.
		CancelInvoke("DeathClick");
		
		heroLogic.Revive();
		
		if(Global.data.DataReadInt("taskLevel",1) == 7)
		{
			if(!Global.data.DataReadBool("task02",false))
			{
				myGlobal.mission.Task007_2();
			}
		}
	}
	
	void ReviveMenu_reviveCallback()
	{
		NewBehaviourScript.Instance.buyRevive();
	}
	#endregion
	#region OverMenu
	
	void OverMenu_continueCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		Global.Game = false;
		// The over panel is hidden a moment after the main menu is shown.
		Invoke("HideOverMenu", 0.01f);
		
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		NGUITools.SetActive(mainMenu, true);
		Global.update_propTable = true;
		heroLogic.InitPrelude();
	}
	
	void HideOverMenu()
	{
		HideTargetMenu(MenuStates.OverMenu);
	}
	
	#endregion
	
	#region ListMenu

	public void ListMenu_reStartCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		// Same return path as the over menu, but it hides the list panel instead and leaves
		// Global.Game unchanged.
		Invoke("HideListMenu",0.01f);
		
		NGUITools.SetActive(mainMenu,true);
		Global.update_propTable = true;
		heroLogic.InitPrelude();
	}
	
	void HideListMenu()
	{
		HideTargetMenu(MenuStates.ListMenu);
	}
	#endregion
	#endregion
	
	#region LackOfGoldMenu
	
	void LackOfGoldMenu_yesCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		HideTargetMenu(MenuStates.LackOfGoldMenu);
		
		Global.update_cofferCoin = true;
		Global.update_cofferWing = true;
	}
	
	void LackOfGoldMenu_noCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		HideTargetMenu(MenuStates.LackOfGoldMenu);
	}
	
	#endregion
	
	#region LackOfGoldForBuy

	void LackOfGoldForBuy_yesCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		NGUITools.SetActive(lackOfGoldForbuy, false);
		// Also closes the lack-of-drill popup, so this handler serves both popups when heading to
		// the coffer.
		NGUITools.SetActive(lackOfDrillMenu, false);
		
		Global.update_cofferCoin = true;
		Global.update_cofferWing = true;
	}
	
	void LackOfGoldForBuy_noCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		NGUITools.SetActive(lackOfGoldForbuy, false);
	}
	
	void LackOfDrill_noCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		NGUITools.SetActive(lackOfDrillMenu, false);
		
		// As in StoreMenu_returnCallback, declining reopens the revive panel when the revive flow
		// had paused for this popup.
		if(Global.update_revivePause == true)
		{
			
			Global.update_revivePause = false;
			
			NGUITools.SetActive(reviveMenu, true);
		}
	}
	
	#endregion
	
	#region SetMenu
	
	/// <summary>
	/// Set_fork callback.
	/// </summary>
	void SetMenu_forkCallback()
	{
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_MenuCut);
		
		HideTargetMenu(MenuStates.SetMenu);
		
		// Settings opened from the main menu leave gameSet false and just close; opened from pause
		// they bring the pause panel back.
		if(gameSet)
		{
			gameSet = false;
			DisplayTargetMenu(MenuStates.PauseMenu);
		}
	}
	
	void SetMenu_musicCallback()
	{
		// The sprite name is the toggle state; a name other than the two expected ones makes the
		// tap do nothing.
		if(button_music.spriteName == "music_off")
		{
			button_music.spriteName = "music_no";
			
			Global.data.DataWrite("music",false);
			
			audioBg.StopBackgroundMusic();
		}
		else if(button_music.spriteName == "music_no")
		{
			button_music.spriteName = "music_off";
			
			Global.data.DataWrite("music",true);
			
			audioBg.PlayBackgroundMusic();
		}
	}
	
	void SetMenu_soundCallback()
	{
		// Only the stored sound setting and the sprite change here; no audio is started or
		// stopped.
		if(button_sound.spriteName == "sound_off")
		{
			button_sound.spriteName = "sound_no";
			
			Global.data.DataWrite("sound",false);
		}
		else if(button_sound.spriteName == "sound_no")
		{
			button_sound.spriteName = "sound_off";
			
			Global.data.DataWrite("sound",true);
		}
	}	
	
	#endregion
	
	
	#endregion
	
	#region State Manager
	/// <summary>
	/// Hides all menu.
	/// </summary>
	void HideAllMenu()
	{
	
	}
	
	/// <summary>
	/// Hides the target menu.
	/// </summary>
	/// <param name="menu">MenuStates.</param>
	void HideTargetMenu(MenuStates menu)
	{
		// Only the listed states have a case; any other value, such as GameMenu_topScore, is
		// ignored.
		switch(menu)
		{
		case MenuStates.MainMenu:
			NGUITools.SetActive(mainMenu,false);
			break;
		case MenuStates.TaskMenu:
			NGUITools.SetActive(taskMenu,false);
			break;
		case MenuStates.ChallengeMenu:
			NGUITools.SetActive(challengeMenu,false);
			break;
		case MenuStates.PropMenu:
			NGUITools.SetActive(propMenu,false);
			break;
		case MenuStates.GemMenu:
			NGUITools.SetActive(gemMenu, false);
			break;
		case MenuStates.GameMenu:
			NGUITools.SetActive(gameMenu, false);
			break;
		case MenuStates.PauseMenu:
			NGUITools.SetActive(pauseMenu, false);
			break;
		case MenuStates.ReviveMenu:
			NGUITools.SetActive(reviveMenu, false);
			break;
		case MenuStates.OverMenu:
			NGUITools.SetActive(overMenu, false);
			break;
		case MenuStates.LackOfGoldMenu:
			NGUITools.SetActive(lackOfGoldMenu, false);
			break;
		case MenuStates.SetMenu:
			NGUITools.SetActive(setMenu, false);
			break;
		case MenuStates.ListMenu:
			NGUITools.SetActive(listMenu, false);
			break;
		case MenuStates.CountDownMenu:
			NGUITools.SetActive(countDown, false);
			break;
		case MenuStates.GameMenu_skill01:
			NGUITools.SetActive(gameMenu_skill01, false);
			break;
		case MenuStates.GameMenu_skill02:
			NGUITools.SetActive(gameMenu_skill02, false);
			break;
		}
	}
	
	/// <summary>
	/// Displays the target menu.
	/// </summary>
	/// <param name="menu">MenuStates.</param>
	void DisplayTargetMenu(MenuStates menu)
	{
		switch(menu)
		{
		case MenuStates.MainMenu:
			NGUITools.SetActive(mainMenu,true);
			break;
		case MenuStates.TaskMenu:
			NGUITools.SetActive(taskMenu,true);
			break;
		case MenuStates.ChallengeMenu:
			NGUITools.SetActive(challengeMenu,true);
			break;
		case MenuStates.PropMenu:
			NGUITools.SetActive(propMenu,true);
			// Showing the prop panel through this method also refreshes the three task prices.
			PropMenu_taskPriceUpdate();
			break;
		case MenuStates.GemMenu:
			NGUITools.SetActive(gemMenu, true);
			break;
		case MenuStates.GameMenu:
			NGUITools.SetActive(gameMenu, true);
			break;
		case MenuStates.PauseMenu:
			NGUITools.SetActive(pauseMenu, true);
			break;
		case MenuStates.ReviveMenu:
			NGUITools.SetActive(reviveMenu, true);
			break;
		case MenuStates.OverMenu:
			NGUITools.SetActive(overMenu, true);
			break;
		case MenuStates.PromptMenu:
			NGUITools.SetActive(promptMenu, true);
			break;
		case MenuStates.LackOfGoldMenu:
			NGUITools.SetActive(lackOfGoldMenu, true);
			break;
		case MenuStates.SetMenu:
			NGUITools.SetActive(setMenu, true);
			break;
		case MenuStates.ListMenu:
			NGUITools.SetActive(listMenu, true);
			break;
		case MenuStates.CountDownMenu:
			NGUITools.SetActive(countDown, true);
			break;
		case MenuStates.GameMenu_skill01:
			NGUITools.SetActive(gameMenu_skill01, true);
			break;
		case MenuStates.GameMenu_skill02:
			NGUITools.SetActive(gameMenu_skill02, true);
			break;
		}
	}
	#endregion
}
