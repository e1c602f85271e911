/*
 * Runs the treasure-box opening screen. OnEnable resets the box, the prize anchor and the labels.
 * Open plays the box animation and after 0.3 s calls InitProp, which draws a weighted random prize
 * from 24 entries, leaving out gem pieces already completed. InstantiateProp then spawns the prize
 * model, fills the labels and writes the reward into Global.data. Update animates the state these
 * steps set: the prize anchor grows to unit scale, the box bobs while waiting and drops for the
 * 0.5 s until Stop.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;
using LitJson;

/// <summary>
/// 开宝箱的画面，显示开出新的奇特宝物所含有特效
/// </summary>
public class UIBoxMenu : MonoBehaviour {
	/// <summary>
	/// Found by tag in Start and used only to call mission.PromptGemUpdate when a gem is completed.
	/// </summary>
	private Global myGlobal;
	public GameObject propLabel;
	public GameObject openNew;//提示开出新拿到
	public UILabel about,intro,gemNum,gemName;

	public Animation box;
	public Transform prop,propParant,defaultProp;
	/// <summary>
	/// boxchange grows the prize anchor, boxmoveUp and boxmoveDown alternate to bob the box, and
	/// down drops it; Update reads all four.
	/// </summary>
	private bool boxchange,boxmoveUp,boxmoveDown,down;//标记宝箱移动状态
	/// <summary>
	/// Bob progress: it rises from 0 to 5 while moving up and falls back to 0 while moving down, at
	/// 10 per second, so each half swing lasts 0.5 s.
	/// </summary>
	private float moveDis;
	public Transform initPoint;

	/// <summary>
	/// Sum of the weights of prizes still drawable. InitProp adds to it without clearing it, so
	/// OnEnable's reset to 0 is what keeps each draw's range equal to the live weights.
	/// </summary>
	private int totalRandomRange;
	/// <summary>
	/// Relative weights indexed like InstantiateProp's cases; entries 6 to 13 are gem pieces and
	/// leave the draw once RemoveGem reports them complete.
	/// </summary>
	private int[] probability;//各奖品出现概率
	/// <summary>
	/// ran is the drawn number; ranMax is the running cumulative weight used to find which prize
	/// contains it.
	/// </summary>
	private int ran, ranMax;
	private GameObject tempProp;
	//各奖品实例
	public GameObject 
		baibaonang, bailongju, chituma, longdanqiang, fly_a, 
		fly_b, qinggangjian, qinglongdao, qingyu, score5, 
		skillbook, yuxi,goldcoin,drill;
	/// <summary>
	/// Scratch values for read-add-write updates of Global.data counters.
	/// </summary>
	private int tempPropNum,temp;
	/// <summary>
	/// Growth per second on each axis of the prize anchor; from a start scale of 0.5 it reaches 1
	/// in about 0.5 s.
	/// </summary>
	private float scaleSpeed = 1.0f;

	void Start () {
		// Unity calls OnEnable before Start on first activation, so OnEnable must not depend on
		// myGlobal or probability; it does not.
		myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
		//初始化奖品出现概率
		probability = new int[] {
			15,		//0倍数+5
			10,		//1超级飞 一次性的
			90,		//2保护卷轴x1
			60,		//3保护卷轴x2
			7,		//4保护卷轴x4
			3,		//5保护卷轴x8
			50,		//6龙胆 180
			50,		//7清钢 50
			50,		//8白龙 100
			50,		//9青龙刀 10
			50,		//10玉玺 100
			50,		//11赤兔马 10
			50,		//12百宝囊 150
			50,		//13青玉 50
			200,	//14金币200
			100,	//15金币500
			40,		//16金币1000
			25,		//17金币1500
			5,		//18金币2500
			3,		//19金币5000
			2,		//20金币10000
			1,		//21金币50000
			1,		//22金币100000
			15 		//23钻石
		};
		// Removes the scene's placeholder prop once; each prize is spawned later as tempProp under
		// propParant.
		Destroy(defaultProp.gameObject);
		// Plays the "idle" clip, which Open uses, at three times normal speed.
		box["idle"].speed=3;
	}
	
	void OnEnable()
	{
		// Destroys the prize from the previous opening so that only the new one is shown.
		if(tempProp){
			Destroy(tempProp.gameObject);
		}
		// Puts the box and prize anchor back at initPoint, undoing the drop from the last opening.
		box.transform.position=initPoint.position;
		prop.transform.position=initPoint.position;
		prop.transform.localScale=initPoint.localScale;
		// The box starts waiting in idle0 until Open switches it to "idle".
		box.Play("idle0");
		totalRandomRange=0;
		// Because moveDis is 0, the first Update finds nothing to move down, flips to boxmoveUp
		// and starts the bob upward from initPoint.
		boxmoveDown=true;
		moveDis=0;
		// Clears the text from the last prize so the labels are empty until InitProp fills them.
		about.text=string.Empty;
		intro.text=string.Empty;
		gemNum.text=string.Empty;
		gemName.text=string.Empty;
	}
	
	void OnDisable()
	{
		// Hides the completion badge so it is off the next time the screen is shown.
		NGUITools.SetActive(openNew, false);

	}
	//开宝箱
	public void Open(){
		box.Play("idle");
		// Invoke uses the method name as a string, so renaming InitProp stops this call without a
		// compile error.
		Invoke("InitProp",0.3f);
	}

	/// <summary>
	/// 是否碎片程度达到100%
	/// </summary>
	/// <returns><c>true</c> if this instance is remove the specified gem.</returns>
	/// <param name="gem">Gem.</param>
	private bool RemoveGem(int gem) {
		// Returns true for gem entries 6 to 13 whose stored piece count has reached its threshold;
		// every other index returns false. The thresholds match those in InstantiateProp: longdan
		// at 179 can still be drawn, and the draw that makes it 180 removes it from later draws.
		switch (gem) {
		case 6:
			if (Global.data.DataReadInt("longdan") >= 180)
				return true;

			break;
		case 7:
			if (Global.data.DataReadInt("qinggang") >= 50)
				return true;

			break;
		case 8:
			if (Global.data.DataReadInt("bailong") >= 100)
				return true;

			break;
		case 9:
			if (Global.data.DataReadInt("qinglongdao") >= 10)
				return true;

			break;
		case 10:
			if (Global.data.DataReadInt("yuxi") >= 100)
				return true;

			break;
		case 11:
			if (Global.data.DataReadInt("chitu") >= 10)
				return true;

			break;
		case 12:
			if (Global.data.DataReadInt("baibaonang") >= 150)
				return true;

			break;
		case 13:
			if (Global.data.DataReadInt("qingyu") >= 50)
				return true;

			break;
		}
		return false;
	}
	
	/// <summary>
	/// 初始化奖品（ran必须在范围内）
	/// </summary>
	public void InitProp(){
		ranMax=0;
		// 24 is the length of probability and the number of InstantiateProp cases.
		for (int i=0; i<24; i++) {
			if (RemoveGem(i))//碎片程度已达100% 
				continue;
			totalRandomRange+=probability[i];//确定随机范围总值（null-检测到已集齐的宝物为0；）
		}
		
		// The int overload of Random.Range excludes the upper bound, so ran lies between 0 and
		// totalRandomRange - 1.
		ran=UnityEngine.Random.Range(0,totalRandomRange);//[,）
		
		// Cumulative walk: with ran = 20 the sum reaches 15 at entry 0 (20 is not below it), then
		// 25 at entry 1, so entry 1 is chosen. The same exclusions as the first loop keep the sums
		// aligned, so ran always falls below the final ranMax.
		for (int k=0; k<24; k++) {
			if (RemoveGem(k))
				continue;
			ranMax+=probability[k];
			if(ran<ranMax){
				InstantiateProp(k);
				break;
			}
		}
		// Starts the anchor growing, stops the bob and starts the drop.
		boxchange=true;
		boxmoveUp=false;
		boxmoveDown=false;
		down=true;

		// The drop runs for 0.5 s at 3 units per second, moving the box 1.5 units.
		Invoke("Stop",0.5f);
	}
	
	/// <summary>
	/// 实例化奖品
	/// </summary>
	/// <param name="propIndex">Prop index.</param>
	private void InstantiateProp(int propIndex){
		// Each case spawns its model at propParant's position with prop's rotation, parents it,
		// sets the labels and adds the reward to a Global.data key by reading, adding and writing
		// it back.
		switch(propIndex){
		case 0:
			tempProp=(GameObject)Instantiate(score5,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 倍数+5 x 1 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;

			tempPropNum=Global.data.DataReadInt("score5");
			tempPropNum+=1;
			Global.data.DataWrite("score5",tempPropNum);
			break;
		case 1:
			tempProp=(GameObject)Instantiate(fly_b,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 超级翅膀 x 1 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;

			tempPropNum=Global.data.DataReadInt("longFly");
			tempPropNum+=1;
			Global.data.DataWrite("longFly",tempPropNum);
			break;
		case 2:
			tempProp=(GameObject)Instantiate(skillbook,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 保护卷轴 x 1 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;

			tempPropNum=Global.data.DataReadInt("skillBook");
			tempPropNum+=1;
			Global.data.DataWrite("skillBook",tempPropNum);
			break;
		case 3:
			// Cases 2 to 5 share the skillbook model and differ only in the amount added: 1, 2, 4
			// or 8.
			tempProp=(GameObject)Instantiate(skillbook,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 保护卷轴 x 2 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;

			tempPropNum=Global.data.DataReadInt("skillBook");
			tempPropNum+=2;
			Global.data.DataWrite("skillBook",tempPropNum);
			break;
		case 4:
			tempProp=(GameObject)Instantiate(skillbook,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 保护卷轴 x 4 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;

			tempPropNum=Global.data.DataReadInt("skillBook");
			tempPropNum+=4;
			Global.data.DataWrite("skillBook",tempPropNum);
			break;
		case 5:
			tempProp=(GameObject)Instantiate(skillbook,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 保护卷轴 x 8 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;

			tempPropNum=Global.data.DataReadInt("skillBook");
			tempPropNum+=8;
			Global.data.DataWrite("skillBook",tempPropNum);
			break;
		case 6:
			tempProp=(GameObject)Instantiate(longdanqiang,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			// Gem flow, using longdan as an example: a stored 178 becomes 179 and the labels show
			// 1 piece left; a stored 179 becomes 180, which shows openNew, calls
			// PromptGemUpdate(1) and adds 10000 gold.
			tempPropNum=Global.data.DataReadInt("longdan");
			tempPropNum+=1;
			Global.data.DataWrite("longdan",tempPropNum);


			if(tempPropNum<180){
				temp=180-tempPropNum;
				about.text=" 龙胆枪 x 1 ";
				intro.text=" 还差         个碎片就可以集齐 ";
				gemNum.text=temp.ToString();
				gemName.text=" 龙胆枪 ";
			}
			else if(tempPropNum>=180){
				NGUITools.SetActive(openNew, true);
				intro.text=string.Empty;
				gemNum.text=string.Empty;
				gemName.text=string.Empty;
				// The PromptGemUpdate argument is the case index minus 5, running 1 to 8 for cases
				// 6 to 13.
				myGlobal.mission.PromptGemUpdate(1);
				//发放奖励
				temp=Global.data.DataReadInt("gold");
				temp+=10000;
				Global.data.DataWrite("gold",temp);
			}
			break;
		case 7:
			tempProp=(GameObject)Instantiate(qinggangjian,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;
			tempPropNum=Global.data.DataReadInt("qinggang");
			tempPropNum+=1;
			Global.data.DataWrite("qinggang",tempPropNum);

			if(tempPropNum<50){
				temp=50-tempPropNum;
				about.text=" 青钢剑 x 1 ";
				intro.text=" 还差         个碎片就可以集齐 ";
				gemNum.text=temp.ToString();
				gemName.text=" 青钢剑 ";
			}
			else {
				NGUITools.SetActive(openNew, true);
				intro.text=string.Empty;
				gemNum.text=string.Empty;
				gemName.text=string.Empty;
				myGlobal.mission.PromptGemUpdate(2);
				//发放奖励
				temp=Global.data.DataReadInt("gold");
				temp+=5000;
				Global.data.DataWrite("gold",temp);
			}
			break;
		case 8:
			tempProp=(GameObject)Instantiate(bailongju,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;
			tempPropNum=Global.data.DataReadInt("bailong");
			tempPropNum+=1;
			Global.data.DataWrite("bailong",tempPropNum);

			if(tempPropNum<100){
				temp=100-tempPropNum;
				about.text=" 白龙驹 x 1 ";
				intro.text=" 还差         个碎片就可以集齐 ";
				gemNum.text=temp.ToString();
				gemName.text=" 白龙驹 ";
			}
			else {
				NGUITools.SetActive(openNew, true);
				intro.text=string.Empty;
				gemNum.text=string.Empty;
				gemName.text=string.Empty;
				// Completing bailong only shows the badge and prompt; no currency is added.
				myGlobal.mission.PromptGemUpdate(3);
			}
			break;
		case 9:
			tempProp=(GameObject)Instantiate(qinglongdao,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;
			tempPropNum=Global.data.DataReadInt("qinglongdao");
			tempPropNum+=1;
			Global.data.DataWrite("qinglongdao",tempPropNum);

			if(tempPropNum<10){
				temp=10-tempPropNum;
				about.text=" 青龙刀 x 1 ";
				intro.text=" 还差         个碎片就可以集齐 ";
				gemNum.text=temp.ToString();
				gemName.text=" 青龙刀 ";
			}
			else {
				NGUITools.SetActive(openNew, true);
				intro.text=string.Empty;
				gemNum.text=string.Empty;
				gemName.text=string.Empty;
				// Completing qinglongdao adds one longFly and one score5 instead of gold.
				myGlobal.mission.PromptGemUpdate(4);
				//发放奖励
				temp=Global.data.DataReadInt("longFly");
				temp+=1;
				Global.data.DataWrite("longFly",temp);
				temp=Global.data.DataReadInt("score5");
				temp+=1;
				Global.data.DataWrite("score5",temp);
			}
			break;
		case 10:
			tempProp=(GameObject)Instantiate(yuxi,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;
			tempPropNum=Global.data.DataReadInt("yuxi");
			tempPropNum+=1;
			Global.data.DataWrite("yuxi",tempPropNum);

			if(tempPropNum<100){
				temp=100-tempPropNum;
				about.text=" 玉玺 x 1 ";
				intro.text=" 还差         个碎片就可以集齐 ";
				gemNum.text=temp.ToString();
				gemName.text=" 玉玺 ";
			}
			else {
				NGUITools.SetActive(openNew, true);
				intro.text=string.Empty;
				gemNum.text=string.Empty;
				gemName.text=string.Empty;
				myGlobal.mission.PromptGemUpdate(5);
				//发放奖励
				temp=Global.data.DataReadInt("wing");
				temp+=100;
				Global.data.DataWrite("wing",temp);

			}
			break;
		case 11:
			tempProp=(GameObject)Instantiate(chituma,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;
			tempPropNum=Global.data.DataReadInt("chitu");
			tempPropNum+=1;
			Global.data.DataWrite("chitu",tempPropNum);

			if(tempPropNum<10){
				temp=10-tempPropNum;
				about.text=" 赤兔马 x 1 ";
				intro.text=" 还差         个碎片就可以集齐 ";
				gemNum.text=temp.ToString();
				gemName.text=" 赤兔马 ";
			}
			else {
				NGUITools.SetActive(openNew, true);
				intro.text=string.Empty;
				gemNum.text=string.Empty;
				gemName.text=string.Empty;
				myGlobal.mission.PromptGemUpdate(6);
				//发放奖励
				temp=Global.data.DataReadInt("gold");
				temp+=2000;
				Global.data.DataWrite("gold",temp);
			}
			break;
		case 12:
			tempProp=(GameObject)Instantiate(baibaonang,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;
			tempPropNum=Global.data.DataReadInt("baibaonang");
			tempPropNum+=1;
			Global.data.DataWrite("baibaonang",tempPropNum);

			if(tempPropNum<150){
				temp=150-tempPropNum;
				about.text=" 百宝囊 x 1 ";
				intro.text=" 还差         个碎片就可以集齐 ";
				gemNum.text=temp.ToString();
				gemName.text=" 百宝囊 ";
			}
			else {
				NGUITools.SetActive(openNew, true);
				intro.text=string.Empty;
				gemNum.text=string.Empty;
				gemName.text=string.Empty;
				myGlobal.mission.PromptGemUpdate(7);
				//发放奖励
				temp=Global.data.DataReadInt("gold");
				temp+=10000;
				Global.data.DataWrite("gold",temp);
				temp=Global.data.DataReadInt("wing");
				temp+=100;
				Global.data.DataWrite("wing",temp);
			}
			break;
		case 13:
			tempProp=(GameObject)Instantiate(qingyu,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;
			tempPropNum=Global.data.DataReadInt("qingyu");
			tempPropNum+=1;
			Global.data.DataWrite("qingyu",tempPropNum);

			if(tempPropNum<50){
				temp=50-tempPropNum;
				about.text=" 青玉 x 1 ";
				intro.text=" 还差         个碎片就可以集齐 ";
				gemNum.text=temp.ToString();
				gemName.text=" 青玉 ";
			}
			else {
				NGUITools.SetActive(openNew, true);
				intro.text=string.Empty;
				gemNum.text=string.Empty;
				gemName.text=string.Empty;
				myGlobal.mission.PromptGemUpdate(8);
				//发放奖励
				temp=Global.data.DataReadInt("wing");
				temp+=50;
				Global.data.DataWrite("wing",temp);

			}
			break;
		case 14:
			// Cases 14 to 22 share the goldcoin model and add a fixed amount to "gold" matching
			// the label.
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 200 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=200;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 15:
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 500 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=500;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 16:
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 1000 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=1000;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 17:
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 1500 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=1500;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 18:
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 2500 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=2500;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 19:
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 5000 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=5000;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 20:
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 10000 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=10000;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 21:
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 50000 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=50000;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 22:
			tempProp=(GameObject)Instantiate(goldcoin,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 金币 x 100000 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("gold");
			tempPropNum+=100000;
			Global.data.DataWrite("gold",tempPropNum);

			break;
		case 23:
			tempProp=(GameObject)Instantiate(drill,propParant.transform.position,prop.transform.rotation);
			tempProp.transform.parent=propParant;

			about.text=" 钻石 x 1 ";
			intro.text=string.Empty;
			gemNum.text=string.Empty;
			gemName.text=string.Empty;
			tempPropNum=Global.data.DataReadInt("wing");
			tempPropNum+=1;
			Global.data.DataWrite("wing",tempPropNum);
			// The diamond case also raises update_wing because it changes "wing".
			Global.update_wing=true;
			break;
		}

		// Assigning the parent keeps the world scale, so the local scale is reset here to make the
		// model follow propParant's scale.
		tempProp.transform.localScale=new Vector3(1,1,1);
		// These flags are raised after every prize, whatever its kind.
		Global.update_coin=true;
		Global.update_propNum=true;
	}
	
	void Update () {
		if(boxchange){
			// Grows uniformly by scaleSpeed per second and may pass 1 by one frame's step before
			// stopping.
			prop.localScale+=new Vector3(scaleSpeed*Time.deltaTime,scaleSpeed*Time.deltaTime,scaleSpeed*Time.deltaTime);
			if(prop.localScale.x>=1){
				boxchange=false;
			}
		}
		if(boxmoveUp)
		{
			if(moveDis<5)
			{
				// Over one 0.5 s half swing, the box moves 0.03 × 0.5 = 0.015 units.
				box.transform.Translate(Vector3.up*0.03f*Time.deltaTime);
				moveDis+=10*Time.deltaTime;
			}
			else
			{
				boxmoveUp = false;
				boxmoveDown = true;
			}
		}
		if(boxmoveDown)
		{
			if(moveDis>0)
			{
				box.transform.Translate(Vector3.down*0.03f*Time.deltaTime);
				moveDis-=10*Time.deltaTime;
			}
			else
			{
				boxmoveDown = false;
				boxmoveUp = true; 
			}
		}
		if(down){
			// Keeps moving the box down until Stop, called by Invoke, clears the flag.
			box.transform.Translate(Vector3.down*3*Time.deltaTime);
		}
	}
	private void Stop(){
		down=false;
	}
}
