/*
 * Plays the character's action sound effects on this GameObject's AudioSource (the legacy `audio`
 * property). PlayActionAudio picks one of the clip fields from an AudioKind value and does nothing
 * while the "sound" setting in Global.data is false. Every kind shares the one source, so starting
 * a new sound replaces the clip that is playing. Audio_Fly is the only looping clip;
 * StopActionAudio ends it or any other sound.
 */
using UnityEngine;

/// <summary>
/// 动作执行时的相应声音
/// </summary>
public class AudioAction : MonoBehaviour {
	/// <summary>
	/// Clip fields are assigned in the Inspector and matched to AudioKind by the switch below.
	/// </summary>
	public AudioClip audio_Run_a,audio_CutWay,audio_Jump_boy,audio_Jump_gril,audio_Grass,audio_Objest,audio_Car,audio_Roll;
	public AudioClip audio_Attak,audio_HitFlyBoy,audio_HitFlyGril,audio_SuperJump,audio_Superfly;
	public enum AudioKind{
		Audio_Run_A,
		Audio_CutWay,
		Audio_Jump_Gril,
		Audio_Jump_Boy,
		Audio_Grass,
		Audio_Car,
		Audio_Objest,
		Audio_Roll,
		Audio_Attack,
		Audio_HitFlyGril,
		Audio_HitFlyBoy,
		Audio_SuperJump,
		Audio_Fly,
	}
	void Start () {
	}
	/// <summary>
	/// 播放人物动作声音
	/// </summary>
	/// <param name="audioKind">声音种类.</param>
	public void PlayActionAudio(AudioKind audioKind)
	{
		// Reads the setting on every call, so turning sound off takes effect on the next action.
		if(!Global.data.DataReadBool("sound"))return;
		switch(audioKind){
		case AudioKind.Audio_Run_A:
			break;
		case AudioKind.Audio_Roll:
			audio.clip=audio_Roll;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_CutWay:
			audio.clip=audio_CutWay;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_Jump_Gril:
			audio.clip=audio_Jump_gril;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_Jump_Boy:
			audio.clip=audio_Jump_boy;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_Car:
			audio.clip=audio_Car;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_Objest:
			audio.clip=audio_Objest;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_Attack:
			audio.clip=audio_Attak;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_HitFlyBoy:
			audio.clip=audio_HitFlyBoy;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_HitFlyGril:
			audio.clip=audio_HitFlyGril;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_SuperJump:
			audio.clip=audio_SuperJump;
			audio.loop=false;
			audio.Play();
			break;
		case AudioKind.Audio_Fly:
			audio.clip=audio_Superfly;
			// Loops until StopActionAudio is called or another kind replaces the clip.
			audio.loop=true;
			audio.Play();
			break;
		}
	}
	/// <summary>
	/// Stops whatever clip the shared AudioSource is playing.
	/// </summary>
	public void StopActionAudio(){
		audio.Stop();
	}
}
