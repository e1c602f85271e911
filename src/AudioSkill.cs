/*
 * Plays the single super-jump sound effect, gated by the "sound" setting.
 */
using UnityEngine;
/// <summary>
/// 超级跳技能执行时播放相应的声音
/// </summary>
public class AudioSkill : MonoBehaviour {
	public AudioClip audio_jumpH;
	public enum AudioKind{
		Audio_jumpH,
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
	/// <summary>
	/// 播放语音
	/// </summary>
	/// <param name="audioKind">Audio kind.</param>
	public void PlayRewardAudio(AudioKind audioKind)
	{
		// Returns silently when sound is disabled in Global.data.
		if(!Global.data.DataReadBool("sound"))return;
		switch(audioKind){
		case AudioKind.Audio_jumpH:
			audio.clip=audio_jumpH;
			audio.loop=false;
			audio.Play();
			break;
		}
	}
}
