/*
 * Drives a boss through two phases. Outside the boss level it stays hidden until BossCatchUp shows
 * it. Update then moves its level root forward to pointWin, where the boss plays its die clip.
 * JoinBossLevel and QuitBossLevel each turn that root 180 degrees and move it between
 * bossPoint_stone and pointBack. QuitBossLevel also stops any coroutine the join started. BossStop
 * gates all per-frame work, key input only triggers side-shift clips outside the boss level, and
 * sounds go through PlayAudio, which checks the saved sound setting first.
 */
using UnityEngine;

public class BossManager : MonoBehaviour
{
	private enum State
	{
		State_Null,
		State_CatchUp,
		State_BackWard,
	}

	private enum Key
	{
		Key_Null,
		Key_Left,
		Key_Right,
	}

    private enum AudioKind
    {
        Audio_Dash,
        Audio_Injured,
		Audio_Stone,
		Audio_StoneEffect,
        Audio_Fail,
    }
	
	private const string animation_run = "run";
	private const string animation_leftShift = "left";
	private const string animation_rightShift = "right";
	private const string animation_meat = "idle";
	private const string animation_miss = "miss";
	private const string animation_attack = "attack";
	private const string animation_injure = "injured";
	private const string animation_dash = "dash";
	private const string animation_fail = "fail";
	private const string animation_die = "die";

	private const string tag_stone = "tag_stone";

	public Animation skillAnimation;

	public Transform bossRender;

	public Transform stonePoint01;
	public Transform stonePoint02;
	public Transform stonePoint03;
	private Transform stonePoint;
	public GameObject stone00;
	public GameObject stone01;
	public GameObject stone02;
	public Transform bossPoint_stone;

	private int randomPoint_a;
	private int randomPoint_b;
	private int randomPoint_c;
	private float randomKind;

	public float speed_dash;
	public Transform target_dash;

	public float speed_fail;

	public Transform groundHeight;
	public Transform airHeight;

	public Transform pointL;
	public Transform pointI;
	public Transform pointR;
	public Transform pointFont;
	public Transform pointBack;
	public Transform pointWin;

	public Transform myBoss;
	public Transform bossLevelTransform;
	private Transform myTransform;
	public Transform anmationBoss;
	public Transform bossUp;

	private State myState = State.State_Null;
	private float mySpeed = 7f;
	
	private string nextAnimation = string.Empty;

	public bool BossStop = true;

    public AudioClip audio_dash;
    public AudioClip audio_injured;
    public AudioClip audio_fail;
    
    /// <summary>
    /// Returns without playing when the saved "sound" setting is false, and treats an unset key as
    /// on. Only dash, fail and injured have clips here; the stone kinds fall through the switch and
    /// play nothing.
    /// </summary>
    private void PlayAudio( AudioKind audioKind )
    {
        if (!Global.data.DataReadBool( "sound", true ))
        {
            return;
        }

        switch ( audioKind )
        {
            case AudioKind.Audio_Dash:
                audio.clip = audio_dash;
                audio.loop = false;
                audio.Play();
                break;
            case AudioKind.Audio_Fail:
                audio.clip = audio_fail;
                audio.loop = false;
                audio.Play();
                break;
            case AudioKind.Audio_Injured:
                audio.clip = audio_injured;
                audio.loop = false;
                audio.Play();
                break;
        }
    }

	private void Start ()
	{
		myTransform = transform;
		// These are speed multipliers on the legacy Animation states: side shifts at half speed,
		// run at double and attack at triple.
		myBoss.animation[animation_leftShift].speed = 0.5f;
		myBoss.animation[animation_rightShift].speed = 0.5f;
		myBoss.animation[animation_run].speed = 2f;
		myBoss.animation[animation_attack].speed = 3f;
		InitPrelude ();
	}

    private void PlaySkillAnimation()
    {
        skillAnimation.gameObject.SetActiveRecursively(true);
        skillAnimation.Play();
    }

    private void StopSkillAnimation()
    {
        skillAnimation.gameObject.SetActiveRecursively(false);
        skillAnimation.Stop();
    }

	/// <summary>
	/// Resets placement without changing myState: the level root goes back to pointBack and this
	/// object snaps to pointI's position and rotation. It also clears BossStop, so Update runs
	/// again.
	/// </summary>
	private void BossInitData ()
	{
		BossStop = false;
		
		bossLevelTransform.position = pointBack.position;
		myTransform.position = pointI.position;
		myTransform.rotation = pointI.rotation;
	}

	/// <summary>
	/// Start calls this too. It hides the chasing model while the separate anmationBoss plays its
	/// idle clip.
	/// </summary>
	public void InitPrelude ()
	{
		BossInitData ();
		myBoss.gameObject.SetActiveRecursively (false);
		anmationBoss.animation.Play (animation_meat);
	}

	public void MeatMiss ()
	{
		anmationBoss.animation.Play (animation_miss);
	}

	public void Play ()
	{
		BossStop = false;
	}

	public void StopAnimation ()
	{
		myBoss.animation.Stop ();
	}
	
	public void Die (int kind)
	{
		switch (kind) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		}
	}

	public void JoinBossLevel ()
	{
		// This 180-degree turn is undone by the matching turn in QuitBossLevel, so the two calls
		// must come in pairs.
		bossLevelTransform.Rotate (Vector3.up, 180f);
		myTransform.position = pointI.position;
		myTransform.rotation = pointI.rotation;
		myTransform.localScale = new Vector3 (1f, 1f, 1f);
		
		bossLevelTransform.position = bossPoint_stone.position;
		myBoss.animation.Play (animation_run);

		myState = State.State_Null;
		// The coroutine is started by name with 5f as its argument, so the StopAllCoroutines call
		// in QuitBossLevel can end it.
		StartCoroutine ("Attack", 5f);
	}

	public void QuitBossLevel ()
	{
		StopAllCoroutines ();
		bossLevelTransform.Rotate (Vector3.up, 180f);
		// The boss is drawn at 0.6 scale outside the boss level and at 1 inside it.
		myTransform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
		BossInitData ();
		myBoss.animation.Play (animation_run);
	}

	public void Revive ()
	{
		myBoss.gameObject.SetActiveRecursively (false);
	}

	/// <summary>
	/// Maps a lane number to its anchor: 1 gives pointR, 2 gives pointI and 3 gives pointL. Any
	/// other value returns null.
	/// </summary>
	private Transform TargetTransform (int way)
	{
		switch (way) {
		case 1:
			return pointR;
		case 2:
			return pointI;
		case 3:
			return pointL;
		}
		return null;
	}

	private void Left ()
	{
		// Side shifts are skipped while the die clip plays, so they cannot cut it off.
		if (!myBoss.animation.IsPlaying (animation_die)) {
			myBoss.animation.Play (animation_rightShift);
		}
	}
	
	private void Right ()
	{
		if (!myBoss.animation.IsPlaying (animation_die)) {
			myBoss.animation.Play (animation_leftShift);
		}
	}

	private void Update ()
	{
		if (BossStop) {
			return;
		}
		
		// Replays nextAnimation whenever no clip is playing, as long as one has been set.
		if (!myBoss.animation.isPlaying && nextAnimation != string.Empty) {
			myBoss.animation.Play (nextAnimation);
		}
		
		switch (myState) {
		case State.State_CatchUp:
			// Moves the level root forward at mySpeed, 7 units per second. The 0.2 radius makes a
			// window 0.4 wide. At 1/60 s per frame each step is about 0.12, so the root lands
			// inside it, but frames longer than about 0.057 s can step over it. On arrival the
			// root snaps to pointWin and the state drops to State_Null, which stops the movement.
			bossLevelTransform.Translate (Vector3.forward * mySpeed * Time.deltaTime);
			if (Vector3.Distance (bossLevelTransform.position, pointWin.position) < 0.2f) {
				bossLevelTransform.position = pointWin.position;
				myState = State.State_Null;
				myBoss.animation.CrossFade (animation_die);
			}
			break;
		}
	}

	private void Dashing ()
	{
        if (!Global.IsBossLevel)
        {
            return;
        }
        myBoss.animation.Play(animation_dash);
        PlayAudio(AudioKind.Audio_Dash);
        PlaySkillAnimation();
	}

	public void KeyLeft (int way)
	{
		if (Global.IsBossLevel) {
			return;
		}
		// The shift clip starts 0.05 s later, through Invoke by method name.
		Invoke ("Left", 0.05f);
	}
	
	public void KeyRight (int way)
	{
		if (Global.IsBossLevel) {
			return;
		}
		Invoke ("Right", 0.05f);
	}

	public void BossCatchUp ()
	{
		myBoss.gameObject.SetActiveRecursively (true);
		myBoss.animation.Play (animation_run);
		bossLevelTransform.position = pointBack.position;
		// Update moves the root toward pointWin for as long as this state holds.
		myState = State.State_CatchUp;
	}

	public void BossBackWard ()
	{
		if (Global.IsBossLevel) {
			return;
		}
		// Update has no branch for this state, so setting it halts the catch-up movement.
		myState = State.State_BackWard;
	}

}
