using UnityEngine;

/// <summary>
/// 游戏的背景音乐，取决于player的属性设置，满足就播放。
/// </summary>
public class AudioBackground : MonoBehaviour {
	public AudioClip[] bgMusic;//背景音乐
	// Use this for initialization
	void Start () {
		PlayBackgroundMusic();
	}
	/// <summary>
	/// 播放背景音乐
	/// </summary>
	public void PlayBackgroundMusic(){
		if (Global.data.DataReadBool("music")) {
						audio.clip = bgMusic [0];
						audio.Play ();
				}
	}
	/// <summary>
	/// 停止背景音乐
	/// </summary>
	public void StopBackgroundMusic(){
		audio.Stop ();
	}

}
