/*
 * Drives the daily challenge panel: enabling it shows a loading view and posts a signed request,
 * and the reply supplies six reward records plus a server timestamp. The timestamp is compared
 * with the last date saved in Global.data to advance, keep or reset the streak day.
 * UpdateChallengeData saves any change and rerolls the fortune font that UIChallengeFont draws.
 * The same reply then fills the icons, numbers, backgrounds and ticks before the list replaces the
 * loader, and Update runs a countdown from the server time without reading the device clock.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using LitJson;

using System;
using System.Security.Cryptography; 
using System.Text; 

public class UIChallenge : MonoBehaviour {
	public GameObject challengeList;
	public GameObject challengNo;
	public GameObject loadingMenu;
	public UISprite[] dayBgs;
	public UISprite[] ticks;
	public UISprite day01Reward;//每日任务 1~6 的奖励icon
	public UISprite day02Reward;
	public UISprite day03Reward;
	public UISprite day04Reward;
	public UISprite day05Reward;
	public UISprite day06Reward;
	public UISprite RewardIco;//每日奖励icon-展示的那个
	public NumberSprite day01Num;
	public NumberSprite day02Num;
	public NumberSprite day03Num;
	public NumberSprite day04Num;
	public NumberSprite day05Num;
	public NumberSprite day06Num;
	public UISprite OverFont;//已完成提示
	public NumberSprite hour;
	public NumberSprite minute;
	public NumberSprite second;
	
	/// <summary>
	/// Server time, set from the reply and then moved forward one second per tick by Update; before
	/// a reply it holds the default DateTime.
	/// </summary>
	private System.DateTime time;
	private float tempTime;
	/// <summary>
	/// Current streak day, 1 to 6; it picks the featured reward and how many slots are lit.
	/// </summary>
	private int tempFewDay;
	private int tempLastYear;
	private int tempLastMonth;
	private int tempLastDay;
	/// <summary>
	/// Read from the "today" key; it alone decides whether the streak may advance and whether the
	/// current day gets its tick and finished mark.
	/// </summary>
	private bool tempTodayChallenge;
	private int tempRan;//随机数,控制 每日挑战的字体
	
	private string urlServer = "http://203.0.113.10/app/index.php/serviceconf/getModelConf/";
	private string idApplication = "YOUR_APPLICATION_ID";
	private string moduleNameDailyLogIn = "/DailyChallenge";
	private string url = string.Empty;
	/// <summary>
	/// Time left until the next day; HttpConnection declares a local of the same name, so only
	/// Update writes this one.
	/// </summary>
	System.TimeSpan ts = new System.TimeSpan();
	
	// Use this for initialization
	void Start () {	
		
	}
	
	void OnEnable(){
		StartCoroutine("HttpConnection");
		loadingMenu.SetActiveRecursively(true);
	}
	
	void OnDisable(){
		challengeList.SetActiveRecursively(false);
		NGUITools.SetActive(challengNo,false);
		loadingMenu.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () {
		tempTime += Time.deltaTime;
		if(tempTime >= 1){
			tempTime = 0;
			time = time.AddSeconds(1);
			// Example: with time at 10:00:00, next midnight minus 18:00:00 shows 6:00:00, and at
			// 18:00:00 the shifted 02:00:00 shows 22:00:00; the eight-hour shift applies only to
			// this countdown, not to the stored time.
			ts = time.AddHours(8).Date.AddDays(1) - time.AddHours(8);
			hour.Refresh(ts.Hours);
			minute.Refresh(ts.Minutes);
			second.Refresh(ts.Seconds);
		}
		
	}	
	
	IEnumerator HttpConnection() {
		
		WWWForm form = new WWWForm();
		url = urlServer + idApplication + moduleNameDailyLogIn;
		// The sign is the MD5 hex of the full URL plus a fixed suffix, so changing any URL part
		// changes it.
		form.AddField("sign", Md5Sum(url + "YOUR_SIGN_SECRET"));
		
		WWW www = new WWW(url, form);
		yield return www;
		
		// On failure the reward icon and finished mark get the "null" sprite name and the no-data
		// panel replaces the loader; stored streak data is untouched.
		if (www.error != null) {
			RewardIco.spriteName = "null";
			OverFont.spriteName = "null";
			Debug.Log(www.error);
			challengNo.SetActiveRecursively(true);
			loadingMenu.SetActiveRecursively(false);
		}		
		else {
			
			//解析 json	
			JsonData jd = JsonMapper.ToObject(www.text);
			JsonData day01Data = new JsonData();
			JsonData day02Data = new JsonData();
			JsonData day03Data = new JsonData();
			JsonData day04Data = new JsonData();
			JsonData day05Data = new JsonData();
			JsonData day06Data = new JsonData();
			// Records are matched by their level field, not their position; a level outside 1 to 6
			// is ignored and a repeated level keeps the last record.
			for (int i = 0; i < jd["data"].Count; ++i)
			{
				switch(int.Parse(jd["data"][i]["level"].ToString()))
				{
				case 1:	
					day01Data = jd["data"][i];
					break;
				case 2:	
					day02Data = jd["data"][i];
					break;
				case 3:	
					day03Data = jd["data"][i];
					break;
				case 4:	
					day04Data = jd["data"][i];
					break;
				case 5:	
					day05Data = jd["data"][i];
					
					break;
				case 6:	
					day06Data = jd["data"][i];
					
					break;
				}
				
			}
			
			time = GetDate(long.Parse(jd["timestamp"].ToString()));
			
			tempTodayChallenge = Global.data.DataReadBool("today",false);
			// "challengeDay" and "challengeday" are separate keys that differ only in case. With
			// the defaults of 1 the saved date is in year 1, so a first run resets the streak to
			// day 1.
			tempFewDay = Global.data.DataReadInt("challengeDay",1);
			tempLastYear = Global.data.DataReadInt("challengeYear",1);
			tempLastMonth = Global.data.DataReadInt("challengemonth",1);
			tempLastDay = Global.data.DataReadInt("challengeday",1);
			System.TimeSpan ts = new DateTime(time.Year,time.Month,time.Day) - new DateTime(tempLastYear,tempLastMonth,tempLastDay);
			
			// Both dates are midnights, so Days counts whole days. Example: saved the 10th on day
			// 3 with the flag set; a server date of the 11th saves day 4, and day 6 wraps to 1. A
			// gap of two or more days, or an earlier date, resets to 1; the same date changes
			// nothing.
			if(ts.Days == 1 && tempTodayChallenge){
				tempFewDay ++;
				if(tempFewDay > 6){
					UpdateChallengeData(time.Year,time.Month,time.Day,1);
				}else{
					UpdateChallengeData(time.Year,time.Month,time.Day,tempFewDay);
				}
			}else if(ts.Days != 0){
				UpdateChallengeData(time.Year,time.Month,time.Day,1);
			}
			
			if(tempTodayChallenge){
				
				OverFont.spriteName = "font_wancheng";
			
			}else{
				OverFont.spriteName = "null";
			}
			switch(tempFewDay){
			case 1:
				RewardIco.spriteName = day01Data["rewardKind"].ToString();
				break;
			case 2:
				RewardIco.spriteName = day02Data["rewardKind"].ToString();
				break;
			case 3:
				RewardIco.spriteName = day03Data["rewardKind"].ToString();
				break;
			case 4:
				RewardIco.spriteName = day04Data["rewardKind"].ToString();
				break;
			case 5:
				RewardIco.spriteName = day05Data["rewardKind"].ToString();
				break;
			case 6:
				RewardIco.spriteName = day06Data["rewardKind"].ToString();
				break;
			}
			
			
			RewardIco.MakePixelPerfect();
			
			// With day 3, slots 0, 1 and 2 are bright and the rest dark.
			for(int i = 0; i < dayBgs.Length; ++i){
				if(i < tempFewDay){
					
					dayBgs[i].spriteName = "bg_prize00_bright";
				
				}else{
					
					
					dayBgs[i].spriteName = "bg_prize00_dark";
					
				}
			}
			
			// Earlier days are always ticked, the current one only once its flag is set; with day
			// 3 and the flag clear, only slots 0 and 1 tick.
			for(int i = 0; i < ticks.Length; ++i){
				if(i + 1 < tempFewDay || (i + 1 == tempFewDay && tempTodayChallenge)){
					ticks[i].spriteName = "ico_tick";
					
				}else{
					ticks[i].spriteName = "null";
				}
				
				ticks[i].MakePixelPerfect();
			}
			
			
			day01Reward.spriteName = day01Data["rewardKind"].ToString();
			day02Reward.spriteName = day02Data["rewardKind"].ToString();
			day03Reward.spriteName = day03Data["rewardKind"].ToString();
			day04Reward.spriteName = day04Data["rewardKind"].ToString();
			day05Reward.spriteName = day05Data["rewardKind"].ToString();
			day06Reward.spriteName = day06Data["rewardKind"].ToString();
			
			day01Reward.MakePixelPerfect();
			day02Reward.MakePixelPerfect();
			day03Reward.MakePixelPerfect();
			day04Reward.MakePixelPerfect();
			day05Reward.MakePixelPerfect();
			day06Reward.MakePixelPerfect();
			
			day01Num.Refresh(int.Parse(day01Data["rewardNum"].ToString()));
			day02Num.Refresh(int.Parse(day02Data["rewardNum"].ToString()));
			day03Num.Refresh(int.Parse(day03Data["rewardNum"].ToString()));
			day04Num.Refresh(int.Parse(day04Data["rewardNum"].ToString()));
			day05Num.Refresh(int.Parse(day05Data["rewardNum"].ToString()));
			day06Num.Refresh(int.Parse(day06Data["rewardNum"].ToString()));
			
			
			challengeList.SetActiveRecursively(true);
			loadingMenu.SetActiveRecursively(false);
		}
	}
	
	void HideOverFont(){
		NGUITools.SetActive(OverFont.gameObject,false);
	}
	
	void UpdateChallengeData(int _lastYear,int _lastMonth,int _lastDay,int _fewDay){
		Global.data.DataWrite("challengeYear",_lastYear);
		Global.data.DataWrite("challengemonth",_lastMonth);
		Global.data.DataWrite("challengeday",_lastDay);
		Global.data.DataWrite("challengeDay",_fewDay);
		tempFewDay = _fewDay;
		Global.data.DataWrite("today", false);
		tempTodayChallenge = false;
		//updateFont
		Global.data.DataWrite("fontNum", 1);
		tempRan = UnityEngine.Random.Range(0,5);
		Global.data.DataWrite("font", tempRan);
		Global.update_everyDayFont = true;
	}

	/// <summary>
	/// Adds the seconds to midnight on 1970-01-01 with no time-zone shift; 86400 gives 1970-01-02.
	/// </summary>
	public static System.DateTime GetDate(long seconds)  
	{  
		System.DateTime dt = new System.DateTime(1970, 1, 1);  
		System.DateTime t = dt.AddSeconds(seconds);  
		return t;  
	}  
	
	/// <summary>
	/// Returns the lowercase hex MD5 of the UTF-8 bytes. Each of the 16 bytes becomes two digits
	/// (0x0A gives "0a"), so the string already has 32 characters and the final PadLeft never adds
	/// any.
	/// </summary>
	public static string Md5Sum(string strToEncrypt)  
	{  
		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();  
		byte[] bytes = ue.GetBytes(strToEncrypt);  		
		System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();  
		
		byte[] hashBytes = md5.ComputeHash(bytes); 
		
		string hashString = "";  
		
		for (int i = 0; i < hashBytes.Length; i++)  
		{  
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');  
		}  
		
		return hashString.PadLeft(32, '0');  
	} 
}
