/*
 * Shows the current role from Global.data ("caocao" by default) by setting its name sprite and
 * hiding the other four models. For four roles it also completes the second mission task when the
 * taskLevel matches and task02 is not yet set. Global is looked up by the tag_GameManager tag.
 */
using UnityEngine;
public class StatisticsMenuRoleShow : MonoBehaviour
{
	private Global myGlobal;
	public GameObject caocao;
	public GameObject sunshangxiang;
	public GameObject guanyu;
	public GameObject zhaoyun;
	public GameObject zhangjiao;
	public UISprite generalName;
	
	// Use this for initialization
	void Start()
	{
		// Start and OnEnable both look up Global, so either one running first finds it before the
		// mission calls.
		if (!myGlobal)
		{
			myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
		}
	}
	
	void OnEnable()
	{
		if (!myGlobal)
		{
			myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
		}
		switch (Global.data.DataReadString("currentRole", "caocao"))
		{
            case "caocao":
                Invoke("HideForCaocao", 0.01F);
				break;
            case "sunshangxiang":
                Invoke("HideForSunshangxiang", 0.01F);
				// Each role completes task 2 only at its own level: sunshangxiang at 4, guanyu at
				// 6, zhangjiao at 8 and zhaoyun at 10. These are the levels whose second task in
				// ShopMenuTask names that general.
				if(Global.data.DataReadInt("taskLevel",1) == 4 && !Global.data.DataReadBool("task02",false))
				{
					myGlobal.mission.Task004_2();
				}
				break;
            case "zhaoyun":
                Invoke("HideForZhaoyun", 0.01F);
				if(Global.data.DataReadInt("taskLevel",1) == 10 && !Global.data.DataReadBool("task02",false))
				{
					myGlobal.mission.Task010_2();
				}
				break;
            case "guanyu":
                Invoke("HideForGuanyu", 0.01F);
				if(Global.data.DataReadInt("taskLevel",1) == 6 && !Global.data.DataReadBool("task02",false))
				{
					 myGlobal.mission.Task006_2();
				}
				break;
            case "zhangjiao":
                Invoke("HideForZhangjiao", 0.01F);
				if(Global.data.DataReadInt("taskLevel",1) == 8 && !Global.data.DataReadBool("task02",false))
				{
					 myGlobal.mission.Task008_2();
				}
				break;
		}
	}
	
	/// <summary>
	/// Each HideFor method sets the name sprite, resizes it to the sprite's pixels, and deactivates
	/// every model except its own.
	/// </summary>
	void HideForCaocao()
	{
		generalName.spriteName = "generalName_caocao";
		generalName.MakePixelPerfect();
		guanyu.SetActiveRecursively(false);
		zhaoyun.SetActiveRecursively(false);
		zhangjiao.SetActiveRecursively(false);
		sunshangxiang.SetActiveRecursively(false);
	}
	void HideForSunshangxiang()
	{
		generalName.spriteName = "generalName_sunshangxiang";
		generalName.MakePixelPerfect();
		guanyu.SetActiveRecursively(false);
		zhaoyun.SetActiveRecursively(false);
		zhangjiao.SetActiveRecursively(false);
		caocao.SetActiveRecursively(false);
	}
	void HideForZhaoyun()
	{
		generalName.spriteName = "generalName_zhaoyun";
		generalName.MakePixelPerfect();
		guanyu.SetActiveRecursively(false);
		sunshangxiang.SetActiveRecursively(false);
		zhangjiao.SetActiveRecursively(false);
		caocao.SetActiveRecursively(false);
	}
	void HideForGuanyu()
	{
		generalName.spriteName = "generalName_guanyu";
		generalName.MakePixelPerfect();
		sunshangxiang.SetActiveRecursively(false);
		zhaoyun.SetActiveRecursively(false);
		zhangjiao.SetActiveRecursively(false);
		caocao.SetActiveRecursively(false);
	}
	void HideForZhangjiao()
	{
		// The zhangjiao role shows the font_kongming sprite, which matches the level-8 task text
		// naming 少年孔明.
		generalName.spriteName = "font_kongming";
		generalName.MakePixelPerfect();
		sunshangxiang.SetActiveRecursively(false);
		zhaoyun.SetActiveRecursively(false);
		guanyu.SetActiveRecursively(false);
		caocao.SetActiveRecursively(false);
	}
}
