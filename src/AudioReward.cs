/*
 * Plays reward and menu sound effects on this GameObject's AudioSource. PlayRewardAudio maps each
 * AudioKind value to one clip field and plays it once. The call does nothing while the "sound"
 * setting in Global.data is false. Because one source is shared, a new call cuts off the previous
 * clip.
 */
using UnityEngine;
/// <summary>
/// 音频资源的管理，执行对应声音的播放
/// </summary>
public class AudioReward : MonoBehaviour {
	/// <summary>
	/// Inspector-assigned clips, one per AudioKind case.
	/// </summary>
	public AudioClip audio_openBox,audio_EatProp,audio_EatFont,audio_EatDrill,audio_EatCoin,audio_OpenGeneral;
	public AudioClip audio_TaskOver,audio_MenuCut,audio_SceneCut;
	public enum AudioKind{
		Audio_OpenBox,
		Audio_EatProp,
		Audio_EatFont,
		Audio_EatDrill,
		Audio_EatCoin,
		Audio_OpenGeneral,
		Audio_TaskOver,
		Audio_MenuCut,
		Audio_SceneCut,
	}
	void Start () {
		
	}
	
	/// <summary>
	/// 播放当前操作的音频若满足条件
	/// </summary>
	/// <param name="audioKind">Audio kind.</param>
	public void PlayRewardAudio(AudioKind audioKind)
	{
		// The setting is read fresh on each call rather than cached.
		if(!Global.data.DataReadBool("sound"))return;
		switch(audioKind){
		case AudioKind.Audio_OpenBox:
			audio.clip=audio_openBox;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_EatDrill:
			audio.clip=audio_EatDrill;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_EatFont:
			audio.clip=audio_EatFont;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_EatProp:
			audio.clip=audio_EatProp;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_EatCoin:
			audio.clip=audio_EatCoin;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_OpenGeneral:
			audio.clip=audio_OpenGeneral;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_TaskOver:
			audio.clip=audio_TaskOver;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_MenuCut:
			audio.clip = audio_MenuCut;
			audio.loop = false; 
			audio.Play();
			break;
		case AudioKind.Audio_SceneCut:
			audio.clip = audio_SceneCut;
			audio.loop = false;
			audio.Play();
			break;
		}
	}
}
