/*
 * Connects the game to the Android activity. Purchase methods call the activity's Pay method with
 * an item code, and WeimiBuyOk and WeimiBuyFaild route each code to the matching UIRoleDisplay or
 * UIManager handler. Awake sets the static Instance so other code can reach this object.
 * ScoreUpdate starts a coroutine that builds an MD5-signed URL from the device id and the stored
 * score, sends it, and on success asks listMenu to reload the ranking.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class NewBehaviourScript : MonoBehaviour {
	private string message = "null";
	private string appName = "3DThreeKingdom";
	private string listName = "TestList";
	public ListMenu listMenu;
	public UISprite loginButton;
	private static NewBehaviourScript instance;


	void Awake () {
		instance = this;
	}
	// Use this for initialization
	void Start () {
		
	}

	public void Test (string _str) {
			message = _str;
	}

	#region 按钮
	//激活按钮
	public void BuyActive () {
	}
	//关羽
	public void BuyGuanYu () {
		// Each purchase gets the current activity from UnityPlayer and calls Pay with its item
		// code. The using block disposes the Java reference afterwards.
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			jo.Call("Pay", "002");
		}
	}
	//少年孔明
	public void BuyShaoNianKongMing () {
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			jo.Call("Pay", "001");
		}
	}
	//孙尚香
	public void buySunShangXiang () {
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			jo.Call("Pay", "003");
		}
	}
	//赵云
	public void buyZhaoYun () {
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			jo.Call("Pay", "004");
		}
	}
	//技能书购买为关羽
	public void buySkillBook () {
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			jo.Call("Pay", "005");

		}
	}
	//购买翅膀
	public void buyChiBang () {
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			jo.Call("Pay", "006");
			
		}
	}
	//购买复活、
	public void buyRevive () {
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			// Time is frozen during a revive purchase; the success and failure callbacks for code
			// 007 both set timeScale back to 1.
			Time.timeScale = 0;
			jo.Call("Pay", "007");
		}
	}
	#endregion
	#region 计费点购买回调函数
	public void WeimiBuyOk(string _itemID)	//付费成功回调
	{
		switch (_itemID) {
		// Code 008 does nothing, and codes not listed here are ignored.
		case "008":

			break;
		case "002":					//关羽
			UIRoleDisplay.Instance.GuanYuBuyOver();
			break;
		case "001":
			UIRoleDisplay.Instance.ShaoNianKongMingBuyOver();
			break;
		case "003":
			UIRoleDisplay.Instance.SunShangXiangBuyOver();
			break;
		case "004":
			UIRoleDisplay.Instance.ZhaoYunBuyOver();
			break;
		case "005":
			UIManager.Instance.SkillBuyOver();
			break;
		case "006":
			UIManager.Instance.BuyChiBangOver();
			break;
		case "007":
			Time.timeScale = 1;
			UIManager.Instance.ReviveMenu_reviveOver();
			break;
		}
	}

	public void WeimiBuyFaild(string _itemID)	//计费失败回调
	{
		message = "faild";
		if (_itemID == "007") {
			Time.timeScale = 1;
		}
	}
	#endregion
	//退出游戏(就是每次暂停后回退的菜单)
	public void TuiChu () {
	}
	public void NoTuiChu () {
	
	}
	//更多游戏

	public void MoreGame () {
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			
			jo.Call("MoreGame");
			
		}
	}


	public void DefultLogin () {
	}
	private void UserLogin () {

	}


	#region 微米平台
	private void OpenId(string _openId) {
	}
	
	private void UserInfo(string _info) {
	}
	#endregion
	public static NewBehaviourScript Instance
	{
		get { return instance; }
	}
	public void ScoreUpdate () {
		StartCoroutine("UpdateScore");
	}
	IEnumerator UpdateScore () {
		// The signed string joins, with commas, a fixed key prefix, the app name, the list name,
		// the device id twice, the score and the first 8 characters of the device id.
		StringBuilder argsMD5 = new StringBuilder ();
		argsMD5.Append ("YOUR_RANKING_SECRET");
		argsMD5.Append (",");
		argsMD5.Append (appName);
		argsMD5.Append (",");
		argsMD5.Append (listName);
		argsMD5.Append (",");
		argsMD5.Append (Global.udID);
		argsMD5.Append (",");
		argsMD5.Append (Global.udID);
		argsMD5.Append (",");
		argsMD5.Append (Global.data.DataReadInt ("userScore", 0).ToString ());
		argsMD5.Append (",");
		// The device id needs at least 8 characters, or Substring throws.
		argsMD5.Append (Global.udID.Substring (0, 8));

		string sign = Md5Sum (argsMD5.ToString ());
		
		// The URL repeats the same fields, without the key prefix, as path segments, then adds the
		// sign and the stored ico value.
		StringBuilder writeUrl = new StringBuilder ();
		writeUrl.Append ("http://203.0.113.10/Clump/index.php/ranking/score/");
		writeUrl.Append (appName);
		writeUrl.Append ("/");
		writeUrl.Append (listName);
		writeUrl.Append ("/");
		writeUrl.Append (Global.udID);
		writeUrl.Append ("/");
		writeUrl.Append (Global.udID);
		writeUrl.Append ("/");
		writeUrl.Append (Global.data.DataReadInt ("userScore", 0).ToString ());
		writeUrl.Append ("/");
		writeUrl.Append (Global.udID.Substring (0, 8));
		writeUrl.Append ("/");
		writeUrl.Append (sign);
		writeUrl.Append ("/");
		// Slashes in ico become dashes so the value stays one path segment; TheTurn reverses this
		// mapping.
		writeUrl.Append (IsTurn(Global.data.DataReadString("ico", string.Empty)));
		WWW w = new WWW (writeUrl.ToString());
		// The coroutine resumes once the request finishes; a non-null error means the request
		// failed.
		yield return w;
		if (w.error != null) {
			print("错误:" + w.error);
		} else {
			print("OK");
			print(w.text); 
			listMenu.GetRanking();
		}
	}
	public string Md5Sum(string strToEncrypt)
	{
		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		string hashString = "";
		for (int i = 0; i < hashBytes.Length; i++)
		{
			// Base-16 ToString gives lowercase hex without leading zeros, so each byte is padded
			// to two digits; for example, 10 becomes 0a.
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		// An MD5 hash is 16 bytes, which gives exactly 32 digits, so this pad never changes the
		// string.
		return hashString.PadLeft(32, '0');
	}
	string IsTurn (string _url) {
		_url = _url.Replace("/", "-");
		return _url;
	}
	string TheTurn (string _url) {
		_url = _url.Replace("-", "/");
		return _url;
	}
}
