/*
 * Drives one timed skill's countdown bar. Begin fills it and sets a drain rate, and Update drains
 * it while unpaused. When the bar empties, Update tells HeroLogic to end the matching skill,
 * blinks the skill box every 0.2 s and, after cdTime, hides the panel.
 */
using UnityEngine;

public class UISkillBar : MonoBehaviour {
	
	public enum enum_SkillKind
	{
		SuperMan,		//无敌戒指
		SuperJump,		//多级跳
		SuperSuction,	//吸金
		SuperBig,		//持续大
		SuperSmall,		//持续变小
		SuperFly,		//飞行超人（耀眼）
	}
	
	public UISprite skillBar;
	public Transform skillbg;
	public Transform skillBox;
	
	/// <summary>
	/// Set true when a cooldown starts, so the first Flicker hides the box; Flicker then toggles
	/// it.
	/// </summary>
	private bool cd;
	
	private bool isActive;  //进度条活动是否进行
	private float timeVal;  //进度条改变量
	private float duration; //影响时间
	private float cdTime;	//冷却时间(单位s)
	
	private enum_SkillKind kind;
	
	private HeroLogic heroLogic;
	
	void Awake(){
		heroLogic = GameObject.FindGameObjectWithTag("figure").GetComponent<HeroLogic>();
	}


	void OnDisable(){
		Global.SkillIsActive = true;
	}
	
	public void Begin(float _duration, float _cd, enum_SkillKind _kind){
		// Drops a running cooldown's pending SkillOver and Flicker when a skill restarts.
		CancelInvoke();
		kind = _kind;
		cd = false;
		Global.update_propNum = true;
		duration = _duration;
		cdTime = _cd;
		skillBar.fillAmount = 1.0f;
		// Share of the bar drained per second: duration 5 gives 0.2, so the bar empties after 5
		// unpaused seconds.
		timeVal = 1.0f/duration;
		isActive = true;
	}
	
	public void Pause(){
		isActive = false;
	}
	
	public void Continue(){
		isActive = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive && Global.Pause == false){
			skillBar.fillAmount -= timeVal*Time.deltaTime;	
			if(skillBar.fillAmount <= 0){
				isActive = false;
				cd = true;
				Invoke("SkillOver",cdTime);
				skillbg.gameObject.SetActiveRecursively(false);
				InvokeRepeating("Flicker",0.2f,0.2f);
				
				switch(kind){
				case enum_SkillKind.SuperBig:
					heroLogic.SuperBigOver();
					break;
				case enum_SkillKind.SuperFly:
					heroLogic.SuperFlyOver();
					break;
				case enum_SkillKind.SuperJump:
					heroLogic.SuperJumpOver();
					break;
				case enum_SkillKind.SuperMan:
					heroLogic.SuperManOver();
					break;
				case enum_SkillKind.SuperSmall:
					heroLogic.SuperSmallOver();
					break;
				case enum_SkillKind.SuperSuction:
					heroLogic.SuperCoinOver();
					break;
				}
			}
		}
	}
	
	private void Flicker(){
		if(cd){
			skillBox.gameObject.SetActiveRecursively(false);
			cd = false;
		}
		else{
			cd = true;
			skillBox.gameObject.SetActiveRecursively(true);
		}
	}
	
	public void SkillInterrupt(){
		// The next active Update then ends the skill as if its time ran out.
		skillBar.fillAmount = 0.0f;
	}
	
	private void SkillOver(){
		// A bar refilled by Begin during the cooldown keeps the panel open.
		if(skillBar.fillAmount > 0f){
			return;
		}
		CancelInvoke();
		Global.SkillIsActive = true;
		this.gameObject.SetActiveRecursively(false);
	}
}
