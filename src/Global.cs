/*
 * Keeps the game's shared state on one scene object. It holds display text for tasks and rewards,
 * and the key strings used to persist settings, counters and per-role data through DataAccess. It
 * also holds many static fields that gameplay and UI code read and set to pass signals between
 * frames. Awake must run before anything touches the static data reference, because the udID
 * property, the Buy methods and MissionSystem all go through it. InitGameData resets the per-run
 * values at the start of a game, reloads the saved times count and top score, and raises refresh
 * flags for the UI. It also starts a coroutine that records whether a network request succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using UnityEngine;
using LitJson;

public class Global : MonoBehaviour {

    ///////////////////////////////////////////////////////////////////////////////////
    // constant value.

    //////////////////////////////////////////////////////////////////////////////////
    // 任务描述

    public const string task_1_1 = " 完成3次游戏 ";
    /// <summary>
    /// Task text is named task_L_S for slot S of level L. Slot S matches the save_task0S completion
    /// flag and the TaskL_S method in MissionSystem. The numbers in the text must stay in step with
    /// the thresholds in those methods: 3 games in slot 1 of level 1, and 5000 points in slot 3.
    /// </summary>
    public const string task_1_2 = " 升级一次武将 ";
    public const string task_1_3 = " 累计达到5000分 ";

    public const string task_2_1 = " 完成一次每日任务 ";
    public const string task_2_2 = " 累积使用吸铁石6次 ";
    public const string task_2_3 = " 进入一次金币奖励关 ";

    public const string task_3_1 = " 累积击杀50名敌人 ";
    public const string task_3_2 = " 单次游戏达到10000分 ";
    public const string task_3_3 = " 使用三次超级翅膀 ";

    public const string task_4_1 = " 累积完成5次游戏 ";
    public const string task_4_2 = " 使用孙尚香完成一次游戏 ";
    public const string task_4_3 = " 使用5次保护卷轴 ";

    public const string task_5_1 = " 累积达到30000分 ";
    public const string task_5_2 = " 累积空中飞行6次 ";
    public const string task_5_3 = " 升级武将三次 ";

    public const string task_6_1 = " 累积进入5次金币奖励关 ";
    public const string task_6_2 = " 使用关羽完成一次游戏 ";
    public const string task_6_3 = " 使用一次分数加倍+5 ";

    public const string task_7_1 = " 累积变成矮人6次 ";
    public const string task_7_2 = " 累积复活5次 ";
    public const string task_7_3 = " 累积达到50000分 ";

    public const string task_8_1 = " 单次游戏达到30000分 ";
    public const string task_8_2 = " 使用少年孔明完成一次游戏 ";
    public const string task_8_3 = " 累积变成巨人6次 ";

    public const string task_9_1 = " 累积完成10次游戏 ";
    public const string task_9_2 = " 累积获得80000分 ";
    public const string task_9_3 = " 升级五次武将 ";

    /// <summary>
    /// Level 10 is the last level whose three flags TaskLevelUpdate clears. Slot 3 here is checked
    /// against the five per-run flags biged, smalled, jumped, suctioned and flyed.
    /// </summary>
    public const string task_10_1 = " 单次游戏达到50000分 ";
    public const string task_10_2 = " 使用赵云完成一局游戏 ";
    public const string task_10_3 = " 单次游戏中,每种道具获得一次 ";


    ////////////////////////////////////////////////////////////////////////////////
    // 奖励描述

    public const string reward_01 = " 金币x300 ";
    /// <summary>
    /// Reward text only: nothing in this class grants these amounts or ties a reward to a level.
    /// </summary>
    public const string reward_02 = " 金币x450 ";
    public const string reward_03 = " 金币x600 ";
    public const string reward_04 = " 金币x800 ";
    public const string reward_05 = " 金币x1000 ";
    public const string reward_06 = " 金币x1500 ";

    /// <summary>
    /// Gem reward text shown to the player; the amounts written here are not applied anywhere in
    /// this class.
    /// </summary>
    public const string gemReward_longdanqiang = " +10000金币 ";
    public const string gemReward_qinggangjian = " +5000金币 ";
    public const string gemReward_bailongju = " 开启武将：赵云 ";
    public const string gemReward_qinglongdao = " 所以道具+1 ";

    public const string gemReward_yuxi = " +100钻石 ";
	
	public const string gemReward_chutuma = " +2000金币 ";

	public const string gemReward_baibaonang = " +10000金币+100钻石 ";
	
	public const string gemReward_qingyu = " +50钻 ";
	
    public const string gemReward_bailongtaozhuang = "开启武将：赵云";



    //////////////////////////////////////////////////////////////////////////////////

    //////////////////////////////////////////////////////////////////////////////////
    //  保存游戏设置信息

    // 保存玩家的ID

    public const string save_ranking = "ranking";

    /// <summary>
    /// Private, so the stored login ID is reached only through the udID property below.
    /// </summary>
    private const string save_udId = "udid";

    /// <summary>
    /// Keys for ranking and challenge data. Every save_ string is a key handed to DataAccess reads
    /// and writes. Changing a string points reads at a different key, so values stored under the
    /// old one stop being read.
    /// </summary>
    public const string save_userscore = "userScore";

    public const string save_ico = "ico";

    public const string save_isChallenge = "isChallenge";

    public const string save_challengeUser = "challengeUser";

    public const string save_challengeRank = "challengeRank";

    public const string save_challengeScore = "challengeScore";

    public const string save_challengeUserIco = "challengeIco";

    // 保存游戏音乐状态.

    public const string save_music = "music";

    // 保存游戏音效状态.

    public const string save_sound = "sound";

    // 保存最高分.

    public const string save_topScore = "topScore";

    // 保存购买数目

    public const string save_gold = "gold";

    /// <summary>
    /// Counts of bought items, kept under their own keys next to the gold total.
    /// </summary>
    public const string save_wing = "wing";

    public const string save_skillBook = "skillBook";
    /// <summary>
    /// 分数相关.
    /// </summary>

    public const string save_score3 = "score3";

    /// <summary>
    /// Score-sharing records, paired with the update_score3 and update_score5 flags further down.
    /// </summary>
    public const string save_score5 = "score5";

    /// <summary>
    ///  短期乘坐飞机 高级功能.
    /// </summary>
    public const string save_shortFly = "shortFly";

    /// <summary>
    /// 长期乘坐飞机. 高级功能.
    /// </summary>

    public const string save_longFly = "longFly";

    /// <summary>
    ///  保存玩家当前关卡.
    /// </summary>
    public const string save_taskLevel = "taskLevel";

    /// <summary>
    /// 保存玩家次数.
    /// </summary>
    public const string save_times = "times";

    /// <summary>
    /// 当前任务完成情况
    /// </summary>
    public const string save_task01 = "task01";

    /// <summary>
    /// The three slot flags say which tasks of the current level are done. MissionSystem sets each
    /// to true. TaskLevelUpdate advances the level once all three read true, and clears them again
    /// only while the new level is 10 or lower.
    /// </summary>
    public const string save_task02 = "task02";

    public const string save_task03 = "task03";



    /// <summary>
    /// 保存玩家教程情况.
    /// </summary>
    public const string save_teach = "teach";

    /// <summary>
    /// 保存玩家游戏次数.
    /// </summary>
    public const string save_gameTime = "gameTime";

    /// <summary>
    /// 保存玩家得分.
    /// </summary>
    public const string save_score = "score";

    /// <summary>
    /// 执行吸金币的次数
    /// </summary>
    public const string save_suctionTime = "suctionTime";
    /// <summary>
    /// 保存玩家击杀士兵数量.
    /// </summary>
    public const string save_soldier = "soldier";

    /// <summary>
    /// 保存玩家使用超级翅膀的次数.
    /// </summary>
    public const string save_superWind = "superWind";

    /// <summary>
    /// 保存玩家使用保护卷轴的次数.
    /// </summary>
    public const string save_protectBook = "protect";

    /// <summary>
    /// 保存玩家飞行的次数.
    /// </summary>
    public const string save_flyTime = "flyTime";

    /// <summary>
    /// 保存玩家升级武将的次数.
    /// </summary>
    public const string save_upgradeTime = "upgradeTime";

    /// <summary>
    /// 保存玩家进入金币关的次数.
    /// </summary>
    public const string save_goldTime = "goldTime";

    /// <summary>
    /// 保存玩家变成矮人次数.
    /// </summary>
    public const string save_smallTime = "smallTime";

    /// <summary>
    /// 保存玩家复活次数.
    /// </summary>
    public const string save_reviveTime = "reviveTime";

    /// <summary>
    /// 保存玩家变成巨人的次数.
    /// </summary>
    public const string save_bigTime = "bigTime";

    /// <summary>
    /// 保存玩家使用武将的ID.
    /// </summary>
    public const string save_currentRole = "currentRole";

    /// <summary>
    /// 保存各武将信息.
    /// </summary>
    public const string save_caocao = "caocao";
    /// <summary>
    /// Role keys. Each following group repeats the same five roles in the same order, so a new role
    /// needs one key in every group.
    /// </summary>
    public const string save_sunshangxiang = "sunshangxiang";
    public const string save_zhaoyun = "zhaoyun";
    public const string save_zhangjiao = "zhangjiao";
    public const string save_guanyu = "guanyu";

    /// <summary>
    /// 武将升级
    /// </summary>
    public const string save_currentSkillLevel = "currentSkillLevel";
    /// <summary>
    /// Skill level per role, plus one key for the role currently in use.
    /// </summary>
    public const string save_caocaoSkillLevel = "caocaoSkillLevel";
    public const string save_sunshangxiangSkillLevel = "sunshangxiangSkillLevel";
    public const string save_zhaoyunSkillLevel = "zhaoyunSkillLevel";
    public const string save_zhangjiaoSkillLevel = "zhangjiaoSkillLevel";
    public const string save_guanyuSkillLevel = "guanyuSkillLevel";

    /// <summary>
    /// 各个人物的各项技能剩余时间.
    /// </summary>
    public const string save_caocaoBigTime = "caocaobigtime";
    /// <summary>
    /// Remaining time of each skill per role. Each skill has its own block of five keys.
    /// </summary>
    public const string save_sunshangxiangBigTime = "sunshangxiangBigTime";
    public const string save_zhaoyunBigTime = "zhaoyunBigTime";
    public const string save_guanyuBigTime = "guanyuBigTime";
    public const string save_zhangjiaoBigTime = "zhangjiaoBigTime";

    public const string save_caocaoSmallTime = "caocaoSmallTime";
    public const string save_sunshangxiangSmallTime = "sunshangxiangSmallTime";
    public const string save_zhaoyunSmallTime = "zhaoyunSmallTime";
    public const string save_guanyuSmallTime = "guanyuSmallTime";
    public const string save_ZhannjiaoSmallTime = "zhangjiaoSmallTime";

    public const string save_caocaoSuctionTime = "caocaoSuctionTime";
    public const string save_sunshangxiangSuctionTime = "sunshangxiangSuctionTime";
    public const string save_zhaoyunSuctionTime = "zhaoyunSuctionTime";
    public const string save_guyuSuctionTime = "guyuSuctionTime";
    public const string Save_zhangjiaoSuctionTime = "zhangjiaoSuctionTime";

    public const string save_caocaoJumpTime = "caocaoJumpTime";
    public const string save_sunshangciangJumpTime = "sunshangxiangJumpTime";
    public const string save_zhaoyunJumpTime = "zhaoyunJumpTime";
    public const string save_guyuJumpTime = "gunyuJumpTime";
    public const string save_zhangjiaoJumpTime = "zhangjiaoJumpTime";

    public const string save_caocaoFlyTime = "caocaoFlyTime";
    public const string save_sunshangxiangFlyTime = "sunshangxiangFlyTime";
    public const string save_zhaoyunFlyTime = "zhaoyunFlyTime";
    public const string save_guyuFlyTime = "guyuFlyTime";
    public const string save_zhangjiaoFlyTime = "zhangjiaoFlyTime";

    /// <summary>
    /// Five skill keys for each of the five roles, in blocks ordered big, small, suction, jump,
    /// fly.
    /// </summary>
    public const string save_levelDowncaocaoBig = "levelDowncaocaoBig";
    public const string save_levelDowncaocaoSmall = "levelDowncaocaoSmall";
    public const string save_levelDowncaocaoSuction = "levelDowncaocaoSuction";
    public const string save_levelDowncaocaoJump = "levelDowncaocaoJump";
    public const string save_levelDowncaocaoFly = "levelDowncaocaoFly";

    public const string save_levelDownsunBig = "levelDownsunBig";
    public const string save_levelDownsunSmall = "levelDownsunSmall";
    public const string save_levelDownsunSuction = "levelDownsunSuction";
    public const string save_levelDownsunJump = "levelDownsunJump";
    public const string save_levelDownsunFly = "levelDownsunFly";

    public const string save_levelDownzhaoyunBig = "levelDownzhaoyunBig";
    public const string save_levelDownzhaoyunSmall = "levelDownzhaoyunSmall";
    public const string save_levelDownzhaoyunSuction = "levelDownzhaoyunSuction";
    public const string save_levelDownzhaoyunJump = "levelDownzhaoyunJump";
    public const string save_levelDownzhaoyunFly = "levelDownzhaoyunFly";

    public const string save_levelDownguanyuBig = "levelDownguanyuBig";
    public const string save_levelDownguanyuSmall = "levelDownguanyuSmall";
    public const string save_levelDownguanyuSuction = "levelDownguanyuSuction";
    public const string save_levelDownguanyuJump = "levelDownguanyuJump";
    public const string save_levelDownguanyuFly = "levelDownguanyuFly";

    public const string save_levelDownzhangjiaoBig = "levelDownzhangjiaoBig";
    public const string save_levelDownzhangjiaoSmall = "levelDownzhangjiaoSmall";
    public const string save_levelDownzhangjiaoSuction = "levelDownzhangjiaoSuction";
    public const string save_levelDownzhangjiaoJump = "levelDownzhangjiaoJump";
    public const string save_levelDownzhangjiaoFly = "levelDownzhangjiaoFly";

    /// <summary>
    /// 保护各武将是否开启各项技能.
    /// </summary>
    public const string save_caocaobiged = "caocaobiged";
    /// <summary>
    /// Per-role flags for whether each skill is switched on, in the same role and skill order as
    /// the blocks above.
    /// </summary>
    public const string save_caocaosmalled = "caocaosmalled";
    public const string save_caocaosuctioned = "caocaosuctioned";
    public const string save_caocaojumped = "caocaojumped";
    public const string save_caocaoflyed = "caocaoflyed";

    public const string save_sunshangxiangbiged = "sunshangxiangbiged";
    public const string save_sunshangxiangsmalled = "sunshangxiangsmalled";
    public const string save_sunshangxiangsuctioned = "sunshangxiangsuctioned";
    public const string save_sunshangxiangjumped = "sunshangxiangjumped";
    public const string save_sunshangxiangflyed = "sunshangxiangflyed";

    public const string save_zhaoyunbiged = "zhaoyunbiged";
    public const string save_zhaoyunsmalled = "zhaoyunsmalled";
    public const string save_zhaoyunsuctioned = "zhaoyunsuctioned";
    public const string save_zhaoyunjumped = "zhaoyunjumped";
    public const string save_zhaoyunflyed = "zhaoyunflyed";

    public const string save_guanyubiged = "guanyubiged";
    public const string save_guanyusmalled = "guanyusmalled";
    public const string save_guanyusuctioned = "guanyusuctioned";
    public const string save_guanyujumped = "guanyujumped";
    public const string save_guanyuflyed = "guanyuflyed";

    public const string save_zhangjiaobiged = "zhangjiaobiged";
    public const string save_zhangjiaosmalled = "zhangjiaosmalled";
    public const string save_zhangjiaosuctioned = "zhangjiaosuctioned";
    public const string save_zhangjiaojumped = "zhangjiaojumped";
    public const string save_zhangjiaoflyed = "zhangjiaoflyed";

    /// <summary>
    /// A second set of per-role skill flags, kept under keys that differ from the ones above only
    /// by the extra double in the name.
    /// </summary>
    public const string save_caocaodoublebiged = "caocaodoublebiged";
    public const string save_caocaodoubleSmall = "caocaodoublesmall";
    public const string save_caocaodoublesuction = "caocaodoublesuction";
    public const string save_caocaodoublejump = "caocaodoublejump";
    public const string save_caocaodoublefly = "caocaodoublefly";

    public const string save_sunshangxiangdoublebiged = "sunshangxiangdoublebiged";
    public const string save_sunshangxiangdoubleSmall = "sunshangxiangdoublesmall";
    public const string save_sunshangxiangdoublesuction = "sunshangxiangdoublesuction";
    public const string save_sunshangxiangdoublejump = "sunshangxiangdoublejump";
    public const string save_sunshangxiangdoublefly = "sunshangxiangdoublefly";

    public const string save_zhaoyundoublebiged = "zhaoyundoublebiged";
    public const string save_zhaoyundoubleSmall = "zhaoyundoublesmall";
    public const string save_zhaoyundoublesuction = "zhaoyundoublesuction";
    public const string save_zhaoyundoublejump = "zhaoyundoublejump";
    public const string save_zhaoyundoublefly = "zhaoyundoublefly";

    public const string save_guanyudoublebiged = "guanyudoublebiged";
    public const string save_guanyudoubleSmall = "guanyudoublesmall";
    public const string save_guanyudoublesuction = "guanyudoublesuction";
    public const string save_guanyudoublejump = "guanyudoublejump";
    public const string save_guanyudoublefly = "guanyudoublefly";

    public const string save_zhangjiaodoublebiged = "zhangjiaodoublebiged";
    public const string save_zhangjiaodoubleSmall = "zhangjiaodoublesmall";
    public const string save_zhangjiaodoublesuction = "zhangjiaodoublesuction";
    public const string save_zhangjiaodoublejump = "zhangjiaodoublejump";
    public const string save_zhangjiaodoublefly = "zhangjiaodoublefly";

    /// <summary>
    /// 保存玩家各个技能宝石的数量.
    /// </summary>
    public const string save_gem_yuxi = "yuxi";

    /// <summary>
    /// Stored counts of each gem kind, one key per gem.
    /// </summary>
    public const string save_gem_qingyu = "qingyu";

    public const string save_gem_chitu = "chitu";

    public const string save_gem_bailong = "bailong";

    public const string save_gem_qinggang = "qinggang";

    public const string save_gem_longdan = "longdan";

    public const string save_gem_baibaonang = "baibaonang";

    public const string save_gem_qinglongdao = "qinglongdao";

    /// <summary>
    /// 保存玩家翻倍次数.
    /// </summary>

    public const string save_doubleGold = "doubleGold";

    /// <summary>
    /// 登录模块逻辑.
    /// </summary>
    public const string save_logic_today = "today";
    /// <summary>
    /// Login and challenge day tracking. The last year, month and day are each stored under a
    /// separate key, for both the login logic and the challenge logic.
    /// </summary>
    public const string save_logic_challenge = "challengeDay";

    public const string save_logic_fewDay = "fewDay";
    public const string save_logic_font = "font";
    public const string save_logic_fontNum = "fontNum";
    public const string save_challenge_lastYear = "challengeYear";
    public const string save_challenge_lastMonth = "challengemonth";
    public const string save_challenge_lastDay = "challengeday";
    public const string save_logic_lastYear = "year";
    public const string save_logic_lastMonth = "month";
    public const string save_logic_lastDay = "day";
    /// <summary>
    /// Per-run flags, one per item effect. InitGameData clears all five. MissionSystem.Task010_3
    /// completes only when all five are true, so all of them have to be set during the same run.
    /// </summary>
    public static bool biged = false;
    public static bool smalled = false;
    public static bool jumped = false;
    public static bool flyed = false;
    public static bool suctioned = false;

    //////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// 数据操作类引用.
    /// </summary>
    public static DataAccess data = null;


    // 执行一次吃一次金币的操作.
    public bool noEatGold = true;

    public int takeTimes = 1;

    /// <summary>
    /// 任务板逻辑引用.
    /// </summary>
    public MissionSystem mission = null;

    /// <summary>
    /// 1ui管理引用/
    /// </summary>
    public UIManager ui = null;

    /// <summary>
    /// 游戏分数.
    /// </summary>
    public static int data_score = 0;

    /// <summary>
    /// 游戏吃的金币.
    /// </summary>
    public static int data_coin = 0;

    /// <summary>
    /// 游戏吃的白银.
    /// </summary>
    public static int data_whiteCoin = 0;
    /// <summary>
    /// 最高分.
    /// </summary>
    public static float data_topScore = 0;

    /// <summary>
    /// Filled by MissionSystem.Update from the head of its prompt queue just before the UI prompt
    /// is shown. The first value is a task level from 1 to 10, or one of the marker values 999 to
    /// 1002. The second value is the number queued with it.
    /// </summary>
    public static int data_finshTaskLevel = 0;

    public static int data_finshTaskNum = 0;

    /// <summary>
    /// InitGameData starts each run with this at 1, not 0.
    /// </summary>
    public static int data_ReviveWind = 0;

    public static int data_soldierNum = 0;

    /// <summary>
    /// Nonzero while a coin sound is marked as recent. Update clears it, together with
    /// data_coinAudioTime, once more than half a second has built up.
    /// </summary>
    public static int data_coinAudioId = 0;

    public static float data_coinAudioTime = 0;

    public static int data_showGeneral = 0;


    /// <summary>
    /// Reset to 0 by InitGameData at the start of every run.
    /// </summary>
    public static int addTimes = 0;


    public float noGroundTime = 0;

    /// <summary>
    /// 任务点相关.
    /// </summary>
    public int taskJump = 0;
    public int taskFont = 0;
    public int taskToRoll = 0;
    public int taskRoll = 0;
    public int taskBox = 0;
    public int taskgem = 0;
    public int taskexpenseCoin = 0;
    public int taskHurdleNum = 0;

    /// <summary>
    /// boss关卡相关
    /// </summary>
    public static bool IsBossLevel = false;

    /// <summary>
    /// Start sets IsBossLevel to false. Neither flag is touched by InitGameData, so they keep their
    /// values across runs.
    /// </summary>
    public static bool IsCoinLevel = false;

    /// <summary>
    /// game是否暂停
    /// </summary>
    public static bool Pause = false;
    /// <summary>
    /// 游戏角色是否死亡.
    /// </summary>
    public static bool Die = false;


    public static bool Revive = false;

    /// <summary>
    /// 控制管理器是否工作.
    /// </summary>
    public static bool ControlIsAvtive = false;

    /// <summary>
    /// 游戏是否处于游戏状态，排行榜，商城都算非游戏状态.true表示处于游戏状态
    /// </summary>
    public static bool Game = false;

    /// <summary>
    /// 技能是否已被激活.
    /// </summary>
    public static bool SkillIsActive = false;
    /// <summary>
    /// 超级飞行翅膀技能启用.
    /// </summary>
    public static bool Skill_Fly = false;

    /// <summary>
    ///  双倍分数技能启用.
    /// </summary>
    public static bool Skill_DoubleScore = false;
    /// <summary>
    /// 分数翻倍技能启用.
    /// </summary>
    public static bool Skill_UltraScore = false;

    /// <summary>
    /// 超级化身技能启用.
    /// </summary>
    public static bool SkillSuperman = false;

    /// <summary>
    /// 吸金币技能启用.
    /// </summary>
    public static bool Skill_SuctionGold = false;

    /// <summary>
    /// 翻倍技能启用.
    /// </summary>
    public static bool DoubleGoldSkill = false;

    /// <summary>
    /// 二杀技能启用.
    /// </summary>
    public static bool DoubleDoubleKill = false;

    /// <summary>
    /// 超级跳跃技能启用.
    /// </summary>
    public static bool Skill_SuperJump = false;

    /// <summary>
    /// 变身技能启用.
    /// </summary>
    public static bool Skill_SuperBig = false;

    /// <summary>
    /// 身体变小技能启用.
    /// </summary>
    public static bool Skill_SuperSmall = false;
    /// <summary>
    /// 弹跳木板技能启用.
    /// </summary>
    public static bool Skill_JumpBoard = false;

    /// <summary>
    /// 跳过游戏标志.
    /// </summary>
    public static bool _clickSkip = false;

    /// <summary>
    /// 游戏中的宝箱数量.
    /// </summary>
    public static int data_gameBoxNum = 0;

    ///////////////////////////////////////////////////////////////////////////////////
    // 数据更新相关.

    /// <summary>
    /// 翅膀数量更新.
    /// </summary>
    public static bool update_wing = false;


    /// <summary>
    /// Offer信息更新,open更新缓存数据.
    /// </summary>
    public static bool update_cofferWing = false;

    /// <summary>
    /// 游戏中所获得的金币数量更新.
    /// </summary>
    public static bool update_coin = false;

    /// <summary>
    /// offer信息更新.
    /// </summary>
    public static bool update_cofferCoin = false;

    /// <summary>
    /// 玩家次数更新.
    /// </summary>
    public static bool update_times= false;

    /// <summary>
    /// 分数更新.
    /// </summary>
    public static bool update_score = false;

    /// <summary>
    /// 游戏中玩家金币更新.
    /// </summary>
    public static bool update_gameCoin = false;

    /// <summary>
    /// 游戏中复活时界面倒计时.
    /// </summary>
    public static bool update_reviveBar = false;

    /// <summary>
    /// 游戏中复活时界面倒计时界面显示.
    /// </summary>
    public static bool update_revivePause = false;

    /// <summary>
    /// 获取挑战排行榜数据 tickState.
    /// </summary>
    public static bool update_tickState = false;

    /// <summary>
    /// 玩家的闯关层次.
    /// </summary>
    public static bool update_taskLevel = false;

    /// <summary>
    /// 日常交流任务信息.
    /// </summary>
    public static bool update_taskFinish = false;

    /// <summary>
    /// 每日任务和任务列表信息,在任务可能更新的地方都会发生此事件.
    /// </summary>
    public static bool update_eveyDay = false;

    public static bool update_everyDayFont = false;

    //道具表提示信息.
    public static int update_propShow = 0;

    /// <summary>
    /// 道具表信息.
    /// </summary>
    public static bool update_propTable = false;

    /// <summary>
    /// 任务表信息
    /// </summary>
    public static bool update_TaskTable = false;

    /// <summary>
    /// 技能道具更新.
    /// </summary>
    public static bool update_propNum = false;

    /// <summary>
    /// 技能道具slide更新.
    /// </summary>
    public static bool update_prompt = false;

    /// <summary>
    /// 武将更新.
    /// </summary>
    public static bool update_role = false;

    /// <summary>
    /// 重生之城更新.
    /// </summary>
    public static bool update_reposition = false;

    /// <summary>
    /// 武将升级更新.
    /// </summary>
    public static bool update_upgrade = false;

    /// <summary>
    /// 结算界面更新.
    /// </summary>
    public static bool update_settlement = false;

    /// <summary>
    /// 宝石数量更新
    /// </summary>
    public static bool update_gemNum = false;

    /// <summary>
    /// 短期乘坐飞机记录.
    /// </summary>
    public static bool update_shortFly = false;

    /// <summary>
    /// 长期乘坐飞机记录.
    /// </summary>
    public static bool update_longFly = false;

    /// <summary>
    /// 分享得分.
    /// </summary>
    
    public static bool update_score3 = false;
    public static bool update_score5 = false;

    public static int direction = 0;

    public static int GoldLevel = 0;   // roll 在什么时候金币出现.


    /// <summary>
    /// 大地图节点.
    /// </summary>

    public int taskRecord = 0;

    /// <summary>
    /// 玩家上一时间记录.
    /// </summary>
    public int day = 0;
    public int month = 0;

    /// <summary>
    /// 玩家当前时间.
    /// </summary>
    public int curDay = 0;
    public int curMonth = 0;

    /// <summary>
    /// Starts at 1 but is set to 3 in Start, so 3 is the value seen by code that runs after the
    /// first frame.
    /// </summary>
    public static int __BossLevelGrade = 1;

    /// <summary>
    /// Reloaded from save_times in InitGameData, defaulting to 1. MissionSystem.TaskLevelUpdate
    /// raises the stored value by one on each level-up.
    /// </summary>
    public static int data_times = 1;


    /// <summary>
    /// 开始检测.
    /// </summary>
    public bool updateLogic = false;

    /// <summary>
    /// 角色的部分信息.
    /// </summary>
    public enum Gender
    {
        men = 0,
        women = 1
    }

    public static Gender gender = Gender.men;

    public Transform hero = null;

    /// <summary>
    /// 玩家登录ID.
    /// </summary>
    public static string udID
    {
        // Both accessors go through the static data reference. Before some Global's Awake has
        // assigned it, they throw NullReferenceException. When no ID has been stored yet, the
        // getter returns the fixed fallback value.
        get
        {
            return data.DataReadString(save_udId, "a");
        }
        set
        {
            data.DataWrite(save_udId, value);
        }
    }

    /// <summary>
    /// Stays false until a Wlan coroutine finishes. Each InitGameData call starts a new check,
    /// which overwrites this value when it finishes.
    /// </summary>
    public static bool wlan = false;


    /// <summary>
    /// Finds UIManager by tag, which throws if no object carries that tag. It also takes DataAccess
    /// from this same object. data is static, so if several Globals exist, the last one to wake
    /// decides which DataAccess every caller uses.
    /// </summary>
    void Awake()
    {
        ui = GameObject.FindGameObjectWithTag("tag_UIManager").GetComponent<UIManager>();

        data = this.transform.GetComponent<DataAccess>();
       
    }

    // Use this for initialization
    void Start()
    {
        // Overrides the field defaults once, after every Awake has run. Only Start turns
        // updateLogic on.
        __BossLevelGrade = 3;
        IsBossLevel = false;
        updateLogic = true;
    }

    void Update()
    {
        // The timer runs only while an ID is set. With frames of 0.2 s, the totals are 0.2, 0.4
        // and then 0.6, so the third frame clears both values.
        if (data_coinAudioId != 0)
        {
            data_coinAudioTime += Time.deltaTime;
            if (data_coinAudioTime > 0.5f)
            {
                data_coinAudioId = 0;
                data_coinAudioTime = 0;
            }
        }
    }

    /// <summary>
    /// Clears per-run scores, coin counts, the box count, the soldier count, skill state and the
    /// five item flags before a game starts. The revive value is restored to 1.
    /// </summary>
    public void InitGameData()
    {
        ControlIsAvtive = false;
        SkillIsActive = false;
        data_score = 0;
        data_coin = 0;
        data_coinAudioId = 0;
        data_whiteCoin = 0;
        data_ReviveWind = 1;

        data_gameBoxNum = 0;

        data_soldierNum = 0;
        addTimes = 0;
        Skill_Fly = false;
        biged = false;
        smalled = false;
        jumped = false;
        suctioned = false;
        flyed = false;

        // Values missing from storage fall back to 1 run and a top score of 0.
        data_times = data.DataReadInt(save_times, 1);
        data_topScore = data.DataReadFloat(save_topScore, 0);

        // Raised so the UI refreshes its times and coin displays from the values just reset.
        update_times = true;
        update_gameCoin = true;
        // Starting the coroutine by name means renaming Wlan breaks this call only at runtime.
        // Every InitGameData call starts another request.
        StartCoroutine("Wlan");
     }

    /// <summary>
    /// Sends one web request and waits for it to finish. wlan is then set from whether an error
    /// came back; the response body is not read.
    /// </summary>
    IEnumerator Wlan()
    {
        WWW w = new WWW("http://www.baidu.com/index.php?tn=monline_5_dg");

        yield return w;

        if (w.error != null)
        {
            wlan = false;
        }
        else
        {
            wlan = true;
        }

        yield break;
    }
    // 超级吸
    public bool BuySuctionGold()
    {
        // Each Buy method reads a purchase flag under a literal key that is not among the
        // constants above. The result is false when nothing was ever stored.
        return data.DataReadBool("buySuctionGold", false);
    }

    public bool BuyJump()
    {
        return data.DataReadBool("buyJump", false);
    }

    public bool BuyGem()
    {
        return data.DataReadBool("buyGem", false);
    }

    public bool BuyDoubleScore()
    {
        return data.DataReadBool("buyDoubleScore", false);
    }

    public bool BuyUndead()
    {
        return data.DataReadBool("buyUndead", false);
    }

    public bool BuyFly()
    {
        return data.DataReadBool("buyFly", false);
    }

}
