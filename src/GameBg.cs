/*
 * The background behind the track: bright for the normal track, dark for the boss and gold-coin map.
 * MapManager reaches it through Instance, which Awake sets.
 */
using UnityEngine;

public class GameBg : MonoBehaviour {
	
	private static GameBg instance;
	
	public GameObject brightBg;
	public GameObject darkBg;
	
	void Awake()
	{
		instance = this;
	}
	
	public static GameBg Instance
	{
		get
		{
			return instance;
		}
	}
	
	public void Bright()
	{
		NGUITools.SetActive(brightBg, true);
		NGUITools.SetActive(darkBg, false);
	}
	
	public void Dark()
	{
		NGUITools.SetActive(brightBg, false);
		NGUITools.SetActive(darkBg, true);
	}
}
