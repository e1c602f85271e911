/*
 * Runs a daily-login reward. Start posts a signed request for the reward table, sorts the entries
 * into six day slots, and compares the server date with the stored last-login date. A consecutive
 * day or a broken streak adds that day's reward to the wing count at once and shows the menu.
 * UpdateLogicData only puts the new date and day count into fields; they reach Global.data only
 * when LingQu calls SaveLogicData. The day backgrounds, ticks, sprites and amounts are drawn from
 * the response each time.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;
using System.Security.Cryptography;

public class LogicMenu : MonoBehaviour {
	
	public GameObject logicMenu;		//逻辑菜单对象
	public GameObject StartCollision;
	public UISprite day01Reward;	//第一天奖励图片
	public UISprite day02Reward;	//第二天
	public UISprite day03Reward;	//第三天
	public UISprite day04Reward;	//第四天
	public UISprite day05Reward;	//第五天
	public UISprite day06Reward;	//第六天
	public UISprite[] dayBgs;
	public UISprite[] ticks;
	public NumberSprite day01Num;	//第一天奖励数量
	public NumberSprite day02Num;	//第二天
	public NumberSprite day03Num;	//第三天
	public NumberSprite day04Num;	//第四天
	public NumberSprite day05Num;	//第五天
	public NumberSprite day06Num;	//第六天
	
	private DateTime time;	//获取网络时间
	private int tempFewDay;	//用于逻辑菜单的一个临时变量
	private int tempLastYear;	//用于逻辑菜单的一个临时变量
	private int tempLastMonth;	//用于逻辑菜单的一个临时变量
	private int tempLastDay;	//用于逻辑菜单的一个临时变量
	
	private int lastYear;			//玩游戏最后的那天的年
	private int lastMonth;		//最后日期的月份
	private int lastDay;		//最后日期的日
	private int fewDay;			//奖励的第几天
	private int tempDrillNum;
	private string urlServer = "http://203.0.113.10/service/index.php/serviceconf/getModelConf/";
	private string idApplication = "YOUR_APP_ID/";
	private string moduleNameDailyLogIn = "DailyLogIn";
	private string url = string.Empty;
	
	IEnumerator Start()
	{
		WWWForm form = new WWWForm();
		url = urlServer + idApplication + moduleNameDailyLogIn;
		// The sign field is the MD5 hex of the request URL with a fixed salt appended.
		form.AddField("sign",Md5Sum(url + "YOUR_SIGN_SALT"));
		WWW www = new WWW(url,form);
		yield return www;
		// The blocking collider is hidden as soon as the request ends, whether or not it
		// succeeded.
		NGUITools.SetActive(StartCollision,false);
		if (www.error != null)
		{
			Debug.Log (www.error);
		}
		else
		{
			JsonData jd = JsonMapper.ToObject(www.text);
			JsonData day01Data = new JsonData();
			JsonData day02Data = new JsonData();
			JsonData day03Data = new JsonData();
			JsonData day04Data = new JsonData();
			JsonData day05Data = new JsonData();
			JsonData day06Data = new JsonData();
			// Each day slot is filled by the entry's level field, 1 to 6; entries with other
			// levels are ignored.
			for(int i=0;i<jd["data"].Count;i++)
			{
				switch(int.Parse(jd["data"][i]["level"].ToString()))
				{
				case 1://第1天
					day01Data = jd["data"][i];
					break;
				case 2:
					day02Data = jd["data"][i];
					break;//第2天
				case 3:
					day03Data = jd["data"][i];
					break;//第3天
				case 4:
					day04Data = jd["data"][i];
					break;//第4天
				case 5:
					day05Data = jd["data"][i];
					break;//第5天
				case 6:
					day06Data = jd["data"][i];
					break;//第6天
				}
			}
			time = GetDate(long.Parse(jd["timestamp"].ToString()));
			// The defaults 1/1/1 put a first run far from the server date, so it falls into the
			// reset branch and starts on day 1.
			tempFewDay = Global.data.DataReadInt("fewDay",1);//获取玩的第几天
			tempLastYear = Global.data.DataReadInt("year",1);//获取最后一次玩的年
			tempLastMonth = Global.data.DataReadInt("month",1);//获取最后月份
			tempLastDay = Global.data.DataReadInt("day",1); //获取最后月份的那个时间
			// Only the date parts are compared. For example, a last login on the 5th and a server
			// date of the 6th give 1 day.
			TimeSpan ts = new DateTime(time.Year,time.Month,time.Day)-new DateTime(tempLastYear,tempLastMonth,tempLastDay);
			if(ts.Days==1)
			{
				NGUITools.SetActive(logicMenu,true);
				tempFewDay++;
				// Reaching day 6 gives the reward and saves 0, so the next consecutive day
				// increments back to day 1.
				if(tempFewDay>=6)//玩了6天和之前就结束了
				{
					// The reward is picked by position in the data array, not by level. For
					// example, day 3 takes index 2.
					LingQuReward(jd["data"][tempFewDay-1]);
					UpdateLogicData(time.Year,time.Month,time.Day,0);	//更新日期信息,下一天从第1天开始
				}
				else//没有玩到6天
				{
					LingQuReward(jd["data"][tempFewDay-1]);
					UpdateLogicData(time.Year,time.Month,time.Day,tempFewDay);	//更新日期信息
				}
			}
			else if(ts.Days==0)
			{
			}
			else
			{
				// Any gap other than 0 or 1 days, negative gaps included, resets the streak to day
				// 1 and gives the first reward.
				tempFewDay = 1;
				LingQuReward(jd["data"][tempFewDay-1]);
				NGUITools.SetActive(logicMenu,true);
				UpdateLogicData(time.Year,time.Month,time.Day,1);	//更新日期信息
			}
			// Backgrounds light up to the current day, and ticks mark only the days before it. On
			// day 3, backgrounds 0–2 are bright and ticks 0–1 are set.
			for(int i=0;i<dayBgs.Length;i++)
			{
				if(i<tempFewDay)
				{
					dayBgs[i].spriteName = "bg_prize00_bright";
				}
				else
				{
					dayBgs[i].spriteName = "bg_prize00_dark";
				}
			}
			for(int i=0;i<ticks.Length;i++)
			{
				if((i+1)<tempFewDay)
				{
					ticks[i].spriteName = "ico_tick";
				}
				else
				{
					ticks[i].spriteName = "null";
				}
				ticks[i].MakePixelPerfect();
			}
			// Each reward sprite is named directly by the entry's rewardKind, and its amount is
			// shown from rewardNum.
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
		}
	}

	/// <summary>
	/// Adds the day's rewardNum to the stored wing count right away, separate from the date save in
	/// LingQu.
	/// </summary>
	private void LingQuReward(JsonData _data)
	{
		tempDrillNum = Global.data.DataReadInt("wing",0);
		tempDrillNum += int.Parse(_data["rewardNum"].ToString());
		Global.data.DataWrite("wing",tempDrillNum);
	}
	
	//传回玩游戏的天数,记录下来
	/// <summary>
	/// 每次玩游戏的时候，结算一次，这个时候需要更新数据。
	/// </summary>
	/// <param name="_lastYear">Last year.</param>
	/// <param name="_lastMonth">Last month.</param>
	/// <param name="_lastDay">Last day.</param>
	/// <param name="_fewDay">Few day.</param>
	private void UpdateLogicData(int _lastYear,int _lastMonth,int _lastDay,int _fewDay)
	{
		// Holds the new last-login date and day count in fields only, until SaveLogicData writes
		// them.
		lastYear = _lastYear;
		lastMonth = _lastMonth;
		lastDay = _lastDay;
		fewDay = _fewDay;
	}
	
	
	//保存数据,存储到PlayerPrefs中去,从下一天开始计算
	/// <summary>
	/// 当领取每日奖励的这个时候才进行记录最后时间和存储这个有多少天的变量
	/// </summary>
	private void SaveLogicData()
	{
		// Stores the values under the same keys that Start reads.
		Global.data.DataWrite("year",lastYear);
		Global.data.DataWrite("month",lastMonth);
		Global.data.DataWrite("day",lastDay);
		Global.data.DataWrite("fewDay",fewDay);
	}
	
	//秒数前后转换
	public static DateTime GetDate(long seconds)
    {
		DateTime dtStart = new DateTime(1970, 1, 1);
		DateTime target = dtStart.AddSeconds(seconds);
		return target;
    }

	public string Md5Sum(string strToEncrypt)
	{
		// Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits, giving 32
		// characters for the 16-byte hash.
		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		
		string hashString = "";
		
		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		
		return hashString.PadLeft(32, '0');
	}
	
	private void LingQu()
	{
		// Saves the staged streak data, then closes the reward menu.
		SaveLogicData();
		NGUITools.SetActive(logicMenu, false);
	}
}
