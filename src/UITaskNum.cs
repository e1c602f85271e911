/*
 * Fills in the three task descriptions for the stored taskLevel and, for counted tasks still open,
 * a count/target progress string. The refresh runs whenever Global.update_taskLevel is set, which
 * enabling does.
 */
using UnityEngine;

public class UITaskNum : MonoBehaviour {
	public UILabel task01;
	public UILabel task02;
	public UILabel task03;
	
	public UILabel complete01;
	public UILabel complete02;
	public UILabel complete03;
	
	void OnEnable(){
		Global.update_taskLevel = true;
	}
	
	void Update () {
	    if(Global.update_taskLevel)
		{
			Global.update_taskLevel = false;
			Explan(Global.data.DataReadInt("taskLevel",1));
		}
	}
	
	private void Explan(int val){
		// All progress labels are cleared first, so a finished task or one without a counter shows
		// nothing; a level outside 1 to 10 leaves the task texts as they were.
		complete01.text = string.Empty;
		complete02.text = string.Empty;
		complete03.text = string.Empty;
		switch(val){
		case 1:
			task01.text = " 完成3次游戏 ";
			if(!Global.data.DataReadBool("task01",false)){
				// Progress is the stored counter over the target, e.g. gameTime 2 gives 2/3, and
				// it disappears once task01 is set.
				complete01.text = Global.data.DataReadInt("gameTime",0).ToString() + "/3";
			}
			task02.text = " 升级一次武将 ";
			task03.text = " 累计达到5000分 ";
			if(!Global.data.DataReadBool("task03",false)){
				// This reads the cumulative score key that UISettlement adds to.
				complete03.text = Global.data.DataReadInt("score",0).ToString() + "/5000";
			}
			break;
		case 2:
			task01.text = " 完成一次每日任务 ";
			task02.text = " 累积使用吸铁石6次 ";
			if(!Global.data.DataReadBool("task02",false)){
				complete02.text = Global.data.DataReadInt("suctionTime",0).ToString() + "/6";
			}
			task03.text = " 进入一次金币奖励关 ";
			break;
		case 3:
			task01.text = " 累积击杀50名敌人 ";
			if(!Global.data.DataReadBool("task01",false)){
				complete01.text = Global.data.DataReadInt("soldier",0).ToString() + "/50";
			}
			// This task has no stored counter, so no progress text is shown.
			task02.text = " 单次游戏达到10000分 ";
			task03.text = " 使用三次超级翅膀 ";
			if(!Global.data.DataReadBool("task03",false)){
				complete03.text = Global.data.DataReadInt("superWind",0).ToString() + "/3";
			}
			break;
		case 4:
			task01.text = " 累积完成5次游戏 "; 
			if(!Global.data.DataReadBool("task01",false)){
				// gameTime serves levels 1, 4 and 9, with targets 3, 5 and 10.
				complete01.text = Global.data.DataReadInt("gameTime",0).ToString() + "/5";
			}
			task02.text = " 使用孙尚香完成一次游戏 ";
			task03.text = " 使用5次保护卷轴 ";
			if(!Global.data.DataReadBool("task03",false)){
				complete03.text = Global.data.DataReadInt("protect",0).ToString() + "/5";
			}
			break;
		case 5:
			task01.text = " 累积达到30000分 ";
			if(!Global.data.DataReadBool("task01",false)){
				// The same score key serves levels 1, 5, 7 and 9, with targets 5000, 30000, 50000
				// and 80000.
				complete01.text = Global.data.DataReadInt("score",0).ToString() + "/30000";
			}
			task02.text = " 累积空中飞行6次 ";
			if(!Global.data.DataReadBool("task02",false)){
				complete02.text = Global.data.DataReadInt("flyTime",0).ToString() + "/6";
			}
			task03.text = " 升级武将三次 ";
			if(!Global.data.DataReadBool("task03",false)){
				// upgradeTime counts toward level 5 with target 3 and level 9 with target 5.
				complete03.text = Global.data.DataReadInt("upgradeTime",0).ToString() + "/3";
			}
			break;
		case 6:
			task01.text = " 累积进入5次金币奖励关 ";
			if(!Global.data.DataReadBool("task01",false)){
				complete01.text = Global.data.DataReadInt("goldTime",0).ToString() + "/5";
			}
			task02.text = " 使用关羽完成一次游戏 ";
			// Level 6 has a counter only for its first task.
			task03.text = " 使用一次分数加倍+5 ";
			break;
		case 7:
			task01.text = " 累积变成矮人6次 ";
			if(!Global.data.DataReadBool("task01",false)){
				complete01.text = Global.data.DataReadInt("smallTime",0).ToString() + "/6";
			}
			task02.text = " 累积复活5次 ";
			if(!Global.data.DataReadBool("task02",false)){
				complete02.text = Global.data.DataReadInt("reviveTime",0).ToString() + "/5";
			}
			task03.text = " 累积达到50000分 ";
			if(!Global.data.DataReadBool("task03",false)){
				complete03.text = Global.data.DataReadInt("score",0).ToString() + "/50000";
			}
			break;
		case 8:
			task01.text = " 单次游戏达到30000分 ";
			task02.text = " 使用少年孔明完成一次游戏 ";
			task03.text = " 累积变成巨人6次 ";
			if(!Global.data.DataReadBool("task03",false)){
				complete03.text = Global.data.DataReadInt("bigTime",0).ToString() + "/6";
			}
			break;
		case 9:
			task01.text = " 累积完成10次游戏 ";
			if(!Global.data.DataReadBool("task01",false)){
				complete01.text = Global.data.DataReadInt("gameTime",0).ToString() + "/10";
			}
			task02.text = " 累积获得80000分 ";
			if(!Global.data.DataReadBool("task02",false)){
				complete02.text = Global.data.DataReadInt("score",0).ToString() + "/80000";
			}
			task03.text = " 升级五次武将 ";
			if(!Global.data.DataReadBool("task03",false)){
				complete03.text = Global.data.DataReadInt("upgradeTime",0).ToString() + "/5";
			}
			break;
		case 10:
			// Level 10 shows no counters.
			task01.text = " 单次游戏达到50000分 ";
			task02.text = " 使用赵云完成一局游戏 ";
			task03.text = " 单次游戏中,每种道具获得一次 ";
			break;
		}
	}
}
