/*
 * Shows one general by hiding the other three, based on Global.data_showGeneral, and plays the
 * open-general sound.
 */
using UnityEngine;

public class ShowRole : MonoBehaviour
{
	public AudioReward audioRewar;
	public GameObject sunshangxiang;
	public GameObject guanyu;
	public GameObject zhaoyun;
	public GameObject zhangjiao;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	void OnEnable()
	{    
		// The hiding runs through Invoke after 0.01 s instead of right away. Values 1 to 4 map to
		// sunshangxiang, zhaoyun, guanyu and zhangjiao, and any other value hides nothing.
		switch(Global.data_showGeneral)
		{
		case 1:
			Invoke("HideForSunshangxiang",0.01F);
			break;
		case 2:
			Invoke("HideForZhaoyun",0.01F);
			break;
		case 3:
			Invoke("HideForGuanyu",0.01F);
			break;
		case 4:
			Invoke("HideForZhangjiao",0.01F);
			break;
		}
		audioRewar.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
	}
	
	void HideForSunshangxiang()
	{
		guanyu.SetActiveRecursively(false);
		zhaoyun.SetActiveRecursively(false);
		zhangjiao.SetActiveRecursively(false);
	}
	void HideForZhaoyun()
	{
		guanyu.SetActiveRecursively(false);
		sunshangxiang.SetActiveRecursively(false);
		zhangjiao.SetActiveRecursively(false);
	}
	void HideForGuanyu()
	{
		sunshangxiang.SetActiveRecursively(false);
		zhaoyun.SetActiveRecursively(false);
		zhangjiao.SetActiveRecursively(false);
	}
	void HideForZhangjiao()
	{
		sunshangxiang.SetActiveRecursively(false);
		zhaoyun.SetActiveRecursively(false);
		guanyu.SetActiveRecursively(false);
	}
	/// <summary>
	/// Deactivates this object when called.
	/// </summary>
	void Close()
	{
		NGUITools.SetActive(gameObject,false);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
