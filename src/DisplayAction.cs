/*
 * Loops two legacy animation clips: "ui" plays, then after five seconds "ui_A" plays, and when
 * that clip ends the cycle starts again. With gbv_automativally set, the loop starts on each
 * enable.
 */
using UnityEngine;

public class DisplayAction : MonoBehaviour
{
	private const string animation_showA = "ui";
	private const string animation_showB = "ui_A";
	public bool gbv_automativally;
	private Animation lav_animation;
	private float lfv_time;
	private bool lbv_animationA;
	private bool lbv_animationB;

	private void Start()
	{
		lav_animation = transform.animation;
	}

	private void OnEnable()
	{
		// OnEnable can run before Start, so the component is also looked up here.
		if (lav_animation == null)
		{
			lav_animation = transform.animation;
		}
		if (gbv_automativally)
		{
			Play();
		}
	}

	private void Update()
	{
		if (lbv_animationA)
		{
			lfv_time += Time.deltaTime;
			if (lfv_time >= 5f)
			{
				lav_animation.Play(animation_showB);
				lbv_animationB = true;
				lbv_animationA = false;
			}
		}
		if (lbv_animationB && !lav_animation.IsPlaying(animation_showB))
		{
			Play();
		}
	}

	public void Play()
	{
		lav_animation.Play(animation_showA);
		lbv_animationA = true;
		lbv_animationB = false;
		lfv_time = 0f;
	}
}
