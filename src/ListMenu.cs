/*
 * Shows a six-row ranking list around the player's own rank and lets the player spend one wing to
 * challenge a listed player. OnEnable starts the GetScoreList coroutine, or asks
 * NewBehaviourScript.Instance.ScoreUpdate to update the score. GetScoreList downloads the ranks,
 * fills each row, and chooses between a challenge button and a countdown for each row. A button
 * callback reaches ChallengeInfo, which stores the challenge details in Global.data and starts a
 * drill flying to the row. Update moves the drill, and on arrival spends the wing and calls
 * ChallengeBegin 0.3 s later.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text;
using System;

public class ListMenu : MonoBehaviour
{
	public GameObject list;
	public GameObject gameMenu;
	public NewBehaviourScript newBehaviour;
	private HeroLogic heroLogic;
	public GameObject loading;
	public GameObject star;
	public GameObject lackMenu;

	#region fly
	public GameObject flyDrill;
	public Transform initPoint;
	/// <summary>
	/// Target positions for the flying drill, one for each row and indexed like the row arrays.
	/// </summary>
	public Transform[] point;
	private Transform targetPoint;
	private bool fly = false;
	#endregion

	#region level01
	public NumberSprite[] levelRanking;
	public UITexture[] levelIco;
	public NumberSprite[] levelScore;
	public UILabel[] levelName;
	public UISprite[] levelBg;

	public GameObject[] challengeButton;

	public GameObject[] challengeTime;
	public NumberSprite[] challengeTimeHour;
	public NumberSprite[] challengeTimeMinute;
	public NumberSprite[] challengetimeSecond;
	#endregion

	private JsonData levelData;

	private string appName = "3DThreeKingdom";      
	private string listName = "TestList";
	#region challenge
	private DateTime lastchallengeTs;
	#endregion
	private int temp;
	private float tempTime;
	#region level01
	/// <summary>
	/// Per-row time of the last challenge, as read back from PlayerPrefs; Update moves each visible
	/// one forward by a second to drive its countdown.
	/// </summary>
	private DateTime[] dt = new DateTime[6];
	private TimeSpan ts = new TimeSpan();
	private int tempRanking;
	private TimeSpan tempTs;
	#endregion
	private int tempWind;
	
	/// <summary>
	/// Any leftover isChallenge flag is cleared, and the ranking is fetched only while udID is
	/// still "a".
	/// </summary>
	void OnEnable()
	{
		if(!heroLogic)
		{
			heroLogic = GameObject.FindGameObjectWithTag("figure").GetComponent<HeroLogic>();
		}
		newBehaviour.DefultLogin();
		if(Global.data.DataReadBool("isChallenge",false))
		{
			Global.data.DataWrite("isChallenge",false);
		}
		if(Global.udID=="a")
		{
			GetRanking();
		}
		else
		{
			NewBehaviourScript.Instance.ScoreUpdate();
		}
	}
	
	/// <summary>
	/// Stopping coroutines cancels a GetScoreList that is still running, and hiding the rows makes
	/// the next enable start from an empty list.
	/// </summary>
	void OnDisable()
	{
		StopAllCoroutines();
		if(list!=null)
		{ 
			list.SetActiveRecursively(false);
		}
		loading.SetActiveRecursively(false);
		for(int i=0;i<challengeButton.Length;i++)
		{
			if(challengeButton[i]!=null)
			{
				NGUITools.SetActive(challengeButton[i],false);
			}
		}
		for(int i=0;i<challengeTime.Length;i++)
		{
			NGUITools.SetActive(challengeTime[i],false);	
		}
	}
	
	void Awake()
	{
	}
	
		
	void Start ()
	{

	}
	
	void Update()
	{
		// The elapsed time adds up until a full second has passed, so the countdowns step once per
		// second and not once per frame.
		tempTime += Time.deltaTime;
		if(tempTime >= 1)
		{
			tempTime = 0;
			for(int i=0;i<challengeTime.Length;i++)
			{
				if(NGUITools.GetActive(challengeTime[i]))
				{
					dt[i] = dt[i].AddSeconds(1);
					// Time remaining until the midnight after the server date. For example, a
					// dt[i] of 18:30:00 on that date gives 5:30:00.
					ts = (new DateTime(lastchallengeTs.Year,lastchallengeTs.Month,lastchallengeTs.Day)).AddDays(1) - dt[i];
					challengeTimeHour[i].Refresh(ts.Hours);
					challengeTimeMinute[i].Refresh(ts.Minutes);
					challengetimeSecond[i].Refresh(ts.Seconds);
				}
			}
		}
		if(fly)
		{
			// Each second the drill moves by twice the offset from initPoint to the target, so the
			// trip takes about half a second.
			flyDrill.transform.Translate((targetPoint.position - initPoint.position)*2*Time.deltaTime);
			// The arrival threshold grows with frame time, so a long frame cannot step past the
			// target without being caught.
			if(Vector3.Distance(targetPoint.position,flyDrill.transform.position) < 2*Time.deltaTime)
			{
				fly = false;
				NGUITools.SetActive(flyDrill,false);
				// One wing is spent only on arrival, and update_wing is raised so other code can
				// refresh the wing count.
				temp = Global.data.DataReadInt("wing",0);
				temp--;
				Global.data.DataWrite("wing",temp);
				Global.update_wing = true;
				// The star keeps the target's x and y, with its z set to the target's local z
				// minus one.
				Instantiate(star,new Vector3(targetPoint.position.x,targetPoint.position.y,targetPoint.localPosition.z-1),Quaternion.identity);
				Invoke("ChallengeBegin",0.3F);
			}
		}
	}
	
	/// <summary>
	/// Starts the challenge run and swaps this menu for the game menu.
	/// </summary>
	void ChallengeBegin()
	{
		heroLogic.ChallengeStart();
		NGUITools.SetActive(gameObject,false);
		NGUITools.SetActive(gameMenu,true);
	}

	
	public void GetRanking()
	{
		StartCoroutine("GetScoreList");
	}

	/// <summary>
	/// Requests six ranks ending at the player's stored rank, or the first six when that rank is
	/// below 6.
	/// </summary>
	IEnumerator GetScoreList()
	{
		tempRanking = Global.data.DataReadInt("ranking",0);
		StringBuilder readUrl = new StringBuilder();
		readUrl.Append("http://203.0.113.10/service/index.php/ranking/getRanks/");
		readUrl.Append(appName);
		readUrl.Append("/");
		readUrl.Append(listName);
		// Example: a stored rank of 10 gives the path ".../udid/4/10", and a rank of 3 gives
		// ".../udid/0/6".
		if(tempRanking<6)
		{
			readUrl.Append("/");
			readUrl.Append(Global.udID);
			readUrl.Append("/0/6");
		}
		else
		{
			readUrl.Append("/");
			readUrl.Append(Global.udID);
			readUrl.Append("/");
			readUrl.Append((tempRanking-6).ToString());
			readUrl.Append("/");
			readUrl.Append(tempRanking.ToString());
		}
		WWW www = new WWW(readUrl.ToString());
		yield return www;
		if(www.error != null)
		{
			Debug.Log(www.error);
		}
		else
		{
			loading.SetActiveRecursively(true);
			Debug.Log(www.text);
			JsonData jd = JsonMapper.ToObject(www.text);
			JsonData level01Data = jd["data"]["ranks"];
			levelData = jd["data"]["ranks"];
			// When udID is still "a", it is replaced by the response's total field joined with a
			// fixed suffix, and the score is then updated.
			if(Global.udID=="a")
			{
				Global.udID = jd["data"]["total"].ToString()+"examplestudio";
				NewBehaviourScript.Instance.ScoreUpdate();
			}
			// The row count is clamped to the shortest of the response and every row array, so a
			// short reply or a short array cannot index out of range.
			int rankCount = Mathf.Min(level01Data.Count, dt.Length, levelRanking.Length, levelIco.Length, levelScore.Length, levelName.Length, levelBg.Length,
				challengeButton.Length, challengeTime.Length, challengeTimeHour.Length, challengeTimeMinute.Length, challengetimeSecond.Length);
			for(int i = 0;i < rankCount;i++)
			{
				// The shown rank follows the requested window. A stored rank of 10 gives the
				// labels 4 to 9, and any rank up to 6 gives 1 to 6.
				if(tempRanking>6)
				{
					levelRanking[i].Refresh(tempRanking-6+i);
				}
				else
				{
					levelRanking[i].Refresh(i+1);
				}
				// Icons load one row at a time. On a failed download the row keeps whatever
				// texture it had before.
				WWW wwwIco = new WWW(TheTurn(level01Data[i]["pic_url"].ToString()));
				yield return wwwIco;
				if(wwwIco.error != null)
				{
					Debug.Log(wwwIco.error);
				}
				else
				{
					levelIco[i].mainTexture = wwwIco.texture;
				}
				levelScore[i].Refresh(int.Parse(level01Data[i]["score"].ToString()));
				levelName[i].text = "玩家" + level01Data[i]["name"].ToString();
				// The player's own row gets a different background sprite.
				if(level01Data[i]["udid"].ToString() == Global.udID)
				{
					levelBg[i].spriteName = "mesageBar_me";
				}
				else
				{
					levelBg[i].spriteName = "messageBar_it";
				}
				// The server timestamp is read again for every row; ChallengeInfo uses it as the
				// challenge time.
				lastchallengeTs = GetDate(long.Parse(jd["timestamp"].ToString()));
				// With an empty udID, every row hides both the button and the countdown.
				if(Global.udID != string.Empty)
				{
					// A PlayerPrefs key named after a player's udid holds the time that player was
					// last challenged, as written by ChallengeInfo.
					if(PlayerPrefs.HasKey(level01Data[i]["udid"].ToString()))
					{
						tempTs = (new DateTime(GetDate (long.Parse(jd["timestamp"].ToString())).Year,GetDate (long.Parse(jd["timestamp"].ToString())).Month,GetDate (long.Parse(jd["timestamp"].ToString())).Day)).AddDays(1) - DateTime.Parse(PlayerPrefs.GetString(level01Data[i]["udid"].ToString()));
						dt[i] = DateTime.Parse(PlayerPrefs.GetString(level01Data[i]["udid"].ToString()));
						// If the next server midnight is less than a day after the stored time,
						// the countdown is shown. Otherwise the key is dropped and the button
						// comes back, except on the player's own row.
						if(tempTs.Days < 1)
						{
							NGUITools.SetActive(challengeButton[i],false);
							NGUITools.SetActive(challengeTime[i],true);
							challengeTimeHour[i].Refresh(tempTs.Hours);
							challengeTimeMinute[i].Refresh(tempTs.Minutes);
							challengetimeSecond[i].Refresh(tempTs.Seconds);
						}
						else
						{
							PlayerPrefs.DeleteKey(level01Data[i]["udid"].ToString());
							if(level01Data[i]["udid"].ToString() == Global.udID)
							{
								NGUITools.SetActive(challengeButton[i],false);
							}
							else
							{
								NGUITools.SetActive(challengeButton[i],true);
							}
							NGUITools.SetActive(challengeTime[i],false);
						}
					}
					else
					{
						if (level01Data[i]["udid"].ToString() == Global.udID)
						{
							NGUITools.SetActive(challengeButton[i], false);
						}
						else
						{
							NGUITools.SetActive(challengeButton[i], true);
						}
						NGUITools.SetActive(challengeTime[i],false);
					}
				}
				else
				{
					NGUITools.SetActive(challengeButton[i], false);
					NGUITools.SetActive(challengeTime[i], false);
				}
			}
			//list
			NGUITools.SetActive(list,true);
			loading.SetActiveRecursively(false);
		}
	}

	void Challenge01Callback()
	{
		ChallengeInfo(0);
	}
	
	void Challenge02Callback()
	{
		ChallengeInfo(1);
	}
	
	void Challenge03Callback()
	{
		ChallengeInfo(2);
	}
	
	void Challenge04Callback()
	{
		ChallengeInfo(3);
	}
	
	void Challenge05Callback()
	{
		ChallengeInfo(4);
	}
	
	void Challenge06Callback()
	{
		ChallengeInfo(5);
	}
	
	/// <summary>
	/// Opens lackMenu when the player has fewer than one wing. Otherwise it launches the drill at
	/// row _index and records the opponent's rank, name, score and icon for the challenge run.
	/// </summary>
	void ChallengeInfo(int _index)
	{
		tempWind = Global.data.DataReadInt("wing",0);
		if(tempWind<1)
		{
			NGUITools.SetActive(lackMenu,true);
		}
		else
		{
			targetPoint = point[_index];
			flyDrill.transform.position = initPoint.position;
			NGUITools.SetActive(flyDrill,true);
			fly = true;
			Global.data.DataWrite("isChallenge",true);
			// Uses the same rank formula as the list labels, so the recorded rank matches the
			// shown one.
			Global.data.DataWrite("challengeRank",tempRanking>6?tempRanking-6+_index:_index+1);
			Global.data.DataWrite("challengeUser",levelData[_index]["name"].ToString());
			Global.data.DataWrite("challengeScore",levelData[_index]["score"].ToString());
			Global.data.DataWrite("challengeIco",TheTurn(levelData[_index]["pic_url"].ToString()));
			// Storing the server date under the opponent's udid starts that row's cooldown on the
			// next list fetch.
			PlayerPrefs.SetString(levelData[_index]["udid"].ToString(),lastchallengeTs.ToString());
		}
	}

	//秒数前后转换
	private DateTime GetDate(long seconds)
	{
		// The seconds are added to 1970-01-01 with no time-zone conversion.
		DateTime dtStart = new DateTime(1970, 1, 1);
		DateTime target = dtStart.AddSeconds(seconds);
		return target;
	}

	private string IsTurn(string _url)
	{
		_url = _url.Replace("/","-");
		return _url;
	}

	/// <summary>
	/// Turns every '-' into '/', so "a-b-c" becomes "a/b/c"; IsTurn does the reverse.
	/// </summary>
	private string TheTurn(string _url)
	{
		_url = _url.Replace("-","/");
		return _url;
	}
	
}
