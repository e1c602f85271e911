/*
 * Fills three task labels with the texts for the stored taskLevel. A redraw happens only when
 * Global.update_taskLevel is set, which enabling the menu does, and the flag is cleared at once.
 */
using UnityEngine;

public class ShopMenuTask : MonoBehaviour {

	public UILabel task01;
	public UILabel task02;
	public UILabel task03;

	void OnEnable()
	{
		Global.update_taskLevel = true;
	}

	void Update()
	{
		if(Global.update_taskLevel)
		{
			Global.update_taskLevel = false;
			// The level defaults to 1; values outside 1–10 leave the labels as they were.
			switch(Global.data.DataReadInt("taskLevel",1))
			{
			case 1:
				task01.text = " 完成3次游戏 ";
				task02.text = " 升级一次武将 ";
				task03.text = " 累计达到5000分 ";
				break;
			case 2:
				task01.text = " 完成一次每日任务 ";
				task02.text = " 累积使用吸铁石6次 ";
				task03.text = " 进入一次金币奖励关 ";
				break;
			case 3:
				task01.text = " 累积击杀50名敌人 ";
				task02.text = " 单次游戏达到10000分 ";
				task03.text = " 使用三次超级翅膀 ";
				break;
			case 4:
				task01.text = " 累积完成5次游戏 ";
				task02.text = " 使用孙尚香完成一次游戏 ";
				task03.text = " 使用5次保护卷轴 ";
				break;
			case 5:
				task01.text = " 累积达到30000分 ";
				task02.text = " 累积空中飞行6次 ";
				task03.text = " 升级武将三次 ";
				break;
			case 6:
				task01.text = " 累积进入5次金币奖励关 ";
				task02.text = " 使用关羽完成一次游戏 ";
				task03.text = " 使用一次分数加倍+5 ";
				break;
			case 7:
				task01.text = " 累积变成矮人6次 ";
				task02.text = " 累积复活5次 ";
				task03.text = " 累积达到50000分 ";
				break;
			case 8:
				task01.text = " 单次游戏达到30000分 ";
				task02.text = " 使用少年孔明完成一次游戏 ";
				task03.text = " 累积变成巨人6次 ";
				break;
			case 9:
				task01.text = " 累积完成10次游戏 ";
				task02.text = " 累积获得80000分 ";
				task03.text = " 升级五次武将 ";
				break;
			case 10:
				task01.text = " 单次游戏达到50000分 ";
				task02.text = " 使用赵云完成一局游戏 ";
				task03.text = " 单次游戏中,每种道具获得一次 ";
				break;
			}
		}
	}
}
