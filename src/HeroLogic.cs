/*
 * Drives the runner hero's gameplay. It resets and starts a run, and it turns trigger contacts
 * into lane changes, skill pickups, deaths, map swaps and rewards. Start finds Global, Prelude and
 * MapManager by scene tag and calls InitPrelude. ChallengeStart resets the run and then calls
 * StartPrelude, and touching a tag_start trigger schedules StartGame three seconds later. Lane
 * position lives in curWay, lastWay and myKey: KeyLeft and KeyRight move it, while ColisionCar and
 * CollisionStagger push it back and lock input through the static colliderMove flag. Timed steps
 * such as death UI, fly cleanup and game start run through Unity Invoke by method name, so
 * CancelInvoke in the reset and death paths drops any pending ones.
 */
using UnityEngine;

public class HeroLogic : MonoBehaviour
{

    /// <summary>
    /// Unlike the other tags this one is public. In super-big mode, a collider with this tag
    /// deactivates its grandparent object and is knocked away as a slope object.
    /// </summary>
    public const string tag_slope     = "slope_01";

    /// <summary>
    /// 前面路过马车
    /// </summary>
    const string tag_car        = "tag_car";

    /// <summary>
    /// 前面路过萨法罗路牌
    /// </summary>
    const string font           = "tag_Font";

    //=====================氏部关卡==========================
    const string fence          = "fence_01";//============砍栏杆01 .砍掉人摔死 

    /// <summary>
    /// Outside super-big mode, touching this tag kills the hero with kind 1 unless the hero is
    /// rolling or super-small.
    /// </summary>
    const string shortDoor      = "dor_s_01";//============砍豆腐卷01 .砍掉人摔死

    const string transfer       = "tag_transfer";//========切换赛道01  .预留
    /// <summary>
    /// Outside super-big and fly modes, touching this tag always calls AbsoluteDeath(1), the same
    /// as fence.
    /// </summary>
    const string wallColumn     = "tag_wallColumn";//======切换赛道02  .切换赛道死

    //=====================注释==========================
    const string pillar         = "tag_pillar";
    /// <summary>
    /// Touching pillar or grass only makes the hero stagger and never kills.
    /// </summary>
    const string grass          = "tag_grass";

    //地图切换碰撞交换
    const string map01          = "tag_map01";//==========用于地图切换.碰到此标签的编号为01
    /// <summary>
    /// Touching map01 calls CutMap(2) and touching map02 calls CutMap(1), so each tag switches to
    /// the other segment. The boss and fly pairs below follow the same crossed pattern.
    /// </summary>
    const string map02          = "tag_map02";//==========用于地图切换.碰到此标签的编号为02
    const string bossMap01      = "tag_bossMap01";//==========用于Boss地图切换.碰到此标签的编号为01
    const string bossMap02      = "tag_bossMap02";//==========用于Boss地图切换.碰到此标签的编号为02
    const string flyMap01       = "tag_flyMap01";//==========用于飞行地图切换.碰到此标签的编号为01
    const string flyMap02       = "tag_flyMap02";//==========用于飞行地图切换.碰到此标签的编号为02

    //清场景中的石头专用
    const string meat           = "tag_meat";

    /// <summary>
    /// Touching this tag schedules StartGame three seconds later and deactivates the trigger
    /// object, so it fires only once.
    /// </summary>
    const string start          = "tag_start";

    /// <summary>
    /// Touching this tag makes the hero wait and plays the begin action, then deactivates the
    /// trigger.
    /// </summary>
    const string bossFocus      = "tag_bossFocus";

    //到首饰店BOSS关卡的那两块石头
    const string tag_stone      = "tag_stone";

    //到Boss关卡踩到BOSS（进入boss关卡）
    const string tag_boss       = "tag_boss";

    //到Boss关卡出了BOSS
    const string tag_coinOver    = "tag_coinOver";

    /// <summary>
    /// Holds the last requested dodge direction. ColisionCar reads it to choose the bounce-back
    /// direction, and CollisionStagger, KeyReset and the reset paths set it back to Key_Null.
    /// </summary>
    enum Keys{ Key_Null, Key_Left, Key_Right }
    Keys myKey = Keys.Key_Null;

    public AudioReward  audioRewar;
    public AudioSkill   audioSkill;

    /// <summary>
    /// Receives the struck object's transform and its object kind when the hero hits something in
    /// super-big mode.
    /// </summary>
    public ByFly byfly;
    Global      myGlobal;
    Prelude     prelude;

    /// <summary>
    /// ColisionCar sets this when the hero is not super-big, and while it is true KeyLeft and
    /// KeyRight ignore input. KeyReset, Revive, StartPrelude, PropFly, SuperFly and AbsoluteDeath
    /// clear it. Because it is static, every HeroLogic instance shares the one value.
    /// </summary>
    public static bool colliderMove = false;

    // Use this for initialization
    void Start ()
    {
        // These lookups need objects tagged tag_GameManager, tag_Prelude and tag_Map to exist when
        // Start runs. The lookup for map also overwrites any MapManager assigned in the Inspector.
        myGlobal    = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
        prelude     = GameObject.FindGameObjectWithTag("tag_Prelude").GetComponent<Prelude>();
        map         = GameObject.FindGameObjectWithTag("tag_Map").GetComponent<MapManager>();

        // InitPrelude uses myGlobal, prelude and map, so it has to run after the three lookups
        // above.
        InitPrelude();
    }
    
    /* 换人/选关update***********************START*****************************/
    public void Home()
    {
        // The test level index goes back to 0 before the usual reset, so returning home does not
        // keep a chosen level.
        map.testLevelLevel = 0;
        InitPrelude();
    }

    //主场景挑战按钮;   继续游戏/暂停菜单继续游戏
    public void ChallengeStart()
    {
        // CancelInvoke with no arguments drops every pending Invoke on this behaviour. A
        // StartGame, DieUI or FlyOverInit scheduled in an earlier run therefore cannot fire into
        // the new one.
        CancelInvoke();

        //移除加速buff
        if ( Global.Skill_SuperBig )
        {
            // The scale is reset only when the big flag was set, so a hero already at normal size
            // is not rescaled.
            Global.Skill_SuperBig = false;
            myAction.ResetBigScale();
        }

        if ( Global.Skill_SuperSmall )
        {
            Global.Skill_SuperSmall = false;
            myAction.ResetSmallScale();
        }

        // Stops any death animation on the start action and returns it to its start position
        // before the scene objects are re-initialised.
        gsv_startAction.OverDieAction();
        gsv_startAction.ResetPostion();

        {
            myGlobal.ui.DestoryFlySkillButton();
            myGlobal.ui.DestoryScoreSkillButton();

            // Player control stays off through the reset. Among these methods, only Revive turns
            // it back on.
            Global.ControlIsAvtive = false;

            map.InitLevelState();
            map.Init();
            prelude.DisplayAll();
            boss.InitPrelude();
            myAction.InitPrelude();
            cameraTransfrom.InitState();

            // Both half-collision flags must start false. Otherwise the first single-side hit of
            // the new run would be treated as a both-sides hit in CanEscapeDeath.
            LeftHalfOfCollision = false;
            RightHalfOfCollision = false;

            myGlobal.ui.HideSkillBar();

            Global.Skill_SuctionGold = false;
            Global.Skill_Fly = false;
            Global.Skill_SuperJump = false;

            // Game data is re-initialised only after the map, boss, hero and camera have been
            // reset.
            myGlobal.InitGameData();

            // Unlike Home, this path goes straight on to StartPrelude, which sets Global.Game and
            // starts the intro.
            StartPrelude();
        }
    }

    public void Pause()
    {
        // While Global.Pause is true, KeyLeft, KeyRight and KeyJump return early, so input is
        // blocked as well as hero actions.
        Global.Pause = true;
        myAction.ActionStop = true;
    }

    public void Continue()
    {
        // Clears exactly the two flags that Pause sets. Death also sets Global.Pause, and there
        // Revive is what clears it.
        Global.Pause = false;
        myAction.ActionStop = false;
    }

    public void InitPrelude()
    {
        // Performs the same reset as ChallengeStart without starting the intro, and it also ends
        // invincibility through SuperManOver.
        CancelInvoke();

        //移除加速buff
        if ( Global.Skill_SuperBig )
        {
            Global.Skill_SuperBig = false;
            myAction.ResetBigScale();
        }

        if ( Global.Skill_SuperSmall )
        {
            Global.Skill_SuperSmall = false;
            myAction.ResetSmallScale();
        }
        //成就移除
        if(Global.SkillSuperman)
        {
            SuperManOver();
        }

        gsv_startAction.OverDieAction();
        gsv_startAction.ResetPostion();

        myGlobal.ui.DestoryFlySkillButton();
        myGlobal.ui.DestoryScoreSkillButton();

        Global.ControlIsAvtive = false;

        map.InitLevelState();
        map.Init();
        prelude.DisplayAll();
        boss.InitPrelude();
        myAction.InitPrelude();
        cameraTransfrom.InitState();

        LeftHalfOfCollision = false;
        RightHalfOfCollision = false;

        myGlobal.ui.HideSkillBar();

        Global.Skill_SuctionGold = false;
        Global.Skill_Fly = false;
        Global.Skill_SuperJump = false;

        myGlobal.InitGameData();
    }

    public void StartPrelude()
    {
        // Global.Game must be true for SuperFlyOver to do anything. The hero's actual running
        // starts later, in StartGame.
        Global.Game = true;

        myGlobal.ui.SoldierBarOver();

        myAction.StartPrelude();

        // Clears any lane-input lock left over from a collision in the previous run.
        colliderMove = false;
    }

    void StartGame()
    {
        // Called only by name through Invoke, three seconds after a tag_start contact, so renaming
        // it would silently stop the run from starting.
        gsv_startAction.StopBeginAction();
        gsv_startAction.OverDieAction();

        // Unpauses the game and enables skills before the hero, camera, boss and map begin moving.
        Global.Pause = false;
        Global.SkillIsActive = true;

        myAction.Play();
        cameraTransfrom.RotateToNormal();

        boss.Play();
        map.StartGame();

        // The lane state goes back to the middle, so the first KeyLeft moves to Way_L and the
        // first KeyRight to Way_R.
        myKey = Keys.Key_Null;
        curWay = RunWay.Way_I;

        myGlobal.ui.DisplaySkillButton();
    }


    /// <summary>
    /// 判断是否可以不通过闪躲确定角色死亡
    /// </summary>
    public void CanEscapeDeath(int kind = 1)
    {
        //飞行从碰撞墙壁的技能不会因为碰墙而死亡
        if ( Global.Skill_Fly ) 
        {
            // While flying, no half-collision can kill or stagger the hero.
            return;
        }

        // Only a hit on both halves is fatal; a single half, when not invincible, becomes a
        // stagger through CollisionFont. Example: IfLeftHalfOfCollision(1) with the right flag
        // false leads to CollisionFont. A later IfRightHalfOfCollision(1) before any reset finds
        // both flags true and calls AbsoluteDeath(1).
        if( LeftHalfOfCollision && RightHalfOfCollision )
        {
            AbsoluteDeath( kind );
        }
        else if( !Global.SkillSuperman )
        {
            CollisionFont();
        }
    }

    /// <summary>
    /// 判断角色是否死亡/绝对死亡(直接更改死亡值对应的逻辑)
    /// </summary>
    /// <param name="kind">Kind//死亡类型: 0-撞前方摔死 1-撞激怒人撞死 2-撞车死(8段表情)</param>
    public void AbsoluteDeath( int kind )
    {
        // These two are cleared before the early return, so even a call made while flying or
        // already dead unlocks lane input.
        colliderMove = false;
        myKey = Keys.Key_Null;

        // A hero that is flying or already dead cannot die again, which stops DieUI from being
        // scheduled twice.
        if ( Global.Skill_Fly || Global.Die )    return;

        //成就系统的实现，当玩家处于无敌状态时，撞车立即复活，
        if(Global.SkillSuperman)
        {
            // When invincible, the hit consumes invincibility instead of killing. The hero goes
            // through Revive, which restores control and clears most buffs, and the method returns
            // before Global.Die is set.
            myGlobal.ui.HideSkillBar();
            SuperManOver();
            LeftHalfOfCollision = false;
            RightHalfOfCollision = false;
            Revive();
            myAction.CloseAuraEffect();
            return;
        }

        // Dropping all coroutines and pending invokes also drops any scheduled skill cleanup or
        // FlyOverInit, so none of them runs during death.
        StopAllCoroutines();
        CancelInvoke();

        myGlobal.ui.HideSkillBar();
        Global.Die                  = true;
        Global.ControlIsAvtive      = false;
        // Pausing here also blocks KeyLeft, KeyRight and KeyJump until Revive clears the flag.
        Global.Pause                = true;
        myAction.Die( kind );

        // Only kind 0 also plays the start action's death animation. Kinds 1 and 2 rely on
        // myAction.Die alone.
        switch ( kind )
        {
            case 0:
                gsv_startAction.PlayDieAction();
                break;
            default:
                break;
        }

        myGlobal.ui.DestoryFlySkillButton();//摔死和撞死都销毁技能按钮
        myGlobal.ui.DestoryScoreSkillButton();

        // This has to stay after the CancelInvoke above, otherwise it would be cancelled at once.
        // DieUI runs two seconds later.
        Invoke("DieUI", 2 );
        // Forces a full garbage collection while the game is paused on death.
        System.GC.Collect();
    }

    private void DieDrill()
    {
        myGlobal.ui.GameOver();
        Global.addTimes = 0;
    }

    private void DieUI()
    {
        // Runs by name two seconds after AbsoluteDeath. It raises the revive-bar flag and shows
        // the death UI, and it also stops the boss animation.
        Global.update_reviveBar = true;
        myGlobal.ui.Death();
        myAction.attackPerson = false;
        boss.StopAnimation();
    }

    public void Revive()
    {
        // Undoes the flags that AbsoluteDeath set: the input lock, Pause, lost control and Die.
        colliderMove = false;
        Global.Pause = false;
        Global.ControlIsAvtive = true;
        Global.Die = false;

        {
            //Clear Stones when Revive
            map.ClearStone();

            // The boss is revived and the skill bar hidden right after the stones are cleared,
            // before any buff is removed.
            boss.Revive();
            myGlobal.ui.HideSkillBar();

            //移除金币吸附
            if ( Global.Skill_SuctionGold ) {
                // Each buff is ended through its own Over method when its flag is set. Fly is only
                // cleared as a flag.
                SuperCoinOver();
            }

            //移除迷雾飞机buff
            Global.Skill_Fly = false;

            //移除跳跃技能buff
            if ( Global.Skill_SuperJump )
            {
                SuperJumpOver();
            }

            //移除缩小buff
            if ( Global.Skill_SuperSmall )
            {
                SuperSmallOver();
            }

            // In a boss level the start action is left where it is. Elsewhere it is stopped and
            // returned to its start position.
            if ( !Global.IsBossLevel )
            {
                gsv_startAction.OverDieAction();
                gsv_startAction.ResetPostion();
            }            

            myGlobal.ui.GameMenu_white();

            myAction.PlayReviveAnimation();

            // Both half-collision flags are cleared before myAction.Revive, so the revived hero
            // starts with no hit recorded.
            ResetLeftHalfOfCollision();
            ResetRightHalfOfCollision();
            myAction.Revive();
        }
    }
    //按钮控制逻辑***********************************************
    //进入金币技能关卡
    public void JoinGoldLevel()
    {
        //清除身上的buff
        myGlobal.ui.HideSkillBar();
        // Entering the coin level strips every buff first. The level ends in OnTriggerExit when
        // the hero leaves a tag_coinOver trigger.
        Global.Skill_SuctionGold = false;
        Global.Skill_Fly = false;
        Global.Skill_SuperJump = false;

        Global.DoubleGoldSkill = false;

        if ( Global.Skill_SuperBig )
        {
            Global.Skill_SuperBig = false;
            myAction.ResetBigScale();
            // The camera is restored only if a size buff was active, because only those buffs
            // change its state.
            cameraTransfrom.RestartNormalState();
        }
        if ( Global.Skill_SuperSmall )
        {
            Global.Skill_SuperSmall = false;
            myAction.ResetSmallScale();
            cameraTransfrom.RestartNormalState();
        }
        myGlobal.ui.GameMenu_white();

        Global.IsCoinLevel = true;
        map.DisplayGoldMap();
        myAction.TransferCoin();
    }
        
    public void KeyReset()
    {
        // Clears the pending direction and unlocks lane input without touching the current lane.
        myKey = Keys.Key_Null;
        colliderMove = false;
    }

    /// <summary>
    /// Three lanes: left, middle (Way_I) and right. GetWay maps them to 1, 2 and 3. lastWay keeps
    /// the lane from before the latest switch, so CollisionStagger can send the hero back to it.
    /// </summary>
    enum RunWay     { Way_L, Way_I, Way_R };
    RunWay curWay = RunWay.Way_I;
    RunWay lastWay = RunWay.Way_I;

    public MapManager   map;
    public HeroAction   myAction;
    public BossManager  boss;
    public HeroStartAction gsv_startAction;
    public CameraTransfrom cameraTransfrom;
    /// <summary>
    /// These are set by IfLeftHalfOfCollision and IfRightHalfOfCollision and checked together in
    /// CanEscapeDeath. The reset paths, Revive and the invincible-death path clear them.
    /// </summary>
    bool LeftHalfOfCollision  = false;
    bool RightHalfOfCollision = false;

    /// <summary>
    /// Scratch value reused for both the stored "wing" count and the stored "fontNum" count.
    /// </summary>
    int tempfontnum = 0;

    /// <summary>
    /// Scratch value for the gold total in everyAward.
    /// </summary>
    int temp;

    enum enum_skill
    {
        superBig,
        superSmall,
        superSuction,
        superJump,
        superFly,
    };

    /// <summary>
    /// 根据当前角色取技能持续时间
    /// </summary>
    int GetSkillTime(enum_skill _skill)
    {
        // Reads the stored current role, falling back to a default role key, and returns that
        // role's stored duration for the skill, or 0 if nothing is stored. It also has side
        // effects: superBig calls myAction.Sprint (2f for one role, 1.5f for the other four), one
        // role's fly also turns on gold suction, and another role's small turns on
        // DoubleGoldSkill.
        switch ( Global.data.DataReadString( "currentRole" , "caocao" ) )
        {
            case "caocao":
                switch ( _skill )
                {
                    case enum_skill.superBig:
                        myAction.Sprint( 1.5f );
                        return Global.data.DataReadInt( "caocaobigtime" , 0 );

                    case enum_skill.superSmall:
                        return Global.data.DataReadInt( "caocaoSmallTime" , 0 );

                    case enum_skill.superSuction:
                        return Global.data.DataReadInt( "caocaoSuctionTime" , 0 );

                    case enum_skill.superJump:
                        return Global.data.DataReadInt( "caocaoJumpTime" , 0 );

                    case enum_skill.superFly:
                        return Global.data.DataReadInt( "caocaoFlyTime" , 0 );
                }

                break;

            case "sunshangxiang":
                switch ( _skill )
                {
                    case enum_skill.superBig:
                        myAction.Sprint( 1.5f );
                        return Global.data.DataReadInt( "sunshangxiangBigTime" , 0 );

                    case enum_skill.superSmall:
                        return Global.data.DataReadInt( "sunshangxiangSmallTime" , 0 );

                    case enum_skill.superSuction:
                        return Global.data.DataReadInt( "sunshangxiangSuctionTime" , 0 );

                    case enum_skill.superJump:
                        return Global.data.DataReadInt( "sunshangxiangJumpTime" , 0 );

                    case enum_skill.superFly:
                        // Only for this role does picking up fly also turn on gold suction.
                        // SuperFlyOver clears that flag again.
                        Global.Skill_SuctionGold = true;
                        return Global.data.DataReadInt( "sunshangxiangFlyTime" , 0 );
                }

                break;

            case "zhaoyun":
                switch ( _skill )
                {
                    case enum_skill.superBig:
                        myAction.Sprint( 1.5f );
                        return Global.data.DataReadInt( "zhaoyunBigTime" , 0 );

                    case enum_skill.superSmall:
                        return Global.data.DataReadInt( "zhaoyunSmallTime" , 0 );

                    case enum_skill.superSuction:
                        return Global.data.DataReadInt( "zhaoyunSuctionTime" , 0 );

                    case enum_skill.superJump:
                        return Global.data.DataReadInt( "zhaoyunJumpTime" , 0 );

                    case enum_skill.superFly:
                        return Global.data.DataReadInt( "zhaoyunFlyTime" , 0 );
                }

                break;

            case "guanyu":
                switch ( _skill )
                {
                    case enum_skill.superBig:
                        myAction.Sprint( 2f );
                        return Global.data.DataReadInt( "guanyuBigTime" , 0 );

                    case enum_skill.superSmall:
                        return Global.data.DataReadInt( "guanyuSmallTime" , 0 );

                    case enum_skill.superSuction:
                        return Global.data.DataReadInt( "guyuSuctionTime" , 0 );

                    case enum_skill.superJump:
                        return Global.data.DataReadInt( "gunyuJumpTime" , 0 );

                    case enum_skill.superFly:
                        return Global.data.DataReadInt( "guyuFlyTime" , 0 );
                }

                break;

            case "zhangjiao":
                switch ( _skill )
                {
                    case enum_skill.superBig:
                        myAction.Sprint( 1.5f );
                        return Global.data.DataReadInt( "zhangjiaoBigTime" , 0 );

                    case enum_skill.superSmall:
                        // Only for this role does the small skill also set DoubleGoldSkill.
                        // SuperSmallOver and JoinGoldLevel clear it.
                        Global.DoubleGoldSkill = true;
                        return Global.data.DataReadInt( "zhangjiaoSmallTime" , 0 );

                    case enum_skill.superSuction:
                        return Global.data.DataReadInt( "zhangjiaoSuctionTime" , 0 );

                    case enum_skill.superJump:
                        return Global.data.DataReadInt( "zhangjiaoJumpTime" , 0 );

                    case enum_skill.superFly:
                        return Global.data.DataReadInt( "zhangjiaoFlyTime" , 0 );
                }

                break;
        }
        // Reached for a role key matching none of the five cases, or a skill value none of them
        // handles; the caller then receives a duration of 0.
        Debug.LogWarning( "xxxxxxxxxxxxxxx" );
        return 0;
    }

    /// <summary>
    /// 无敌
    /// </summary>
    /// <param name="_time">_time.赢在时间,根据科目特殊设置.</param>
    public void SuperMan(int _time)
    {
        // The mission step fires only at task level 4 and only while task03 is still unset.
        if (Global.data.DataReadInt("taskLevel", 1) == 4 && !Global.data.DataReadBool("task03", false))
        {
            myGlobal.mission.Task004_3();
        }
        audioSkill.PlayRewardAudio(AudioSkill.AudioKind.Audio_jumpH);
        // The time passed in goes straight to the UI skill display. Ending the effect is
        // SuperManOver's job.
        Global.SkillSuperman = true;
        myGlobal.ui.Skill(_time);
        myAction.OpenAuraEffect();
    }

    /// <summary>
    /// Superrmans the over.
    /// </summary>
    public void SuperManOver()
    {
        Global.SkillSuperman = false;
        myAction.CloseAuraEffect();
    }

    /// <summary>
    /// 变大
    /// </summary>
    public void SuperBig()
    {
        // A second big pickup while already big is ignored, so it neither restarts the timer nor
        // calls Sprint again.
        if ( Global.Skill_SuperBig ) {
            return;
        }

        if (Global.data.DataReadInt("taskLevel", 1) == 8 && !Global.data.DataReadBool("task03", false))
        {
            myGlobal.mission.Task008_3();
        }
        if (Global.data.DataReadInt("taskLevel", 1) == 10 && !Global.data.DataReadBool("task03", false))
        {
            Global.biged = true;
            myGlobal.mission.Task010_3();
        }
        // Cancels any pending Invoke of SuperBigOver by name before the new skill period begins.
        if ( IsInvoking( "SuperBigOver" ) ) {
            CancelInvoke( "SuperBigOver" );
        }
        // Throughout these methods, the first Skill_prop argument selects the skill: 1 big, 2
        // small, 3 suction, 4 jump, 5 fly. GetSkillTime here also triggers Sprint.
        myGlobal.ui.Skill_prop( 1 , GetSkillTime( enum_skill.superBig ) );

        myGlobal.ui.GameMenu_white();

        Global.Skill_SuperBig = true;
        myAction.SuperBig();
        cameraTransfrom.SuperBigForce();

        // The lane goes back to the middle and input is unlocked, which matches what SuperBigOver
        // does when the skill ends.
        curWay = RunWay.Way_I;
        KeyReset();
    }

    /// <summary>
    /// 变大技能时间都了
    /// </summary>
    public void SuperBigOver()
    {
        // Reverses SuperBig: it clears the flag, resets scale and camera, puts the hero in the
        // middle lane and re-initialises the map.
        Global.Skill_SuperBig = false;
        myGlobal.ui.GameMenu_white();

        myAction.ResetBigScale();
        cameraTransfrom.RestartNormalState();

        KeyReset();
        curWay = RunWay.Way_I;

        map.Init();
    }

    /// <summary>
    /// 缩小
    /// </summary>
    public void SuperSmall()
    {
        if (Global.data.DataReadInt("taskLevel", 1) == 7 && !Global.data.DataReadBool("task01", false))
        {
            myGlobal.mission.Task007_1();
        }
        if (Global.data.DataReadInt("taskLevel", 1) == 10 && !Global.data.DataReadBool("task03", false))
        {
            Global.smalled = true;
            myGlobal.mission.Task010_3();
        }
        myGlobal.ui.GameMenu_white();

        Global.Skill_SuperSmall = true;
        myAction.SuperSmall();
        myAction.ResetPosition();
        cameraTransfrom.SuperSmallForce();

        // The duration is read after the small state is applied. For one role, GetSkillTime also
        // sets DoubleGoldSkill at this point.
        myGlobal.ui.Skill_prop( 2 , GetSkillTime( enum_skill.superSmall ) );

        curWay = RunWay.Way_I;
        KeyReset();
    }

    /// <summary>
    /// 缩小技能时间到了
    /// </summary>
    public void SuperSmallOver()
    {
        // Returning when not small means a second call, such as from Revive after the timer has
        // already ended the skill, does nothing.
        if ( !Global.Skill_SuperSmall ) {
            return;
        }

        myGlobal.ui.GameMenu_white();
        myAction.PlayReviveAnimation();

        Global.Skill_SuperSmall = false;
        // DoubleGoldSkill is cleared here because the small skill is what can set it in
        // GetSkillTime.
        Global.DoubleGoldSkill = false;

        myAction.ResetSmallScale();
        curWay = RunWay.Way_I;
        cameraTransfrom.RestartNormalState();
        KeyReset();
        map.Init();
    }

    /// <summary>
    /// 跳跃
    /// </summary>
    public void SuperJump()
    {
        if (Global.data.DataReadInt("taskLevel", 1) == 10 && !Global.data.DataReadBool("task03", false))
        {
            Global.jumped = true;
            myGlobal.mission.Task010_3();
        }
        // The flag is set before the duration lookup and UI update. SuperJumpOver reverses only
        // the flag and the effect.
        Global.Skill_SuperJump = true;
        myAction.OpenJumpEffect();
        myGlobal.ui.Skill_prop( 4 , GetSkillTime( enum_skill.superJump ) );
    }

    /// <summary>
    /// 跳跃技能时间到了，上屏
    /// </summary>
    public void SuperJumpOver()
    {
        Global.Skill_SuperJump = false;
        myAction.CloseJumpEffect();
    }

    /// <summary>
    /// 金币吸取
    /// </summary>
    public void SuperCoin()
    {
        if (Global.data.DataReadInt("taskLevel", 1) == 2 && !Global.data.DataReadBool("task02", false))
        {
            myGlobal.mission.Task002_2();
        }
        if (Global.data.DataReadInt("taskLevel", 1) == 10 && !Global.data.DataReadBool("task03", false))
        {
            Global.suctioned = true;
            myGlobal.mission.Task010_3();
        }
        // The flag turns on together with the suction effect. SuperCoinOver and Revive turn both
        // off.
        Global.Skill_SuctionGold = true;
        myAction.OpenSuctionEffect();
        myGlobal.ui.Skill_prop( 3 , GetSkillTime( enum_skill.superSuction ) );
    }

    /// <summary>
    /// 逐渐金币吸附技能关闭...下屏
    /// </summary>
    public void SuperCoinOver()
    {
        Global.Skill_SuctionGold = false;
        myAction.CloseSuctionEffect();
    }

    /// <summary>
    /// 迷雾王技能，获得道具出来
    /// </summary>
    public void PropFly()
    {
        colliderMove = false;

        myGlobal.ui.GameMenu_white();

        map.DisplayFlyMap();
        myAction.PropFly();
        myKey = Keys.Key_Null;
        // Uses a fixed value of 46 instead of the role-based duration that SuperFly reads from
        // GetSkillTime.
        myGlobal.ui.Skill_prop( 5 , 46 );
    }

    /// <summary>
    /// 迷雾王技能，开启飞行
    /// </summary>
    public void SuperFly()
    {
        if (Global.data.DataReadInt("taskLevel", 1) == 5 && !Global.data.DataReadBool("task02", false))
        {
            myGlobal.mission.Task005_2();
        }
        if (Global.data.DataReadInt("taskLevel", 1) == 10 && !Global.data.DataReadBool("task03", false))
        {
            Global.flyed = true;
            myGlobal.mission.Task010_3();
        }
        // Lane input is unlocked and the fly map shown, the same as in PropFly, but the duration
        // comes from GetSkillTime.
        colliderMove = false;
        myGlobal.ui.GameMenu_white();

        map.DisplayFlyMap();
        myAction.PropFly();
        cameraTransfrom.RestartNormalState();
        myGlobal.ui.Skill_prop( 5 , GetSkillTime( enum_skill.superFly ) );
    }

    /// <summary>
    /// 超级飞行技能时间到了
    /// </summary>
    public void SuperFlyOver()
    {
		// if you aren't in a level, do nothing
		if (!Global.Game)
			return;

        // Only gold suction is cleared directly. The rest of the cleanup waits one second in
        // FlyOverInit.
        myAction.PropFlyOver();
        if ( Global.Skill_SuctionGold )
        {
            Global.Skill_SuctionGold = false;
        }
        // Invoked by name, so a CancelInvoke in AbsoluteDeath or the reset paths drops this
        // cleanup if it comes first.
        Invoke( "FlyOverInit" , 1f );
    }

    void FlyOverInit()
    {
        // Restores the normal map, camera and hero position one second after flying ends.
        myGlobal.ui.GameMenu_white();
        myAction.PlayReviveAnimation();
        map.Init();
        cameraTransfrom.RestartNormalState();
        myAction.SkillResetPosition();
        myAction.ResetPosition();
    }
    
    /// <summary>
    /// 跳板
    /// </summary>
    public void JumpBoard()
    {
        // KeyJump still refuses to jump while the hero is dead, paused or super-big, even with the
        // jump-board flag set.
        Global.Skill_JumpBoard = true;
        KeyJump();
    }

    void OnTriggerEnter( Collider collider )
    {
        //地图切换
        if ( collider.CompareTag( map01 ) ) {
            // Map switching is checked first and happens regardless of death, fly or size state.
            map.CutMap( 2 );
        } else if ( collider.CompareTag( map02 ) ) {
            map.CutMap( 1 );
        } else if ( collider.CompareTag( bossMap01 ) ) {
            map.BossMapCut( 2 );
        } else if ( collider.CompareTag( bossMap02 ) ) {
            map.BossMapCut( 1 );
        } else if ( collider.CompareTag( flyMap01 ) ) {
            map.FlyMapCut( 2 );
        } else if ( collider.CompareTag( flyMap02 ) ) {
            map.FlyMapCut( 1 );
        }

        //技能道具
        if ( !Global.Die && !Global.Skill_Fly ) {
            // Pickups are ignored while the hero is dead or flying. Each picked object is
            // deactivated before its skill starts.
            if ( collider.CompareTag( "tag_superBig" ) ) {
                audioRewar.PlayRewardAudio( AudioReward.AudioKind.Audio_EatProp );
                NGUITools.SetActive( collider.gameObject , false );
                SuperBig();
            } else if ( collider.CompareTag( "tag_superSmall" ) ) {
                audioRewar.PlayRewardAudio( AudioReward.AudioKind.Audio_EatProp );
                NGUITools.SetActive( collider.gameObject , false );
                SuperSmall();
            } else if ( collider.CompareTag( "tag_superJump" ) ) {
                audioRewar.PlayRewardAudio( AudioReward.AudioKind.Audio_EatProp );
                NGUITools.SetActive( collider.gameObject , false );
                SuperJump();
                audioSkill.PlayRewardAudio( AudioSkill.AudioKind.Audio_jumpH );
            } else if ( collider.CompareTag( "tag_superCoin" ) ) {
                audioRewar.PlayRewardAudio( AudioReward.AudioKind.Audio_EatProp );
                NGUITools.SetActive( collider.gameObject , false );
                SuperCoin();
                audioSkill.PlayRewardAudio( AudioSkill.AudioKind.Audio_jumpH );
            } else if ( collider.CompareTag( "tag_superFly" ) ) {
                // The fly pickup also takes control away and clears the direction before SuperFly
                // switches maps.
                Global.ControlIsAvtive  = false;
                myKey = Keys.Key_Null;
                audioRewar.PlayRewardAudio( AudioReward.AudioKind.Audio_EatProp );
                NGUITools.SetActive( collider.gameObject , false );
                SuperFly();
            }
        }

        //角色开局引导
        if ( !Global.data.DataReadBool( "teach" , false ) ) {
            // The guide triggers work only until a tag_guide_over contact stores "teach" as true.
            if ( collider.CompareTag( "tag_guide_up" ) ) {
                myGlobal.ui.GuideUp();
            } else if ( collider.CompareTag( "tag_guide_down" ) ) {
                myGlobal.ui.GuideDown();
            } else if ( collider.CompareTag( "tag_guide_left" ) ) {
                myGlobal.ui.GuideLeft();
            } else if ( collider.CompareTag( "tag_guide_right" ) ) {
                myGlobal.ui.GuideRight();
            } else if ( collider.CompareTag( "tag_guide_over" ) ) {
                Global.data.DataWrite( "teach" , true );
            } else if ( collider.CompareTag( "tag_guide_skill" ) ) {
                myGlobal.ui.GuideSkill();
            }
        }

        // Stone clearing and the intro triggers are handled even while flying, because the fly
        // check comes after them.
        if ( collider.CompareTag( meat ) )//清场景中的石头专用
        {
            prelude.HideMeat();
            boss.MeatMiss();
            collider.gameObject.SetActiveRecursively( false );
        } else if ( collider.CompareTag( start ) )//成就  重要，这个出来是跑步的动画
        {
            Invoke( "StartGame" , 3 );
            collider.gameObject.SetActiveRecursively( false );
        } else if ( collider.CompareTag( bossFocus ) )//成就  重要，这个出来是跑步的镜头
        {
            myAction.Wait();
            gsv_startAction.PlayBeginAction();
            collider.gameObject.SetActiveRecursively( false );
        }

        // Everything below, including crashes and font pickups, is skipped while flying.
        if ( Global.Skill_Fly ) {
            return;
        }

        //碰撞代码*************************START*******//
        if ( Global.Skill_SuperBig && 
                 !collider.CompareTag( map01 ) && 
                 !collider.CompareTag( map02 ) &&
                 !collider.CompareTag( "tag_body" )  &&      
                 !collider.CompareTag( "figure" )  &&      
                 !collider.CompareTag( "tag_soldier" )  &&      
                 !collider.CompareTag( "tag_slopCar" ) ) {

            //判断实物的子物体情况进行隐藏
            if ( collider.CompareTag( tag_slope ) ||
                 collider.CompareTag( fence ) ||
                 collider.CompareTag( shortDoor ) ||
                 collider.CompareTag( "tag_norTop" ) ) {
                // Slope, fence, short door and low-top colliders hide their grandparent object;
                // any other collider hides its parent. Example: a fence collider on a child of the
                // fence root deactivates that root.
                collider.transform.parent.parent.gameObject.SetActiveRecursively( false );
            } else {
                collider.transform.parent.gameObject.SetActiveRecursively( false );
            }

            //按部位进行飞天动画的简化
            if ( collider.CompareTag( tag_car ) || 
                 collider.CompareTag( "tag_top" ) ) {
                // Car and top hits also shake the camera. The other kinds below only play the
                // attack.
                cameraTransfrom.Shake();
                myAction.Attack();

                byfly.BeatenToFly( collider.transform , ByFly.enum_Objests.che );
            }

            //斜坡物件
            if( collider.CompareTag( tag_slope )) {
                myAction.Attack();
                byfly.BeatenToFly( collider.transform , ByFly.enum_Objests.slope );
            }

            //矮车的碰撞
            if (collider.CompareTag("tag_norTop"))
            {
                myAction.Attack();
                byfly.BeatenToFly(collider.transform, ByFly.enum_Objests.shortChe);
            }

            //栅栏物件
            if ( collider.CompareTag( fence ) ) {
                myAction.Attack();
                byfly.BeatenToFly( collider.transform , ByFly.enum_Objests.obj01 );
            }

            //矮门
            if ( collider.CompareTag( shortDoor ) ) {
                myAction.Attack();
                byfly.BeatenToFly( collider.transform , ByFly.enum_Objests.obj02 );
            }

            if ( collider.CompareTag( "tag_qigan" ) ) {
                myAction.Attack();
                byfly.BeatenToFly( collider.transform , ByFly.enum_Objests.qigan );
            }
            // Returning here means a super-big hero never dies from a contact and never collects a
            // font on this path.
            return;
        } //碰撞代码***************************************************END*******//
        else {
            //下坡时撞到车正面,曹操特例
            if ( collider.CompareTag( "tag_carFront" ) && !myAction.uphillState ) {
                // A front hit kills only when the hero is not in the uphill state. While uphill, a
                // tag_carFront contact does nothing here.
                AbsoluteDeath( 1 );
            }

            else if ( collider.CompareTag( tag_car ) || collider.CompareTag( "tag_norTop" ) || collider.CompareTag( "tag_slopCar" ) || collider.CompareTag( "tag_qigan" ) ) {
                // Side, low-top, slope-car and flagpole contacts do not kill. ColisionCar bounces
                // the hero back to the previous lane instead.
                ColisionCar();
            }

            if ( collider.CompareTag( "tag_soldier" ) ) {
                // A collider tagged tag_soldier must carry a Soldier component.
                collider.transform.GetComponent<Soldier>().BeatenToFly();
                myAction.Attack();
                myGlobal.ui.UpdateSoldierBar();
            }

            if ( collider.CompareTag( "tag_jumpBoard" ) ) {
                JumpBoard();
            }

            if ( collider.CompareTag( "tag_drill" ) ) {
                audioRewar.PlayRewardAudio( AudioReward.AudioKind.Audio_EatDrill );
                Destroy( collider.gameObject );

                // The stored "wing" count starts from 0 when missing, so the first drill stores 1.
                tempfontnum                 = Global.data.DataReadInt( "wing" , 0 );
                tempfontnum++;
                Global.data.DataWrite( "wing" , tempfontnum );
            }

            if ( collider.CompareTag( "tag_box" ) ) {
                audioRewar.PlayRewardAudio( AudioReward.AudioKind.Audio_EatDrill );
                Destroy( collider.gameObject );

                // The box count is kept only in Global and is not written to stored data here.
                Global.data_gameBoxNum++;
            }

            //摔死
            if ( collider.CompareTag( fence ) || collider.CompareTag( wallColumn ) ) {
                AbsoluteDeath( 1 );
            }

            // A short door is survived by rolling or by being super-small; otherwise it kills with
            // kind 1.
            if ( collider.CompareTag( shortDoor ) && !myAction.GetRoll() &&!Global.Skill_SuperSmall) {
                AbsoluteDeath( 1 );
            }

            if ( collider.CompareTag( pillar ) || collider.CompareTag( grass ) ) {
                myAction.Stagger();
            }
		}

        // Font pickups are reached only when the hero is not flying and the super-big branch did
        // not return.
        if ( collider.CompareTag( font ) ) {
            Destroy( collider.gameObject );

            audioRewar.PlayRewardAudio( AudioReward.AudioKind.Audio_EatFont );

            // The stored count defaults to 1 when missing, so the first pickup on fresh data
            // stores 2.
            tempfontnum = Global.data.DataReadInt( "fontNum" , 1 );
            tempfontnum++;
            Global.data.DataWrite( "fontNum" , tempfontnum );
            Global.update_everyDayFont = true;

            myGlobal.mission.PromptFontUpdate();

            //for item tween
            Invoke( "propShowUpdate" , 1f );
            // The threshold depends on the stored "font" value: 3 or 4 need a count above 5, any
            // other value a count above 4. Example: with font 0, the pickup that brings the count
            // to 5 writes "today" and calls everyAward; with font 3 the count has to reach 6.
            switch ( Global.data.DataReadInt( "font" , 0 ) ) {
                case 3:
                case 4:
                    if ( tempfontnum > 5 ) {
                        Global.data.DataWrite( "today" , true );
                        everyAward();
                    }
                    break;
                default:
                    if ( tempfontnum > 4 ) {
                        Global.data.DataWrite( "today" , true );
                        everyAward();
                    }
                    break;
            }
        }
    }

    //for item tween
    void propShowUpdate()
    {
        Global.update_propShow = 100;
    }

    void everyAward()
    {
        // The mission step fires only at task level 2 and only while task01 is unset.
        if ( Global.data.DataReadInt( "taskLevel" , 1 ) == 2 && !Global.data.DataReadBool( "task01" , false ) ) {
            myGlobal.mission.Task002_1();
        }

        // The gold bonus depends on the stored challenge day: 1→300, 2→450, 3→600, 4→800, 5→1000,
        // 6→1500. Any other day adds nothing and shows no prompt. Example: day 4 with 1200 stored
        // gold writes 2000.
        switch ( Global.data.DataReadInt( "challengeDay" , 1 ) ) {
            case 1:
                temp = Global.data.DataReadInt( "gold" , 0 );
                temp += 300;
                Global.data.DataWrite( "gold" , temp );
                myGlobal.mission.PromptRewardUpdate( 1 );
                break;
            case 2:
                temp = Global.data.DataReadInt( "gold" , 0 );
                temp += 450;
                Global.data.DataWrite( "gold" , temp );
                myGlobal.mission.PromptRewardUpdate( 2 );
                break;
            case 3:
                temp = Global.data.DataReadInt( "gold" , 0 );
                temp += 600;
                Global.data.DataWrite( "gold" , temp );
                myGlobal.mission.PromptRewardUpdate( 3 );
                break;
            case 4:
                temp = Global.data.DataReadInt( "gold" , 0 );
                temp += 800;
                Global.data.DataWrite( "gold" , temp );
                myGlobal.mission.PromptRewardUpdate( 4 );
                break;
            case 5:
                temp = Global.data.DataReadInt( "gold" , 0 );
                temp += 1000;
                Global.data.DataWrite( "gold" , temp );
                myGlobal.mission.PromptRewardUpdate( 5 );
                break;
            case 6:
                temp = Global.data.DataReadInt( "gold" , 0 );
                temp += 1500;
                Global.data.DataWrite( "gold" , temp );
                myGlobal.mission.PromptRewardUpdate( 6 );
                break;
        }
    }

    void OnTriggerExit( Collider collider )
    {
        // Exit triggers are ignored while super-big, so leaving the coin level in that state does
        // not end it.
        if ( Global.Skill_SuperBig ) {
            return;
        }
        switch ( collider.tag ) {
            // Leaving a tag_coinOver trigger ends the coin level that JoinGoldLevel started, hides
            // that map and puts the hero back in the middle lane.
            case tag_coinOver:                
                curWay = RunWay.Way_I;
                myGlobal.ui.GameMenu_white();

                Global.IsCoinLevel = false;
                map.HideGoinLevel();
                map.Init();
                myAction.GoldCoinLevelOver();
                break;
        }
    }

    public void ColisionCar()
    {

        if ( !Global.Skill_SuperBig ) {
            // Locks lane input until KeyReset or another clearing path runs. A super-big hero is
            // never locked.
            colliderMove = true;
        }

        // Bounces the hero opposite to the last key. Key_Null means no recent move, so there is
        // only a shake. Example: moving right from the middle (lastWay Way_I) and then hitting a
        // car calls CollisionStagger(Key_Left), which does LeftShift(3, false) and returns the
        // hero to Way_I.
        switch ( myKey ) {
            case Keys.Key_Left:
                CollisionStagger( Keys.Key_Right );
                break;
            case Keys.Key_Right:
                CollisionStagger( Keys.Key_Left );
                break;
        }
        
        cameraTransfrom.Shake();
        myGlobal.ui.SoldierBarOver();      
    }
    
    /// <summary>
    /// 获取角色位置当前角色跑道情况
    /// </summary>
    /// <returns>The way.</returns>
    public int GetWay()
    {
        // Maps left, middle and right to 1, 2 and 3. The final 0 is reached only for a value
        // outside the three lanes.
        switch ( curWay ) {
            case RunWay.Way_L:
                return 1;
            case RunWay.Way_I:
                return 2;
            case RunWay.Way_R:
                return 3;
        }
        return 0;
    }

    //Boss关
    public void BossLevelOver()
    {
        // Cancels any pending Invoke of this method by name, so a scheduled call does not run the
        // teardown a second time.
        CancelInvoke( "BossLevelOver" );
        Global.IsBossLevel      = false;
        myKey                   = Keys.Key_Null;
        curWay                  = RunWay.Way_I;

        map.HideBossMap();
        // After the boss map is hidden, the normal map is shown again and the stones are cleared,
        // then the hero, boss and camera return to their normal states.
        map.HideAndDisplayNormalMap( true );
        
        //Clear Stones
        map.ClearStone();
        myAction.ReturnNormal();
        boss.QuitBossLevel();
        cameraTransfrom.RestartNormalState();
        cameraTransfrom.JoinBossOver();

        myGlobal.ui.GameMenu_white();
    }

    /// <summary>
    /// 弯道切换
    /// </summary>
    void KeyMove()
    {
        // The numbers passed to boss and camera are target lane indices (1 left, 2 middle, 3
        // right), while the myAction shift argument varies by move. Example: at Way_R, a left key
        // saves Way_R in lastWay, calls LeftShift(3, true) and Left(2), and sets curWay to Way_I.
        // A key toward the edge from an edge lane only staggers.
        switch ( myKey ) {

            //主角向左闪躲
            case Keys.Key_Left:
                //点击左方向判断根据当前情况做逻辑
                switch ( curWay ) {
                    case RunWay.Way_L:
                        myAction.Stagger();
                        break;
                    case RunWay.Way_I:
                        lastWay = curWay;
                        curWay  = RunWay.Way_L;
                        myAction.LeftShift( 2 , true );
                        boss.KeyLeft( 1 );
                        cameraTransfrom.Left( 1 );
                        break;
                    case RunWay.Way_R:
                        lastWay = curWay;
                        curWay  = RunWay.Way_I;
                        myAction.LeftShift( 3 , true );
                        boss.KeyLeft( 2 );
                        cameraTransfrom.Left( 2 );
                        break;
                }

                break;

            //主角向右闪躲
            case Keys.Key_Right:

                //点击右方向判断根据当前情况做逻辑
                switch ( curWay ) {
                    case RunWay.Way_R:
                        myAction.Stagger();
                        break;
                    case RunWay.Way_I:
                        lastWay = curWay;
                        curWay  = RunWay.Way_R;
                        myAction.RightShift( 2 , true );
                        boss.KeyRight( 3 );
                        cameraTransfrom.Right( 3 );
                        break;
                    case RunWay.Way_L:
                        lastWay = curWay;
                        curWay  = RunWay.Way_I;
                        myAction.RightShift( 1 , true );
                        boss.KeyRight( 2 );
                        cameraTransfrom.Right( 2 );
                        break;
                }

                break;
        }
    }
    

    void CollisionStagger( Keys target )
    {
        // The target is the direction back toward lastWay. Example: lastWay Way_L with target
        // Key_Left calls LeftShift(2, false) and Left(1), then curWay becomes Way_L again.
        switch ( target ) {
            case Keys.Key_Left:
                if ( lastWay == RunWay.Way_I ) {
                    myAction.LeftShift( 3 , false );
                    boss.KeyLeft( 2 );
                    cameraTransfrom.Left( 2 );
                }
                if ( lastWay == RunWay.Way_L ) {
                    myAction.LeftShift( 2 , false );
                    boss.KeyLeft( 1 );
                    cameraTransfrom.Left( 1 );
                }
                curWay = lastWay;
                break;
            case Keys.Key_Right:
                if ( lastWay == RunWay.Way_I ) {
                    myAction.RightShift( 1 , false );
                    boss.KeyRight( 2 );
                    cameraTransfrom.Right( 2 );
                }
                if ( lastWay == RunWay.Way_R ) {
                    myAction.RightShift( 2 , false );
                    boss.KeyRight( 3 );
                    cameraTransfrom.Right( 3 );
                }
                curWay = lastWay;
                break;
        }
        // Clearing the key means a second car contact without new input does not bounce the hero
        // again.
        myKey = Keys.Key_Null;
    }

    public void KeyLeft()
    {
        // Input is ignored while dead, paused, locked by a car collision or during the skill
        // take-off.
        if ( Global.Die || Global.Pause || colliderMove || myAction.skill_takeOff ) {
            return;
        }
        myKey = Keys.Key_Left;
        KeyMove();
    }

    public void KeyRight()
    {
        if ( Global.Die || Global.Pause || colliderMove || myAction.skill_takeOff ) {
            return;
        }
        myKey = Keys.Key_Right;
        KeyMove();
    }

    /// <summary>
    /// Ifs the left half of collision
    /// </summary>
    public void IfLeftHalfOfCollision( int kind )
    {
        // The flag is set before CanEscapeDeath runs, so a right-half hit already recorded makes
        // this call fatal.
        LeftHalfOfCollision = true;
        CanEscapeDeath( kind );
    }

    /// <summary>
    /// Ifs the right half of collision.
    /// </summary>
    public void IfRightHalfOfCollision( int kind )
    {
        RightHalfOfCollision = true;
        CanEscapeDeath( kind );
    }

    /// <summary>
    /// Resets the left half of collision.
    /// </summary>
    public void ResetLeftHalfOfCollision()
    {
        LeftHalfOfCollision = false;
    }

    /// <summary>
    /// Resets the right half of collision.
    /// </summary>
    public void ResetRightHalfOfCollision()
    {
        RightHalfOfCollision = false;
    }

    /// <summary>
    /// 撞击字符
    /// </summary>
    public void CollisionFont()
    {
        // No stagger while uphill, flying, on a roof, falling or invincible.
        if ( myAction.uphillState || Global.Skill_Fly || myAction.roofState || myAction.fallState || Global.SkillSuperman ) {
            return;
        }
        myAction.StaggerFont();

        cameraTransfrom.Shake();
    }

    //改到动画方法，用于动画控制调用
    public void KeyJump()
    {
        if ( Global.Die || Global.Pause ) {
            return;
        }
        // A super-big hero cannot jump, so the jump board does nothing in that state.
        if ( Global.Skill_SuperBig ) {
            return;
        }
        myAction.IfNormalJump();
    }

    public void KeyRoll()
    {
        // This uses Unity's object truth test, so a destroyed HeroAction counts as missing, the
        // same as null.
        if ( myAction ) {
            myAction.IfRoll();
        } else {
            Debug.LogError( "HeroAction is Null" );
        }
    }
    /* 换人/选关update***********************END*****************************/
}
