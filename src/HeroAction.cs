/*
 * Controls the hero, which advances by rotating its root transform around the world origin. Each
 * frame, Update runs jump and fall motion, slides the role between three lane points and plays
 * queued animation clips, then speeds up the run and adds score. Other scripts drive it through
 * public methods such as LeftShift, RightShift, IfNormalJump, IfRoll, IfUphill, Die, Revive and
 * the power-up calls. These mostly set state flags that the next Update acts on. Height is spread
 * over several transforms: role_up holds the standing level (ground, floor, roof, fly), figure
 * holds the normal-jump offset and role holds the lane. InitPrelude picks the active character
 * that every animation call goes through, so it must run before anything plays an animation.
 */
using UnityEngine;

/// <summary>
/// 名称：HeroAction
/// 用途：英雄动作脚本
/// 挂载对象：HeroAction
/// </summary>
public class HeroAction : MonoBehaviour {
		
	/// <summary>
	/// 按键码
	/// </summary>
	private enum Keys{
		/// <summary>
		/// Key_Null means no lane change is in progress; Update moves role sideways only while the
		/// key is Left or Right.
		/// </summary>
		Key_Null,
		Key_Left,
		Key_Right
	}
	
	/// <summary>
	/// 当车停时用来取得英雄脚下对象的Tag
	/// </summary>
	private const string tag_carTop = "tag_top";
	
	/// <summary>
	/// 当普通路面时用来取得英雄脚下对象的Tag
	/// </summary>
	private const string tag_norTop = "tag_norTop";
	
	/// <summary>
	/// 跑步动画的key
	/// </summary>
	private const string animation_Run = "walk";
	
	/// <summary>
	/// 左移动动画值
	/// </summary>
	private const string animation_LeftShift = "jump_left";
	
	/// <summary>
	/// 右移动动画值
	/// </summary>
	private const string animation_RightShift = "jump_right";
	
	/// <summary>
	/// 飞行圈圈动画值
	/// </summary>
	private const string animation_fly = "fly";
	
	/// <summary>
	/// 飞行圈圈左移动画值
	/// </summary>
	private const string animation_flyLeft = "fly_left";
	
	/// <summary>
	/// 飞行圈圈右移动画值
	/// </summary>
	private const string animation_flyRight = "fly_right";
	
	/// <summary>
	/// 跳跃-起跳动画的key
	/// </summary>
	private const string animation_TakeOff = "jump_up";
	
	/// <summary>
	/// 跳跃-降落动画的key
	/// </summary>
	private const string animation_Jump_a = "jump_A";
	
	/// <summary>
	/// 跳跃-降落动画的key
	/// </summary>
	private const string animation_Jump_b = "jump_B";
	
	/// <summary>
	/// 跳跃-降落动画的key
	/// </summary>
	private const string animation_Fall = "jump_down";
	
	/// <summary>
	/// 翻滚动画的key
	/// </summary>
	private const string animation_Roll = "roll";
	
	/// <summary>
	///　死亡動畫——撞到人
	/// </summary>
	private const string animation_Die_a = "die_A";
	
	/// <summary>
	///　死亡動畫——撞到物体
	/// </summary>
	private const string animation_Die_b = "die_B";
	
	/// <summary>
	/// 绊倒动画的key
	/// </summary>
	private const string animation_Trip = "trip";
	
	/// <summary>
	/// 左晃
	/// </summary>
	private const string animation_LeftBump = "collider_left";
	
	/// <summary>
	/// 右晃
	/// </summary>
	private const string animation_RightBump = "collider_right";
	
	/// <summary>
	/// 左剪換道後回復動作
	/// </summary>
	private const string animation_BackRight = "back_right";
	
	/// <summary>
	/// 右剪換道後回復動作
	/// </summary>
	private const string animation_BackLeft = "back_left";
	
	/// <summary>
	/// 换角色显示
	/// </summary>
	private const string animation_Show = "ui";
	
	/// <summary>
	/// 爬坡攻击
	/// </summary>
	private const string animation_attack = "attack";
	
	/// <summary>
	/// 翻滚
	/// </summary>
	private const string animation_Roll_A = "roll_A";
	
	/// <summary>
	/// Landing clip; Update crossfades into it instead of playing it outright, and afterwards
	/// queues the run clip.
	/// </summary>
	private const string animation_downforup = "downforup";
	
	private const string animation_downforup_left = "downforup_left";
	
	private const string animation_downforup_right = "downforup_right";

	/// <summary>
	/// 关卡演示计时器
	/// </summary>
	public float demoTimer;
	
	/// <summary>
	/// 关卡演示开始
	/// </summary>
	public bool demoStart;
	/// <summary>
	///	玩家动作械
	/// </summary>
	public AudioAction audioAction;
	
	/// <summary>
	/// 玩家奖励声音
	/// </summary>
	public AudioReward audioReward;
	

	/// <summary>
	/// 普通跳跃力
	/// </summary>
	public float jumpForce_normal = 15;
	

	/// <summary>
	/// Upward speed given to a super jump or jump-board jump, used instead of jumpForce_normal.
	/// </summary>
	public float jumpForce_super = 15;
	/// <summary>
	/// 腳色重力
	/// </summary>
	public float gravity_normal = 30;
	
	/// <summary>
	/// 滚动时重力（必须很大，不然有问题）
	/// </summary>
	public float gravity_roll = 100;
	
	/// <summary>
	/// 动态的重力值
	/// </summary>
	public float gravity = 100;
	

	/// <summary>
	/// Gravity during a super jump; it replaces gravity_normal while superJumpState is non-zero.
	/// </summary>
	public float gravity_superJump = 33;
	
	/// <summary>
	/// 全局管理对象
	/// </summary>
	private Global myGlobal;

	/// <summary>
	/// 脚本速度
	/// </summary>
	public float speed_normal = 1;
	
	/// <summary>
	/// 前奏演示时的速度
	/// </summary>
	public float speed_prelude = 1;
	
	/// <summary>
	/// 加速后的移动速度
	/// </summary>
	public float mySpeed = 1;
	
	/// <summary>
	/// 加速因子
	/// </summary>
	public float initRunFactor = 1;
	
	/// <summary>
	/// 加速因子
	/// </summary>
	public float runFactor = 1;
	
	/// <summary>
	/// 加速因子上限
	/// </summary>
	public float ceiling = 4;
	
	/// <summary>
	/// 加速因子改变量
	/// </summary>
	public float factorVal = 0.1f;
	/// <summary>
	/// 增加速度计数
	/// </summary>
	public float factorAngle = 18;
	
	/// <summary>
	/// isBossLevel用到的攻击对象
	/// </summary>
	public bool attackPerson;
	
	/// <summary>
	/// Seconds a lane change should take; LeftShift and RightShift divide the lane distance by it
	/// to get lateralV.
	/// </summary>
	public float lateralTime = 0.3f;
	
	/// <summary>
	/// 英雄逻辑脚本
	/// </summary>
	public HeroLogic heroLogic;
	
	/// <summary>
	/// 引用射线检测脚本
	/// </summary>
	public RayTest ray;
	
	
	///<summary>
	///特效——光环
	///</summary>
	public GameObject effect_god;
	
	///<summary>
	///特效——重生特效
	///</summary>
	public GameObject effect_revive;
	
	///<summary>
	///特效——飞行加速线
	///</summary>
	public GameObject effect_fly;
	
	///<summary>
	///特效——超级跳
	///</summary>
	public GameObject effect_track;
	///<summary>
	///特效——滑铲攻击
	///</summary>
	public GameObject effect_attack;
	///<summary>
	///特效——吃金币
	///</summary>
	public GameObject gobjv_effectCoin;
	///<summary>
	///特效——拉风
	///</summary>
	public GameObject gobjv_effectWind;
	///<summary>
	///特效——跳跃尘土
	///</summary>
	public GameObject gobjv_effectJump;
	///<summary>
	///特效——法术
	///</summary>
	public GameObject gobjv_effectSuction;
	///<summary>
	///特效——起跳尘土
	///</summary>
	public GameObject gobjv_effectJumpTakeOff;
	///<summary>
	///特效——落地尘土
	///</summary>
	public GameObject gobjv_effectJumpDown;
	
	///<summary>
	///特效物件——超级变大道具
	///</summary>
	public GameObject superBigObject;
	
	///<summary>
	///特效物件——超级变小道具
	///</summary>
	public GameObject superSmallObject;
	

	


	///<summary>
	///角色的模型
	///</summary>
	public Transform figure;
	
	///<summary>
	///角色的影子模型
	///</summary>
	public Transform role_up;
	
	///<summary>
	///角色的影子模型
	///</summary>
	public Transform role;
	
	///<summary>
	///角色对象——曹操
	///</summary>
	public GameObject role_caocao;
	
	///<summary>
	///角色对象——孙尚香
	///</summary>
	public GameObject role_sunshangxiang;
	
	///<summary>
	///角色对象——关羽
	///</summary>
	public GameObject role_guanyu;
	
	///<summary>
	///角色对象——赵云
	///</summary>
	public GameObject role_zhaoyun;
	
	///<summary>
	///角色对象——张角
	///</summary>
	public GameObject role_zhangjiao;
	
	/// <summary>
	/// 当前角色动作对象
	/// </summary>
	private Transform action;
	
	///<summary>
	///重生特效位置
	///</summary>
	public Transform reviveEffectPoint;

	/// <summary>
	/// 普通高度：预计改
	/// </summary>
	public Transform floorHeight;
	
	/// <summary>
	/// 车顶高度：预计改
	/// </summary>
	public Transform roofHeight;
	
	/// <summary>
	/// 脚色的最低检测点
	/// </summary>
	public Transform figureFloorPoint;
	
	///<summary>
	///初始高度
	///</summary>
	public Transform groundHeight;
	
	///<summary>
	///普通汽车顶部/预告牌高度
	///</summary>
	public Transform airHeight;
	
	///<summary>
	///飞行圈圈吸附高度
	///</summary>
	public Transform flyHeight;
	
	///<summary>
	///当前左侧的镜头位置
	///</summary>
	public Transform pointL;

	///<summary>
	///当前中间的镜头位置
	///</summary>
	
	public Transform pointI;
	
	///<summary>
	///当前右侧的镜头位置
	///</summary>
	public Transform pointR;
	
	///<summary>
	///左右移动的缓存位置
	///</summary>
	private Transform targetPoint;
	
	///<summary>
	///初始位置
	///</summary>
	public Transform initPoint;
	
	///<summary>
	///初始角度
	///</summary>
	public Transform roleDefultRotate;
	
	/// <summary>
	/// boss關卡使用
	/// </summary>
	public Transform positionHero;
	///<summary>
	///当前的路
	///</summary>
	private int curWay;
	
	///<summary>
	///镜头脚本
	///</summary>
	public CameraTransfrom cameraM;
	
	
	/// <summary>
	/// 当前跳跃力
	/// </summary>
	public float jumpForce;
	
	///<summary>
	///一般跳跃状态
	///</summary>
	private int normalJumpState = 0;
	
	///<summary>
	///超级跳跃状态
	///</summary>
	private int superJumpState = 0;
	
	/// <summary>
	/// 滚动状态标识
	/// </summary>
	private bool rollState;
	
	///<summary>
	///降落速度
	///</summary>
	private float fallForce;
	
	///<summary>
	///左右加速度
	///</summary>
	private float lateralV;
	
	/// <summary>
	/// 临时加速因子
	/// </summary>
	private float tempFactor;
	
	/// <summary>
	/// 跑动距离
	/// </summary>
	private float runLength;
	
	///<summary>
	///跑动角度
	///</summary>
	private float runAngle;
	
	/// <summary>
	/// 普通高度
	/// </summary>
	public bool floorState;
	
	///<summary>
	///上坡状态
	///</summary>
	public bool uphillState;
	
	/// <summary>
	///车顶高度
	/// </summary>
	public bool roofState;

	///<summary>
	///下落状态
	///</summary>
	public bool fallState;
	
	//-跳跃和上坡的组合使用
	private bool jumpThenAndUphill;
	
	///<summary>
	///用于补充跳跃与上坡的位置
	///</summary>
	public Transform jumpThenAndUphill_point;
	
	///<summary>
	///用于补充跳跃与上坡的位置
	///</summary>
	public Transform jumpThenAndUphill_pointL;
	
	///<summary>
	///用于补充跳跃与上坡的位置
	///</summary>
	public Transform jumpThenAndUphill_pointR;
	
	//跳然跳平台啊
	private bool jumpThenAndFloor;
	
	/// <summary>
	/// Set when a falling jump or fall lands on a car-top surface; JumpRoof then lifts role_up to
	/// roofHeight and clears it.
	/// </summary>
	private bool jumpThenAndRoof;
	
	//活动状态总开关
	/// <summary>
	///  是否开启动作脚本
	/// </summary>
	public bool ActionStop = true;
	
	/// <summary>
	/// 开启跑步（动作）脚本
	/// </summary>
	public bool RunStop = true;
	
	//动作储存变量
	private string nextAnimation = string.Empty;
	
	///<summary>
	///飞行开始状态
	///</summary>
	public bool skill_takeOff;
	
	///<summary>
	///弹射速度
	///</summary>
	private float ejectorUp = 16;
	
	///<summary>
	///isCoin需要此变量储存将要去的位置
	///</summary>
	public Transform pointForBossMap;
	
	/// <summary>
	/// Root position saved by TransferCoin so ReturnNormal can put the hero back where it left the
	/// normal track.
	/// </summary>
	private Vector3 pointForTransfer;
	
	/// <summary>
	/// Root rotation saved together with pointForTransfer; the rotation matters because forward
	/// progress is stored as rotation around the origin.
	/// </summary>
	private Quaternion rotaionForTransfer;
	
	
	//缓存对象
	private Transform myTransform;
	/// <summary>
	/// Scratch array reused by the clear-field methods for each tag search.
	/// </summary>
	private GameObject[] Des;
	/// <summary>
	/// Buffered jump: set when a jump is requested mid-air, and consumed by PlayJumpDownEffect on
	/// landing, which starts the jump then. Lane changes discard it.
	/// </summary>
	private bool nextJump;
	/// <summary>
	/// Current lane-change direction, read each frame by Update; ResetPosition and the power-up
	/// methods set it back to Key_Null to cancel a lane change in progress.
	/// </summary>
	private Keys myKey = Keys.Key_Null;
	
	///<summary>
	///普通吃金币长度
	///</summary>
	private float tempRunLength;
	///<summary>
	///普通吃金币计数
	///</summary>
	private int tempScore;
	
	///<summary>
	///老方块的残留啊
	///</summary>
	private float tempTime;
	

	// Use this for initialization
	void Start () {
		//初始化游戏开始的位置
		myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
		
		//命名缓存对象
		myTransform = transform;
		
		//開啟射線檢測
		ray.SetRayEnable(true);
	}
	
	/// <summary>
	/// 初始化前奏
	/// </summary>
	public void InitPrelude(){
		
		// InitPrelude can be called before Start has cached the transform, so it caches it here
		// itself.
		if(myTransform == null)
			myTransform = transform;
		
		// Order matters here: CutRole must run before the animation lines at the end, because it
		// assigns action, which those lines use.
		StopAllSkill();
		CutRole();
		ActionStop = true;
		roofState = false;
		floorState = false;
		jumpThenAndFloor = false;
		jumpThenAndRoof = false;
		normalJumpState = 0;
		superJumpState = 0;
		// Cancels pending invokes such as RollOver, Animation_StaggerAfter or ClearObjests, so
		// none of them can fire during the new prelude.
		CancelInvoke();
		myTransform.position = initPoint.position;
		myTransform.rotation = initPoint.rotation;
		ResetPosition();
		role.rotation = roleDefultRotate.rotation;
		// The role is turned 90 degrees to face the camera for the character show; StartPrelude
		// turns it back by -90.
		role.Rotate(Vector3.up,90);
		
		//换角色显示动作
		nextAnimation = string.Empty;
		// Set after CutRole, whose SetAnimationSpeed call sets the show clip to speed 2; this
		// slows it to 0.8 for the prelude.
		action.animation[animation_Show].speed = 0.8f;
		action.animation.Play(animation_Show);
	}

	/// <summary>
	///开场开始
	/// </summary>
	public void StartPrelude(){
		// Clears both switches, so Update runs the animation queue and the forward run from the
		// next frame on.
		ActionStop = false;
		RunStop = false;
		uphillState = false;
		role.Rotate(Vector3.up,-90);
		// The prelude runs at speed_prelude; Play later switches to speed_normal.
		mySpeed = speed_prelude;
		action.animation.Play(animation_Run);
		//关卡第一次开始在此开启计时器，主要是控制其他部件的启动
		demoStart = true;
		// demoTimer restarts at zero whenever a prelude begins; demoStart marks that the prelude
		// has started.
		demoTimer = 0;
	}

	/// <summary>
	/// 等待
	/// </summary>
	public void Wait(){
		// Only stops the animation queue and the run. Jump, Fall and lane movement in Update come
		// before the ActionStop check, so they keep running.
		ActionStop = true;
	}
	
	/// <summary>
	///演示结束开始
	/// </summary>
	public void Play(){
		// Resets the speed ramp: runFactor returns to initRunFactor and the runAngle accumulator
		// restarts, so acceleration starts again from the beginning.
		ActionStop = false;
		mySpeed = speed_normal;
		runFactor = initRunFactor;
		runAngle = 0;
	}


	 
	
	/// <summary>
	/// 重置位置
	/// </summary>
	public void ResetPosition(){
		// Places role_up at ground level and snaps role and figure back onto the centre lane
		// point, clearing any jump offset.
		role_up.position = groundHeight.position;
		
		//将人物的角色重置
		//为了防止人物经过长距离移动精度丢失，这里角度和坐标都要重置
		role.position = pointI.position;
		role.rotation = pointI.rotation;
		
		//将脚色的高度重置
		figure.position = role.position;
		
		//重置按键
		myKey = Keys.Key_Null;
	}
	
	/// <summary>
	/// 技能重置位置
	/// </summary>
	public void SkillResetPosition(){
		// Unlike ResetPosition, this keeps role on its current lane but moves the root back to
		// initPoint and plays the run clip.
		role_up.position = groundHeight.position;
		
		//将脚色的高度重置
		figure.position = role.position;
		
		//重置按键
		myKey = Keys.Key_Null;
		
		//重置人物方向
		myTransform.position = initPoint.position;
		myTransform.rotation = initPoint.rotation;
		
		action.animation.Play(animation_Run);
	}
	
	/// <summary>
	/// 攻击
	/// </summary>
	public void Attack(){
		// The attack clip plays once, and nextAnimation returns the hero to running when it ends.
		audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Car);
		
		action.animation.Play(animation_attack);
		
		nextAnimation = animation_Run;
		
		// The attack effect is parented to figure, so it follows the hero's jump height.
		GameObject effect = (GameObject)Instantiate(effect_attack,figure.position,figure.rotation);
		effect.transform.parent = figure;
	}
	
	/// <summary>
	/// 左移动
	/// </summary>
	/// <param name='curWay'>
	/// 向左移到移动后的目标路径
	/// </param>
	public void LeftShift(int curWay,bool normal = true){
		
		// While a fly takeoff is in progress, lane changes are ignored.
		if (skill_takeOff)
			return;
		
		// A lane change discards any jump buffered mid-air.
		if (nextJump)
			nextJump = false;
		
		//飛行圈特別處理
		if(Global.Skill_Fly){
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_CutWay);
			action.animation.Play(animation_flyLeft);
			nextAnimation = animation_fly;
		}
		else if (normal)
		{
			// While falling, no lane animation starts; the sound still plays and the move below
			// still happens.
			if (!fallState)
			{
				//isBossLevel换道动画方向相反
				if (!Global.IsBossLevel)
				{
					action.animation.Play(animation_LeftShift);
					nextAnimation = animation_downforup_left;
				}
				else
				{
					action.animation.Play(animation_RightShift);
					nextAnimation = animation_downforup_right;
				}
			}
			
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_CutWay);	
		}
		else
		{
			//下落状态不播放碰撞视觉动画
			if (!fallState)
			{
				action.animation.Play(animation_LeftBump);
				nextAnimation = animation_BackRight;
			}
			
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Car);
		}
			
		
		
		// curWay is the lane being left, 1 to 3 from left to right. Lane 2 goes to pointL and lane
		// 3 to pointI; lane 1 or any other value leaves the movement unchanged, even though the
		// clip and sound above have already played.
		switch(curWay){
			case 2:
				// lateralV is the speed that covers the current gap in lateralTime seconds; e.g. a
				// 3-unit gap with lateralTime 0.3 gives 10 units per second.
				lateralV = Vector3.Distance(role.position,pointL.position) / lateralTime;
				targetPoint = pointL;
				myKey = Keys.Key_Left;
			break;
			
			case 3:
				lateralV = Vector3.Distance(role.position,pointI.position) / lateralTime;
				targetPoint = pointI;
				myKey = Keys.Key_Left;
			break;
			
			default:break;
		}
		
	}
	
	/// <summary>
	/// 右移动
	/// </summary>
	/// <param name='curWay'>
	/// 向右移到移动后的目标路径
	/// </param>
	public void RightShift(int curWay,bool normal = true){
		
		if (skill_takeOff)
			return;
		
		if (nextJump)
			nextJump = false;
		
		//飛行圈特別處理
		if(Global.Skill_Fly){
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_CutWay);
			action.animation.Play(animation_flyRight);
			nextAnimation = animation_fly;
		}
		else if (normal)
		{
			// Unlike LeftShift, the lane-change clip here plays even while fallState is set.
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_CutWay);
			
			if (!Global.IsBossLevel)
			{
				action.animation.Play(animation_RightShift);
				nextAnimation = animation_downforup_right;
			}
			else
			{
				action.animation.Play(animation_LeftShift);
				nextAnimation = animation_downforup_left;
			}
		}
		else
		{
			//下落状态不播放碰撞视觉动画
			if (!fallState)
			{
				action.animation.Play(animation_RightBump);
				nextAnimation = animation_BackLeft;
			}
			
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Car);
		}
			
		
		// Mirrors LeftShift: leaving lane 1 goes to pointI, leaving lane 2 goes to pointR, and
		// lane 3 or other values do not move.
		switch(curWay){
			case 1:
				lateralV = Vector3.Distance(role.position,pointI.position) / lateralTime;
				targetPoint = pointI;
				myKey = Keys.Key_Right;
			break;
			
			case 2:
				lateralV = Vector3.Distance(role.position,pointR.position) / lateralTime;
				targetPoint = pointR;
				myKey = Keys.Key_Right;
			break;
			
			default:break;
		}
	}
	
	/// <summary>
	/// 如果为一般跳跃
	/// </summary>
	public void IfNormalJump(){
		
		if (skill_takeOff)
			return;
		
		// A jump requested while already jumping or falling is not lost: nextJump remembers it,
		// and it fires when PlayJumpDownEffect runs at landing.
		if(normalJumpState != 0 || fallState || superJumpState != 0){
			nextJump = true;
			return;
		}
		
		//滚动时避免跳跃以免任务出现错误
		if(rollState)
			rollState = false;
		
		//如果有缓存的跳跃动作先取消
		if(nextJump)
			nextJump = false;
		
		// The dust effect is called before any jump state is set; it still skips itself when the
		// hero stands on a floor or roof.
		PlayTakeOffEffect();
		
		//超等弹弹弹
		if (Global.Skill_SuperJump||Global.Skill_JumpBoard)
		{
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_SuperJump);
			
			superJumpState = 1;
			gravity = gravity_superJump;
			jumpForce = jumpForce_super;
		}
		else
		{
			// normalJumpState 1 means rising, -1 means falling, 0 means not jumping; Jump reads
			// this sign.
			normalJumpState = 1;
			gravity = gravity_normal;
			jumpForce = jumpForce_normal;
			
			switch(Global.gender){
				case Global.Gender.men:
					audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Jump_Boy);
				break;
				
				case Global.Gender.women:
					audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Jump_Gril);
				break;
				
				default:
				break;
			}
		}
		
		action.animation.Play(animation_TakeOff);
		// Random.Range with integer bounds excludes the upper bound, so this picks 0 or 1 and
		// queues one of the two mid-air clips.
		switch(Random.Range(0,2)){
			case 0:
				nextAnimation = animation_Jump_a;
			break;
			
			case 1:
				nextAnimation = animation_Jump_b;
			break;
		}
		
	}
	
	/// <summary>
	/// Gets the role_up height.
	/// </summary>
	/// <returns>
	/// The role_up height.
	/// </returns>
	private Transform GetRole_upHeight(){
		
		// Landing height for a super jump: floorHeight when on a floor, airHeight when on a roof,
		// otherwise groundHeight. floorState is checked first.
		if(floorState)
			return floorHeight;
		else if(roofState)
			return airHeight; 
		else
			return groundHeight;
	}
	
	/// <summary>
	/// 跳跃
	/// </summary>
	private void Jump(){
		
		// Called every frame from Update. It integrates one velocity value, jumpForce, whose sign
		// of use depends on the state: rising subtracts gravity, falling adds it.
		if(normalJumpState != 0){
		
			//跳跃力量到底后
			if(normalJumpState == 1 && jumpForce <= 0){
				
				//如果不是滚动状态才播放降落动画
				if(!rollState && !Global.Die){
					//修复——降落动画卡顿的问题
					//此方法会影响动画的差值
					action.animation.CrossFade(animation_Fall);
					gravity += gravity * 0.2f;
				}
				nextAnimation = string.Empty;
				
				//无论如何将动作状态转变为自然下落
				normalJumpState = -1;
			}
		
			//根据重力改变跳跃力量
			jumpForce -= normalJumpState * gravity * Time.deltaTime;
			
			//当跳跃力量没用时进入下坠状态
			if(jumpForce >= 0){
				
				//脚色本身随着重力改变高度
				figure.Translate(0,normalJumpState * jumpForce * Time.deltaTime,0);
				
				// Only a descending jump can land on a raised surface, and only when the ray below
				// reports that surface's tag.
				if(normalJumpState == -1){
					
					//没到上面脚踩的到面片时
					if (!floorState && ray.GetHitTag() == tag_norTop){
						
						//当模拟值小于模型值的时候，表示已经落地
						if (figure.position.y <= figureFloorPoint.position.y){
							
							// Landing on a floor top ends the jump here, before figure reaches
							// role, so the check below does not land it a second time.
							floorState = true;
							roofState = false;
							
							//以防止跳过，额外触发此变量
							if(role_up.position.y < floorHeight.position.y){
								jumpThenAndFloor = true;
								
								action.animation.Play(animation_downforup);
								nextAnimation = animation_Run;
								
								PlayJumpDownEffect();
							}
							
							normalJumpState = 0;
							jumpForce = 0;
						}
					}
					
					//车顶还没到脚底的时候
					if (!roofState && ray.GetHitTag() == tag_carTop){
						
						//当模拟值小于模型值的时候，表示已经落地
						if (figure.position.y <= jumpThenAndUphill_pointL.position.y){
							// Roof landing uses the left uphill point's height as its threshold;
							// JumpRoof then raises role_up to roofHeight.
							roofState = true;
							floorState = false;
							jumpThenAndRoof = true;
							normalJumpState = 0;
							jumpForce = 0;
						}
					}
				}
				
				//在脚色高度小于人物高度的时候停止跳跃
				if(figure.position.y <= role.position.y){
					figure.position = role.position;
					normalJumpState = 0;
					jumpForce = 0;
					
					//修正出不来的情况
					if (roofState || floorState)
					{
						//修正上坡时，跳BUG
						if(ray.GetHitTag() == tag_carTop || ray.GetHitTag() == tag_norTop)
							PlayJumpDownEffect();
						
					}
					else
						PlayJumpDownEffect();
					
					// Stopping the clip makes the animation queue in Update start the landing clip
					// on the same frame, unless the hero is dead or rolling.
					if(!Global.Die && !rollState){
						action.animation.Stop();
						nextAnimation = animation_downforup;
					}
				}
				// While flying, the queue is forced back to the fly clip after any jump.
				if(Global.Skill_Fly){
					nextAnimation = animation_fly;
				}
			}
		}
		
		else if (superJumpState != 0){			
			
			//跳跃力量到底后
			if(superJumpState == 1 && jumpForce <= 0){
				
				//如果不是滚动状态才播放降落动画
				if(!rollState && !Global.Die){
					//修复——降落动画卡顿的问题
					//此方法会影响动画的差值
					action.animation.CrossFade(animation_Fall);
					gravity += gravity * 0.2f;
				}
				nextAnimation = string.Empty;
				
				//无论如何将动作状态转变为自然下落
				superJumpState = -1;
			}
		
			//根据重力改变跳跃力量
			jumpForce -= superJumpState * gravity * Time.deltaTime;
			
			//当跳跃力量没用时进入下坠状态
			if(jumpForce >= 0){
				
				//脚色本身随着重力改变高度
				role_up.Translate(0,superJumpState * jumpForce * Time.deltaTime,0);
				
				// Floor and roof flags follow the ray while the hero is in the air, which chooses
				// the landing height returned by GetRole_upHeight.
				if(!floorState && ray.GetHitTag() == tag_norTop){
					floorState = true;
					roofState = false;
				}
				
				//还没到上面脚踩的到面片时
				if(!roofState && ray.GetHitTag() == tag_carTop){
					roofState = true;
					floorState = false;
				}
				
				//在脚色高度小于人物高度的时候停止跳跃
				if(role_up.position.y <= GetRole_upHeight().position.y){
					
					//超级弹弹弹的末尾去掉
					if (Global.Skill_JumpBoard)
						Global.Skill_JumpBoard = false;
					
					role_up.position = GetRole_upHeight().position;
					superJumpState = 0;
					jumpForce = 0;
					
					//修正出不来的情况
					if (roofState || floorState)
					{
						//修正上坡时，跳BUG
						if(ray.GetHitTag() == tag_carTop || ray.GetHitTag() == tag_norTop)
							PlayJumpDownEffect();
						
					}
					else
						PlayJumpDownEffect();
					
					if(!Global.Die && !rollState){
						action.animation.Stop();
						nextAnimation = animation_downforup;
					}
				}
			}
		}

	}
	
	/// <summary>
	/// 跳跃(普通护栏高度)
	/// </summary>
	private void JumpFloor(){
		// Runs every frame. While jumpThenAndFloor is set, it moves role_up up and figure down,
		// both at 7 units per second, until role_up reaches floorHeight, then snaps both and
		// crossfades to running.
		if (jumpThenAndFloor){
			role_up.Translate(Vector3.up * 7  * Time.deltaTime);
			figure.Translate(Vector3.down * 7  * Time.deltaTime);
			
			if(role_up.position.y >= floorHeight.position.y){
				jumpThenAndFloor = false;
				role_up.position = floorHeight.position;
				figure.position = role.position;
				
				action.animation.CrossFade(animation_Run);
			}
		}
	}
	
	/// <summary>
	/// 跳跃(车顶高度)
	/// </summary>
	private void JumpRoof(){
		
		// Same as JumpFloor, but targets roofHeight after a landing on a car top.
		if (jumpThenAndRoof){
			role_up.Translate(Vector3.up * 7  * Time.deltaTime);
			figure.Translate(Vector3.down * 7  * Time.deltaTime);
			
			if(role_up.position.y >= roofHeight.position.y){
				jumpThenAndRoof = false;
				role_up.position = roofHeight.position;
				figure.position = role.position;
				
				action.animation.CrossFade(animation_Run);
			}
		}
	}
	
	/// <summary>
	/// 翻滚之后恢复
	/// </summary>
	private void RollOver(){
		
		//切換道路之後恢復正常動作
		if(!Global.Skill_Fly && !skill_takeOff){
			action.animation.Play(animation_downforup);
			nextAnimation = animation_Run;
		}
		
		//滚动后恢复动作
		if(rollState){
			rollState = false;
			gravity = gravity_normal;
		}
	}

	/// <summary>
	/// 翻滚
	/// </summary>
	public void IfRoll(){
		
		if (skill_takeOff)
			return;
		
		// Rolling zeroes jumpForce and switches to gravity_roll (100 by default), so a roll in
		// mid-air pulls the hero down quickly. A rising jump hits its apex on the next Jump call.
		rollState = true;
		jumpForce = 0;
		gravity = gravity_roll;

		action.animation.Play(animation_Roll);

		//不是跳跃状态时播放翻动特效
		if (normalJumpState == 0 && superJumpState == 0)
			PlayTakeOffEffect();	
		
		// RollOver undoes the roll after 0.5 seconds; InitPrelude, Revive and Die cancel this with
		// CancelInvoke.
		Invoke("RollOver",0.5f);

		audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Roll);
	}





	/// <summary>
	/// 超级变大
	/// </summary>
	public void SuperBig(){

		// Growing sets fallState, so Fall drops role_up each frame from its current height until a
		// landing check stops it.
		fallState = true;
		roofState = false;
		floorState = true;
		
		myKey = Keys.Key_Null;
		
		// positionHero is raised by 0.6 here and lowered by the same 0.6 in ResetBigScale, so the
		// two calls must be paired.
		positionHero.Translate(Vector3.up * 0.6f);
		
		// Only superBigObject is scaled, to 2.5; ResetBigScale returns it to 1.
		superBigObject.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
		
		ResetPosition();
		
		OpenSpeedLine();
	}
	
	/// <summary>
	/// 超级变小
	/// </summary>
	public void SuperSmall(){
		
		// Like SuperBig, but with floorState cleared and without moving positionHero or showing
		// the speed lines.
		fallState = true;
		roofState = false;
		floorState = false;
		
		myKey = Keys.Key_Null;
	
		superSmallObject.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		
		ResetPosition();
	}

	/// <summary>
	/// 重置变大的比例
	/// </summary>
	public void ResetBigScale(){
		
		myKey = Keys.Key_Null;
		
		positionHero.Translate(Vector3.down * 0.6f);
		
		superBigObject.transform.localScale = new Vector3(1f,1f,1f);
		
		CloseSpeedLine();
		
		PlayReviveAnimation();
		
		// runFactor comes back from tempFactor, so a save into tempFactor (as Sprint does) must
		// have happened first. If tempFactor is still 0, runFactor becomes 0 and the forward
		// rotation stops.
		runFactor = tempFactor;
		
		tempFactor = 0;
		
		// SkillResetPosition returns the root to initPoint; the ResetPosition call after it also
		// puts role back in the centre lane.
		SkillResetPosition();
		
		ResetPosition();
	}
	
	/// <summary>
	/// 重置变小的比例
	/// </summary>
	public void ResetSmallScale(){
		
		myKey = Keys.Key_Null;
		
		superSmallObject.transform.localScale = new Vector3(1f,1f,1f);
		
		ResetPosition();
		
		SkillResetPosition();
		
		ResetPosition();
	}
	
	/// <summary>
	/// 碰觸射出器
	/// </summary>
	private void TouchingTheInjector(){
		// Runs each frame while a fly takeoff is active: role_up rises at ejectorUp (16 units per
		// second) until it reaches flyHeight, where takeoff ends and control is handed back
		// through Global.ControlIsAvtive.
		if(skill_takeOff){
			role_up.Translate(Vector3.up * ejectorUp * Time.deltaTime);
			
			if(role_up.position.y >= flyHeight.position.y){
				role_up.position = flyHeight.position;
				skill_takeOff = false;
				
				Global.ControlIsAvtive = true;
			}
			
			// mySpeed rises by 1 per frame while under 3; from 1 it reaches 3 after two frames.
			if(mySpeed < 3)
				mySpeed ++;
		}
	}

	/// <summary>
	/// 切换当前角色
	/// </summary>
	public void CutRole(){
		
		//停止显示角色
		role_caocao.SetActiveRecursively(false);
		role_guanyu.SetActiveRecursively(false);
		role_zhaoyun.SetActiveRecursively(false);
		role_sunshangxiang.SetActiveRecursively(false);
		role_zhangjiao.SetActiveRecursively(false);
		
		// The saved role name picks the active model, the gender for voice clips and the
		// DoubleDoubleKill flag; only zhaoyun sets that flag. An unknown name leaves every model
		// hidden and action unchanged.
		switch (Global.data.DataReadString("currentRole","caocao")){
			case "guanyu":
				Global.DoubleDoubleKill = false;
				role_guanyu.SetActiveRecursively(true);
				action = role_guanyu.transform;
				Global.gender = Global.Gender.men;
			break;
			case "zhaoyun":
				Global.DoubleDoubleKill = true;
				role_zhaoyun.SetActiveRecursively(true);
				action = role_zhaoyun.transform;
				Global.gender = Global.Gender.men;
			break;
			case "sunshangxiang":
				Global.DoubleDoubleKill = false;
				role_sunshangxiang.SetActiveRecursively(true);
				action = role_sunshangxiang.transform;
				Global.gender = Global.Gender.women;
			break;
			case "caocao":
				Global.DoubleDoubleKill = false;
				role_caocao.SetActiveRecursively(true);
				action = role_caocao.transform;
				Global.gender = Global.Gender.men;
			break;
			case "zhangjiao":
				Global.DoubleDoubleKill = false;
				role_zhangjiao.SetActiveRecursively(true);
				action = role_zhangjiao.transform;
				Global.gender = Global.Gender.men;
			break;
		}
		// Speeds are set on the new model's clips before the show clip plays.
		SetAnimationSpeed(1);
		action.animation.Play(animation_Show);
	}
	
	/// <summary>
	/// 修改角色动画速度
	/// </summary>
	private void SetAnimationSpeed(float index){
		
		action.animation[animation_LeftBump].speed = 2;
		action.animation[animation_RightBump].speed = 2;
		// index - 1f + 1 equals index, so these clips scale linearly with the run factor; e.g.
		// runFactor 1.5 gives a run clip speed of 2.5*1.5 = 3.75.
		action.animation[animation_Run].speed = 2.5f * (index - 1f + 1);
		action.animation[animation_Roll].speed = 2;
		action.animation[animation_Trip].speed = 2;
		action.animation[animation_Show].speed = 2;
		action.animation[animation_BackLeft].speed = 1.5f;
		action.animation[animation_BackRight].speed = 1.5f;
		
		action.animation[animation_attack].speed = 1.5f * (index - 1f + 1);
		
		action.animation[animation_Jump_a].speed = index - 1f + 1;
		action.animation[animation_Jump_b].speed = index - 1f + 1;
		action.animation[animation_Fall].speed = 2 * (index - 1f + 1);
		action.animation[animation_TakeOff].speed = 2 * (index - 1f + 1);
		
		action.animation[animation_LeftShift].speed = 1.5f;
		action.animation[animation_RightShift].speed = 1.5f;
		
		// Lane, bump and landing clips keep fixed speeds whatever the run factor.
		action.animation[animation_downforup].speed = 1;
		action.animation[animation_downforup_left].speed = 1.5f;
		action.animation[animation_downforup_right].speed = 1.5f;
		
		action.animation[animation_fly].speed = 2;
	}
	
	/// <summary>
	/// 显示加速线
	/// </summary>
	public void OpenSpeedLine(){
		effect_fly.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// 关闭加速线
	/// </summary>
	public void CloseSpeedLine(){
		effect_fly.SetActiveRecursively(false);	
	}
	
	/// <summary>
	/// 显示光环
	/// </summary>
	public void OpenAuraEffect(){
		effect_god.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// 关闭光环
	/// </summary>
	public void CloseAuraEffect(){
		effect_god.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// 显示跳跃显示
	/// </summary>
	public void OpenJumpEffect(){
		gobjv_effectJump.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// 关闭跳跃特效
	/// </summary>
	public void CloseJumpEffect(){
		gobjv_effectJump.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// 开启吸力
	/// </summary>
	public void OpenSuctionEffect(){
		gobjv_effectSuction.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// 关闭吸力
	/// </summary>
	public void CloseSuctionEffect(){
		gobjv_effectSuction.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// 初始化所有技能
	/// </summary>
	public void StopAllSkill(){
		// Hides the four effect objects (speed lines, aura, suction, jump); it does not change
		// speed or flags.
		CloseSpeedLine();
		CloseAuraEffect();
		CloseSuctionEffect();
		CloseJumpEffect();
	}
	
	/// <summary>
	/// 播放吃到金币和生命值红心时候的特效
	/// </summary>
	public void PlayCoinAnimation(){
		// The coin effect is parented to the root transform, not figure, so it moves forward with
		// the hero but not with its jump.
		GameObject effect = (GameObject)Instantiate(gobjv_effectCoin,figure.position, figure.rotation);
		effect.transform.parent = transform;
	}
	
	/// <summary>
	/// 播放起跳尘土特效
	/// </summary>
	public void PlayTakeOffEffect(){
		// Dust only appears on the base level: on a floor, on a roof or while falling, no effect
		// is spawned.
		if (roofState || floorState || fallState)
			return;
		
		GameObject effect = (GameObject)Instantiate(gobjv_effectJumpTakeOff,figure.position, figure.rotation);
		effect.transform.parent = transform;
	}
	
	/// <summary>
	/// 播放降落尘土特效
	/// </summary>
	public void PlayJumpDownEffect(){
		// The buffered jump fires first, so a jump requested in mid-air starts on the landing
		// frame, before the floor check below.
		if (nextJump)
			IfNormalJump();
		
		if (roofState || floorState || fallState)
			return;
		
		GameObject effect = (GameObject)Instantiate(gobjv_effectJumpDown,figure.position, figure.rotation);
		effect.transform.parent = transform;
	}
	
	/// <summary>
	/// 重生的时候特效
	/// </summary>
	public void PlayReviveAnimation(){
		// Spawned at reviveEffectPoint with no rotation and parented to the root; the scene-change
		// reward sound plays with it.
		GameObject effect = (GameObject)Instantiate(effect_revive,reviveEffectPoint.position, Quaternion.identity);
		effect.transform.parent = transform;
		
		audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_SceneCut);
	}
	
	/// <summary>
	/// 短时间内能跑的飞快
	/// </summary>
	/// <param name='_speed'>
	/// 加速的量
	/// </param>
	public void Sprint(float _speed){
		// Saves the current factor for a later restore; calling Sprint twice in a row overwrites
		// the saved value with the first sprint's speed.
		tempFactor = runFactor;
		runFactor = _speed;
	}

	/// <summary>
	/// 进入飞行圈圈状态
	/// </summary>
	public void PropFly(){
		// Entering fly mode resets the hero to the centre lane at ground level and clears all
		// surface flags, then starts the takeoff that TouchingTheInjector drives.
		PlayReviveAnimation();
		audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Fly);
		role_up.position = groundHeight.position;
		figure.position = role.position;
		
		//重置按键
		myKey = Keys.Key_Null;
		
		//重置人物方向
		myTransform.position = initPoint.position;
		myTransform.rotation = initPoint.rotation;
		
		//将人物的角色重置（不要经过Transfrom转换未知，直接给坐标有角度》）
		role.position = pointI.position;
		role.rotation = pointI.rotation;
		
		roofState = false;
		floorState = false;
		fallState = false;
		
		// Global.Skill_Fly must be set before IfTouchingTheInjector, which saves runFactor and
		// starts the fly clip.
		Global.Skill_Fly = true;
		IfTouchingTheInjector();
		OpenSpeedLine();
		
	}

	/// <summary>
	/// 结束飞行圈圈
	/// </summary>
	public void PropFlyOver() {
		// Ending flight sets roofState, so if the ray below does not see a car top, Update calls
		// SetFall on the next frame and the hero drops from fly height.
		InjectorOver();
		CloseSpeedLine();
	}

	/// <summary>
	/// 当储存器还不为空的时候，允许触发
	/// </summary>
	private void IfTouchingTheInjector(){
		// skill_takeOff blocks lane changes, jumps, rolls, lane sliding in Update and the
		// animation queue until TouchingTheInjector clears it.
		skill_takeOff = true;
		nextAnimation = string.Empty;
		myKey = Keys.Key_Null;
		action.animation.Play(animation_fly);
		roofState = false;
		fallState = false;
		floorState = false;
		// Saved here and restored by InjectorOver.
		tempFactor = runFactor;
	}
	
	/// <summary>
	/// 储存器的能量消耗完毕
	/// </summary>
	private void InjectorOver(){
		Global.Skill_Fly = false;
		// Landing back is handled through roofState: the roof check in Update starts a fall when
		// no car top lies below.
		roofState = true;
		mySpeed = speed_normal;
		runFactor = tempFactor;
	}
	
	/// <summary>
	/// 处理爬坡的动作
	/// </summary>
	private void Uphill(){
		
		if(uphillState){
			
			// role_up rises in proportion to the forward distance of this frame. -Math.Cos(40) is
			// about 0.667, so the factor is positive: e.g. mySpeed 1, runFactor 1 and dt 0.02 give
			// 0.02/360*4000*0.667, about 0.074 units.
			role_up.Translate(Vector3.up * (((mySpeed * runFactor * Time.deltaTime)/360)*4000*(float)(-System.Math.Cos(40))));

			//如果路面完全滑出
			if(role_up.position.y > airHeight.position.y){
				// Above airHeight the climb ends on the roof level, with role_up clamped and
				// curWay cleared.
				HeroLogic.colliderMove = false;
				role_up.position = airHeight.position;
				roofState = true;
				uphillState = false;
				jumpThenAndUphill = false;
				curWay = 0;
			}
			
			//如果有跳跃为了排除剪换道状态后可能出现的问题
			if (jumpThenAndUphill){
				
				// A jump that ran into a slope keeps figure at or below the uphill point of the
				// current lane (1 left, 2 centre, 3 right).
				switch(curWay){
				    case 1:
						if(figure.position.y >= jumpThenAndUphill_pointL.position.y)
							figure.position = jumpThenAndUphill_pointL.position;
					break;
					
					case 2:
						if(figure.position.y >= jumpThenAndUphill_point.position.y)
							figure.position = jumpThenAndUphill_point.position;
					break;
					
					case 3:
						if(figure.position.y >= jumpThenAndUphill_pointR.position.y)
							figure.position = jumpThenAndUphill_pointR.position;
					break;
					
					default:break;
				}
			}
		}
	}
	
	/// <summary>
	/// 如果为上坡状态
	/// </summary>
	public void IfUphill(int way){
		// way picks which uphill clamp point Uphill uses while jumpThenAndUphill is set.
		curWay = way;
		
		if(fallState)
			fallState = false;
		
		//如果有跳跃则补正为在地面上
		if(normalJumpState != 0){
			normalJumpState = 0;
			jumpForce = 0;
			jumpThenAndUphill = true;
		}

		//如果不是滚动的话就爬起来了
		if(!rollState)
			action.animation.Play(animation_Run);


		uphillState = true;
	}

	/// <summary>
	/// 下坠
	/// </summary>
	private void Fall(){
		
		// Runs each frame while fallState is set: fallForce, which SetFall seeds with jumpForce,
		// grows by gravity*dt, and role_up sinks by it.
		if(fallState){
			//加速着陆的速度
			fallForce += gravity * Time.deltaTime;
			
			//随着重力改变高度
			role_up.Translate(0,-fallForce * Time.deltaTime,0);
			
			//当高度小于地面时则保持地面
			if(role_up.position.y <= groundHeight.position.y){
				role_up.position = groundHeight.position;
				fallForce = 0;
				fallState = false;
				
				if(!Global.Die){
					action.animation.Play(animation_downforup);
					nextAnimation = animation_Run;
					
					PlayJumpDownEffect();
				}
			}
			
			//如果到上面那层的话
			if(ray.GetHitTag() == tag_carTop){
				// A car-top hit stops the fall at once and hands over to JumpRoof, which raises
				// role_up to roofHeight.
				fallState = false;
				roofState = true;
				jumpThenAndRoof = true;
				
				if(!Global.Die){
					action.animation.Play(animation_downforup);
					nextAnimation = animation_Run;
					
					PlayJumpDownEffect();
				}
			}
			
			//如果到平板
			if(ray.GetHitTag() == tag_norTop){
				if(role_up.position.y <= floorHeight.position.y){
					role_up.position = floorHeight.position;
					fallState = false;
					floorState = true;
					if(!Global.Die){
						action.animation.Play(animation_downforup);
						nextAnimation = animation_Run;
						
						PlayJumpDownEffect();
					}
				}
			}
		}
	}

	/// <summary>
	/// 重生后
	/// </summary>
	public void Revive()
	{
		// Cancels pending invokes, clears the animation queue, restarts both switches and clears
		// obstacles near the hero before running again.
		CancelInvoke();
		nextAnimation = string.Empty;
	    ActionStop = false;
		RunStop = false;
		ClearObjests();
		action.animation.Play(animation_Run);
		// Both surface flags are set; on the next frame Update drops the hero with SetFall unless
		// the ray below reports the matching tag.
		roofState = true;
		floorState = true;
		jumpThenAndFloor = false;
		jumpThenAndRoof = false;
		rollState = false;
	}

	/// <summary>
	/// 死亡后清场，碰到居民和attenton-sign标识不删除
	/// </summary>
	public void DieClearObjest(){
		// Only objects within 1 unit of the root are removed: cars, obstacles and coins are
		// deactivated, soldiers are destroyed.
		Des = GameObject.FindGameObjectsWithTag("tag_car");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 1){
				des.SetActiveRecursively(false);	
			}
		}
		
		Des = GameObject.FindGameObjectsWithTag("tag_obstacle");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 1){
				des.SetActiveRecursively(false);	
			}
		}
		
		Des = GameObject.FindGameObjectsWithTag("tag_coin");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 1){
				des.SetActiveRecursively(false);	
			}
		}
		
		Des = GameObject.FindGameObjectsWithTag("tag_soldier");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 1){
				Destroy(des);
			}
		}
	}
	
	/// <summary>
	/// 清场
	/// </summary>
	public void ClearObjests(){
		// A wider sweep around the root position: cars within 60 units, and obstacles, coins, jb_L
		// objects and soldiers within 65.
		Des = GameObject.FindGameObjectsWithTag("tag_car");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 60){
				des.SetActiveRecursively(false);	
			}
		}
		
		Des = GameObject.FindGameObjectsWithTag("tag_obstacle");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 65){
				des.SetActiveRecursively(false);	
			}
		}
		
		Des = GameObject.FindGameObjectsWithTag("tag_coin");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 65){
				des.SetActiveRecursively(false);	
			}
		}
		
		Des = GameObject.FindGameObjectsWithTag("jb_L");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 65){
				des.SetActiveRecursively(false);	
			}
		}
	
		Des = GameObject.FindGameObjectsWithTag("tag_soldier");
		foreach(GameObject des in Des){
			if(Vector3.Distance(des.transform.position, myTransform.position) < 65){
				Destroy(des);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		
		//——————判断英雄的行动
		Jump();
		// Jump and Fall run before the ActionStop check, so physics continues while the hero is
		// stopped.
		Fall();
		
		// Set by Die kinds 1 and 2: every 0.3 seconds the car sound and the dust effect repeat.
		if (attackPerson){
			tempTime += Time.deltaTime;
			if (tempTime >= 0.3f){
				tempTime = 0;
				audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Car);
				PlayTakeOffEffect();
			}
		}
		
		//检测人物是否左右移动
		if(myKey == Keys.Key_Left && !skill_takeOff){
			// Translate works in role's local space, so the slide follows the lane direction at
			// the current point on the circle.
			role.Translate(Vector3.left * lateralV * Time.deltaTime);
			
			//当到达目标地点的时候停止左右移动
			if(Vector3.Distance(role.position,targetPoint.position) < lateralV * Time.deltaTime){
				HeroLogic.colliderMove = false;
				
				// A pause that comes during a lane change takes effect only here, at arrival.
				if (Global.Pause) {
					ActionStop = true;
				}
				
				role.position = targetPoint.position;
				targetPoint = null;
				myKey = Keys.Key_Null;
				
				//返回普通状态
				heroLogic.KeyReset();
				
				// Tutorial hook: on task level 10 with task02 not done, each finished lane change
				// resets myGlobal.taskRoll.
				if (Global.data.DataReadInt("taskLevel",1) == 10 && !Global.data.DataReadBool("task02",false))
					myGlobal.taskRoll = 0;
			}
		}
		
		else if(myKey == Keys.Key_Right && !skill_takeOff){
			role.Translate(Vector3.right * lateralV * Time.deltaTime);
			
			//当到达目标地点的时候
			if(Vector3.Distance(role.position,targetPoint.position) < lateralV * Time.deltaTime){
				HeroLogic.colliderMove = false;
				
				if (Global.Pause) {
					ActionStop = true;
				}
				
				role.position = targetPoint.position;
				targetPoint = null;
				myKey = Keys.Key_Null;
				
				//返回普通状态
				heroLogic.KeyReset();
				
				if (Global.data.DataReadInt("taskLevel",1) == 10 && !Global.data.DataReadBool("task02",false))
					myGlobal.taskRoll = 0;
			}
		}
		
		//喜剧分割线...
		if (ActionStop)
			return;
	
		//如果动作角色没有播放动作了且还有下一步动作,且没翻滚，没启动飞行尤其奇怪
		if (!action.animation.isPlaying && nextAnimation != string.Empty && 
			!rollState && !skill_takeOff && !Global.Die){

			//由于下降动画比较特殊是有差值的
			if(nextAnimation == animation_downforup)
				action.animation.CrossFade(nextAnimation);
			else if(!fallState)
				action.animation.Play(nextAnimation);

			//动画差值过程中不得改变其他动作状态 飞行切换问题大吧 启动飞行时禁止跑
			if(!Global.Skill_Fly && !skill_takeOff){
				// The run sound plays only when the queued clip is run or fly, and only outside
				// flight.
				if(nextAnimation == animation_fly || nextAnimation == animation_Run) {
					audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Run_A);
				}
			
				//差值之后力求正常动作
				if (nextAnimation == animation_downforup ||
					nextAnimation == animation_downforup_left ||
					nextAnimation == animation_downforup_right)
					nextAnimation = animation_Run;
				else if (nextAnimation == animation_BackLeft ||
						 nextAnimation == animation_BackRight)
					nextAnimation = animation_Run;
				else 
					nextAnimation = string.Empty;
			}
			else
				nextAnimation = string.Empty;
		}

		//普通状态下加速，设置上线，极速状态不再加速 视觉效果随着速度变化
		if (!RunStop)
		{
			// Boss and coin levels keep a fixed factor. Elsewhere, runAngle adds
			// mySpeed*runFactor*dt until it reaches factorAngle. With speed 1, factor 1 and
			// factorAngle 18, that takes 18 seconds, and then runFactor steps up by factorVal (1.0
			// to 1.1).
			if (!Global.IsBossLevel && !Global.IsCoinLevel)
			{
				//跑步最高加速度
				if (runFactor < ceiling)
				{
					//跑的速度控制长短
					runAngle += mySpeed * runFactor * Time.deltaTime;
						
					//到达角度移动一次速度
					if (runAngle >= factorAngle)
					{
						runFactor += factorVal;
						runAngle = 0;
						// Each step rescales the animation speeds, and the gold level follows the
						// factor: 1 between 1.2 and 1.4, 2 above 1.4. At or above the ceiling it
						// is held at 2.
						SetAnimationSpeed(runFactor);
						
						//改变金币获得模式
						if(runFactor >= 1.2f && runFactor <= 1.4f){
							Global.GoldLevel = 1;
						}else if(runFactor > 1.4f){
							Global.GoldLevel = 2;
						}	
					}
				}
				else
					if (Global.GoldLevel != 2)
						Global.GoldLevel = 2;
			}
			
			//每60帧播放一次尘土特效，跳跃状态不播放
			if(Time.frameCount % 60 == 0 && normalJumpState == 0 && superJumpState == 0){
				// Every 60th frame spawns ground dust, but only when not jumping;
				// PlayTakeOffEffect also skips floors, roofs and falls.
				PlayTakeOffEffect();
			}
			
			//等设定角度转动
			myTransform.RotateAround(Vector3.zero,Vector3.up, -mySpeed * runFactor * Time.deltaTime);		

			//从关卡类型判断添加的分数多少 待分类
			if (Global.ControlIsAvtive)
			{
				// Distance for this frame, e.g. speed 1, factor 1, dt 0.02 gives 0.02/360*4000,
				// about 0.22. It adds up in tempRunLength.
				runLength = ((mySpeed * runFactor * Time.deltaTime) / 360 ) * 4000;
				
				tempRunLength += runLength;
				
				//等距
				if (tempRunLength >= 1 && Time.frameCount % 20 == 0)
				{
					if (Global.Skill_UltraScore)
					{
						// Ultra score uses data_times*4 + addTimes per unit, double score
						// data_times*2 + addTimes, otherwise data_times + addTimes. E.g. 4.4 units
						// with data_times 1, addTimes 0 and double score add 4*2 = 8 to both the
						// session score and the saved "score".
						Global.data_score += (int)tempRunLength * (Global.data_times*4 + Global.addTimes);
						tempScore = Global.data.DataReadInt("score",0);
						tempScore += (int)tempRunLength * (Global.data_times*4 + Global.addTimes);
						Global.data.DataWrite("score",tempScore);
					}
					else if (Global.Skill_DoubleScore)
					{
						Global.data_score += (int)tempRunLength * (Global.data_times*2 + Global.addTimes);
						tempScore = Global.data.DataReadInt("score",0);
						tempScore += (int)tempRunLength * (Global.data_times*2 + Global.addTimes);
						Global.data.DataWrite("score",tempScore);
					}
					else
					{
						Global.data_score += (int)tempRunLength * (Global.data_times + Global.addTimes);
						tempScore = Global.data.DataReadInt("score",0);
						tempScore += (int)tempRunLength * (Global.data_times + Global.addTimes);
						Global.data.DataWrite("score",tempScore);
					}
					
					tempRunLength = 0;
					Global.update_score = true;
					
					//如果是新手引导
					if (Global.data.DataReadInt("taskLevel",1) == 1 && !Global.data.DataReadBool("task03",false)){
						myGlobal.mission.Task001_3();
					}
					if (Global.data.DataReadInt("taskLevel",1) == 3 && !Global.data.DataReadBool("task02",false)){
						myGlobal.mission.Task003_2();
					}
					if (Global.data.DataReadInt("taskLevel",1) == 5 && !Global.data.DataReadBool("task01",false)){
						myGlobal.mission.Task005_1();
					}
					if (Global.data.DataReadInt("taskLevel",1) == 7 && !Global.data.DataReadBool("task03",false)){
						myGlobal.mission.Task007_3();
					}
					if (Global.data.DataReadInt("taskLevel",1) == 8 && !Global.data.DataReadBool("task01",false)){
						myGlobal.mission.Task008_1();
					}
					if (Global.data.DataReadInt("taskLevel",1) == 9 && !Global.data.DataReadBool("task02",false)){
						myGlobal.mission.Task009_2();
					}
					if (Global.data.DataReadInt("taskLevel",1) == 10 && !Global.data.DataReadBool("task01",false)){
						myGlobal.mission.Task010_1();
					}
				}
			}
		}
		
		//当跳跃结束继续执行
		if(normalJumpState == 0 && superJumpState == 0){
			
			//如果到车顶射线没检测大到物体时就降落
			if(roofState && ray.GetHitTag() != tag_carTop){
				SetFall();
			}
			
			//如果到上层的路  to 平板高度
			if(floorState && ray.GetHitTag() != tag_norTop){
				SetFall();
			}
		}

		//处理上坡的状态
		Uphill();	
		
		//处理跳跃到平板
		JumpFloor();
		
		//处理跳跃到车顶
		JumpRoof();
		
		//碰触到弹射器脚本
		TouchingTheInjector();
	}

	/// <summary>
	/// 判断脚色是否处于剪换道状态
	/// </summary>
	/// <returns>
	/// 如果为真就是处于剪换道过程中
	/// </returns>
	public bool GetRoll(){
		// Returns rollState, which is true from IfRoll until RollOver or a new jump clears it.
		if(rollState)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// 跌跤
	/// </summary>
	public void Stagger(){
		
		//如果按下到高度或是上坡不动作
		if(roofState || uphillState )
			return;
		
		// Plays the bump clip for the side opposite the key; with no lane change in progress,
		// nothing plays.
		switch(myKey){
			//向左按键，向右漂
			case Keys.Key_Left:
				action.animation.Play(animation_RightBump);
			break;
			//向右按键，向左漂
			case Keys.Key_Right:
				action.animation.Play(animation_LeftBump);
			break;
		}
	}
	
	/// <summary>
	///	跌跤（往前）
	/// </summary>
	public void StaggerFont(){
		
		//跌跤动作
		action.animation.Play(animation_Trip);
		// After 0.5 seconds, Animation_StaggerAfter crossfades to running only if the trip clip is
		// still playing; CancelInvoke in Revive, Die or InitPrelude drops it.
		Invoke("Animation_StaggerAfter",0.5f);
		
		//播放完跌跤后查看动画播放状态，根据状态处理
	}
	
	/// <summary>
	/// 跌倒后播放动作
	/// </summary>
	private void Animation_StaggerAfter(){
		if(action.animation.IsPlaying(animation_Trip)){
			action.animation.CrossFade(animation_Run);
		}
	}
	
	/// <summary>
	/// 金币的数量从0时的特殊处理
	/// </summary>
	public void TransferCoin(){
		PlayReviveAnimation();
		// Saves where the hero was, then moves to initPoint at a fixed speed of mySpeed 2 and
		// factor 1; ReturnNormal restores the position and GoldCoinLevelOver restores the speed.
		pointForTransfer = myTransform.position;
		rotaionForTransfer = myTransform.rotation;
		myTransform.position = initPoint.position;
		myTransform.rotation = initPoint.rotation;
		tempFactor = runFactor;
		runFactor = 1;
		mySpeed = 2;
		
		//IsCoin关卡使用
		StopAllSkill();
		OpenSpeedLine();
	}
	
	/// <summary>
	/// 返回通常的场景
	/// </summary>
	public void ReturnNormal(){
		// ClearObjests is delayed a moment so the sweep runs after the root is moved back to the
		// saved position.
		Invoke("ClearObjests",0.001f);
		myTransform.position = pointForTransfer;
		myTransform.rotation = rotaionForTransfer;
		// figure is turned 180 degrees on return.
		figure.Rotate(Vector3.up,180);
		ResetPosition();
		runFactor = tempFactor;
		tempFactor = 0;
	}
	
	/// <summary>
	/// 金币速度从0返回一般速度所用的函数
	/// </summary>
	public void GoldCoinLevelOver(){
		// Restores the speed saved by TransferCoin; tempFactor is reset to 0, so a second call
		// without a new save would set runFactor to 0.
		mySpeed = speed_normal;
		runFactor = tempFactor;
		tempFactor = 0;
		
		//技能初始化，注意秒杀时间不要被停啊
		SkillResetPosition();
		CloseSpeedLine();
	}

	/// <summary>
	/// 設置角色下落
	/// </summary>
	private void SetFall(){
		
		//如果是新手引导判断触发时间
		if (Global.data.DataReadInt("taskLevel",1) == 1 && !Global.data.DataReadBool("task03",false)){
			// Tutorial hook: on task level 1 with task03 not done, each fall resets
			// myGlobal.noGroundTime.
			myGlobal.noGroundTime = 0;
		}

		//滚动和眩光下不下落
		if(!rollState && !Global.Die){
			// The fall clip and normal gravity are skipped while rolling or dead, so a roll keeps
			// its strong gravity during the fall.
			action.animation.Play(animation_Fall);
			gravity = gravity_normal;
		}

		roofState = false;
		floorState = false;
		fallState = true;
		// The fall starts with the current jumpForce as its downward speed, which is 0 when no
		// jump was active.
		fallForce = jumpForce;
	} 
	
	/// <summary>
	/// 摔倒后从摔到高度的位置降落
	/// </summary>
	public void BackRoof(){
		
		// Only acts during a fall: it puts the hero back on the roof level at airHeight and plays
		// the trip.
		if(fallState){
		roofState = true;
		fallState = false;
		role_up.position = airHeight.position;
		
		StaggerFont();}
	}
	
	/// <summary>
	/// 死亡
	/// </summary>
	/// <param name='kind'>
	/// 0：人 1：车 2：检查点 3：无敌
	/// </param>
	public void Die(int kind){
		// Death cancels invokes, stops the action switch and clears the animation queue before
		// choosing a reaction.
		CancelInvoke();
		ActionStop = true;
		nextAnimation = string.Empty;
		// kind 0 plays the person death with a voice by gender. Kind 1 plays the object death and
		// starts the boss catch-up. Kind 2 also stops the run. Any other value only does the
		// common reset and skill cleanup.
		switch(kind){
			case 0:
				action.animation.Play(animation_Die_a);
			
				switch(Global.gender){
					case Global.Gender.men:
					audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_HitFlyBoy);
					break;
				case Global.Gender.women:
					audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Jump_Gril);
					break;
				}
				break;
			
			case 1:
			attackPerson = true;
			
			//isBossLevel使用，控制BOSS攻击机制
			action.animation.Play(animation_Die_b);
			
			//isBossLevel关卡下使用BOSS攻击模式
			heroLogic.boss.BossCatchUp();
			
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Objest);
			break;
			
			case 2:
			RunStop = true;
			attackPerson = true;
			action.animation.Play(animation_Die_a);
			
			heroLogic.boss.BossCatchUp();
			
			audioAction.PlayActionAudio(AudioAction.AudioKind.Audio_Objest);
			break;
		}
		
		//技能清除
		StopAllSkill();
	}
	
	/// <summary>
	/// this function can be used to get the move-speed of your hero.
	/// </summary>
	/// <returns>
	/// current move-speed of your hero, mySpeed*runFactor  
	/// </returns>
	public float GetMoveSpeed(){
		// Effective speed is the product; e.g. mySpeed 1 and runFactor 1.5 give 1.5, the same rate
		// in degrees per second that Update uses for the rotation.
		return mySpeed * runFactor;
	}
}
