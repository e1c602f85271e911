// The game's two scenes, built from the real classes as the editor's scene files would hold them: the
// login scene, and art_Scene with the game manager, the UI menus, the hero rig, the boss and the track.
// Fields that only need some object get blank placeholders from Fill; the game's own components are wired.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>The radius of the round track the hero runs around the world origin on.</summary>
	const float Radius = 100f;

	static readonly List<GameObject> prefabs = new List<GameObject>();

	public static void Login()
	{
		GameObject login = Obj("Login", null);
		LoginLogo logo = login.AddComponent<LoginLogo>();
		logo.soure = login.AddComponent<AudioSource>();
		logo.loadMenu = Obj("loadMenu", login.transform, null, false);
		logo.pregress = Obj("pregress", logo.loadMenu.transform).AddComponent<UISprite>();
		logo.pregress.fillAmount = 0f;
		Obj("loading", logo.loadMenu.transform).AddComponent<Loading>();
		logo.reddog = Obj("reddog", login.transform);
		logo.reddog.AddComponent<Logo>();
		logo.promptMenu = Obj("promptMenu", login.transform, null, false);
		logo.promptMenu.AddComponent<UIPanel>();
		logo.promptMenu.AddComponent<LoadPrompt>();
		Fill();
	}

	public static void Art()
	{
		GameObject manager = Obj("GameManager", null, "tag_GameManager");
		manager.AddComponent<DataAccess>();
		Global global = manager.AddComponent<Global>();
		global.mission = manager.AddComponent<MissionSystem>();

		Obj("NewBehaviourScript", null).AddComponent<NewBehaviourScript>();
		LogicMenu logic = Obj("LogicMenu", null).AddComponent<LogicMenu>();
		logic.logicMenu = Obj("logicMenu", logic.transform, null, false);
		logic.StartCollision = Obj("StartCollision", logic.transform);
		Audio<AudioBackground>("AudioBackground");
		Audio<AudioAction>("AudioAction");
		Audio<AudioReward>("AudioReward");
		Audio<AudioSkill>("AudioSkill");

		BuildUI();
		GameObject player = Obj("Player", null, "Player");
		BuildBoss(player.transform);
		BuildHero(player);
		BuildTrack();

		GameObject camera = Obj("MainCamera", null, "MainCamera");
		camera.AddComponent<Camera>().layerCullDistances = new float[32];
		camera.AddComponent<CameraTransfrom>();
		camera.AddComponent<LayerCull>();
		Obj("GameBg", null).AddComponent<GameBg>();
		Obj("ByFly", null).AddComponent<ByFly>();
		Fill();
	}

	static void BuildUI()
	{
		GameObject root = Obj("UIRoot", null, "tag_UIManager");
		UIManager ui = root.AddComponent<UIManager>();
		Transform r = root.transform;

		ui.mainMenu = Obj("mainMenu", r);
		Child<UIGold>(ui.mainMenu, "gold");
		Child<UIWing>(ui.mainMenu, "wing");

		ui.taskMenu = Obj("taskMenu", r, null, false);
		ui.taskMenu.AddComponent<UITaskNum>();
		ui.taskMenu.AddComponent<UITaskFinish>();
		GameObject table = Child<UITableTask>(ui.taskMenu, "table").gameObject;
		table.AddComponent<UITable>();
		Label<UITimes>(ui.taskMenu, "times");

		ui.challengeMenu = Obj("challengeMenu", r, null, false);
		ui.challengeMenu.AddComponent<UIChallenge>();
		ui.challengeMenu.AddComponent<UIChallengeFont>();

		ui.generalMenu01 = Obj("generalMenu01", r, null, false);
		UIRoleDisplay display = ui.generalMenu01.AddComponent<UIRoleDisplay>();
		// Each pending bonus number shows inside its parent, which the page hides when there is none.
		foreach (string add in new[] { "bigAdd", "smallAdd", "suctionAdd", "jumpAdd", "flyAdd", "coinAdd", "scoreAdd" })
		{
			GameObject parent = Obj(add + "Parent", ui.generalMenu01.transform, null, false);
			typeof(UIRoleDisplay).GetField(add + "Parent").SetValue(display, parent);
			typeof(UIRoleDisplay).GetField(add).SetValue(display, Child<NumberSprite>(parent, add));
		}
		// The upgrade price and its coin show inside the price tag, which the page hides at the top level.
		display.priceTag = Obj("priceTag", ui.generalMenu01.transform);
		display.price = Child<NumberSprite>(display.priceTag, "price");
		display.priceIco = Child<UISprite>(display.priceTag, "priceIco");
		Child<UIGold>(ui.generalMenu01, "gold");
		Child<UIWing>(ui.generalMenu01, "wing");

		ui.propMenu = Obj("propMenu", r, null, false);
		ui.propMenu.AddComponent<PropMenu>().generalMenu = ui.generalMenu01.transform;
		ui.propMenu.GetComponent<PropMenu>().speed = 1920f;
		ui.propMenu.AddComponent<ShopMenuTask>();
		ui.task1Price = Child<NumberSprite>(ui.propMenu, "task1Price");
		ui.task2Price = Child<NumberSprite>(ui.propMenu, "task2Price");
		ui.task3Price = Child<NumberSprite>(ui.propMenu, "task3Price");
		GameObject drag = Obj("drag", ui.propMenu.transform);
		drag.AddComponent<UIDraggablePanel>();
		UIPropTable propTable = Child<UIPropTable>(drag, "table");
		// Each row's button tween toggles its row.
		foreach (string row in new[] { "C", "D", "F", "H", "I", "J", "K" })
		{
			GameObject t = Obj("t" + row, propTable.transform, null, false);
			typeof(UIPropTable).GetField("t" + row).SetValue(propTable, t);
			UIButtonTween tween = Obj("tween" + row, propTable.transform).AddComponent<UIButtonTween>();
			tween.tweenTarget = t;
			typeof(UIPropTable).GetField("tween" + row).SetValue(propTable, tween);
		}
		foreach (PropNum.enum_prop kind in Enum.GetValues(typeof(PropNum.enum_prop)))
			Label<PropNum>(ui.propMenu, kind.ToString()).propName = kind;
		Child<UIGold>(ui.propMenu, "gold");

		ui.gemMenu = Obj("gemMenu", r, null, false);
		ui.gemMenu.AddComponent<UIGemNum>();
		foreach (GemNum.enum_GemName kind in Enum.GetValues(typeof(GemNum.enum_GemName)))
			Label<GemNum>(ui.gemMenu, kind.ToString()).gev_name = kind;

		ui.gameMenu = Obj("gameMenu", r, null, false);
		Child<UIGameScore>(ui.gameMenu, "score");
		Child<UIGameCoin>(ui.gameMenu, "coin");
		Label<UITopScore>(ui.gameMenu, "topScore");
		Child<UIScoreLevel>(ui.gameMenu, "scoreLevel");
		foreach (SkillBookNum.kind kind in Enum.GetValues(typeof(SkillBookNum.kind)))
			Child<SkillBookNum>(ui.gameMenu, kind.ToString()).myKind = kind;
		Label<UISkillNum>(ui.gameMenu, "skillNum");
		// The skill bars show only while a skill runs (UIManager.Skill), the prop skill's icon with its bar.
		ui.skillBar01 = Obj("skillBar01", r, null, false).AddComponent<UISkillBar>();
		ui.skillBar02 = Obj("skillBar02", r, null, false).AddComponent<UISkillBar>();
		ui.skillIco = Obj("skillIco", ui.skillBar02.transform).AddComponent<UISprite>();
		ui.soldierBar = Obj("soldierBar", ui.gameMenu.transform).AddComponent<UISprite>();

		ui.setMenu = Obj("setMenu", r, null, false);
		ui.button_music = Obj("button_music", ui.setMenu.transform).AddComponent<UISprite>();
		ui.button_sound = Obj("button_sound", ui.setMenu.transform).AddComponent<UISprite>();
		ui.countDown = Obj("countDown", r, null, false);
		ui.countDown.AddComponent<UICountDown>();
		ui.reviveMenu = Obj("reviveMenu", r, null, false);
		Child<UIReviveBar>(ui.reviveMenu, "bar").timeVal = 0.2f;
		ui.overMenu = Obj("overMenu", r, null, false);
		ui.overMenu.AddComponent<UISettlement>();
		ui.overMenu.AddComponent<StatisticsMenuRoleShow>();
		ui.promptMenu = Obj("promptMenu", r, null, false);
		UIPrompt prompt = ui.promptMenu.AddComponent<UIPrompt>();
		// The banner slides down from where it starts to a point below it, and back.
		prompt.upPoint = Obj("promptUp", r).transform;
		prompt.downPoint = Obj("promptDown", r).transform;
		prompt.downPoint.localPosition = new Vector3(0f, -0.1f, 0f);
		ui.quitMenu = Obj("quitMenu", r, null, false);
		ui.quitMenu.AddComponent<QuitMenu>();
		ui.listMenu = Obj("listMenu", r, null, false);
		ui.listMenu.AddComponent<ListMenu>().gameMenu = ui.gameMenu;
		ui.showRole = Obj("showRole", r, null, false);
		ui.showRole.AddComponent<ShowRole>();
		ui.generalMenu01.GetComponent<UIRoleDisplay>().generalShow = ui.showRole;
		ui.luckyDrawMenu = Obj("luckyDrawMenu", r, null, false);
		ui.boxMenu = ui.luckyDrawMenu.AddComponent<UIBoxMenu>();
		ui.aboutGUI = Obj("aboutGUI", r, null, false);
		ui.aboutGUI.AddComponent<DestorySelfForClick>();
		ui.helpGUI = Obj("helpGUI", r, null, false);
		ui.helpGUI.AddComponent<DestorySelfForClick>();

		GameObject store = Obj("storeMenu", r, null, false);
		store.AddComponent<StoreMenu>();
		Child<UIGold>(store, "gold").coffer = true;
		Child<UIWing>(store, "wing").coffer = true;
	}

	/// <summary>The boss runs behind the hero, so it sits in the Player and turns with it; its points stand beside it
	/// there: the lanes, the catch-up's start behind the hero and its end just behind the hero, and a point ahead.</summary>
	static void BuildBoss(Transform p)
	{
		GameObject boss = Obj("Boss", p, "tag_boss");
		boss.AddComponent<AudioSource>();
		BossManager manager = boss.AddComponent<BossManager>();
		manager.bossLevelTransform = Obj("bossLevelTransform", boss.transform).transform;
		manager.myBoss = Obj("myBoss", manager.bossLevelTransform).transform;
		manager.myBoss.gameObject.AddComponent<Animation>();
		manager.anmationBoss = Obj("anmationBoss", boss.transform).transform;
		manager.anmationBoss.gameObject.AddComponent<Animation>();
		manager.speed_dash = 20f;
		manager.speed_fail = 10f;
		manager.pointL = Point(p, "bossPointL", -3f, Radius, 0f);
		manager.pointI = Point(p, "bossPointI", 0f, Radius, 0f);
		manager.pointR = Point(p, "bossPointR", 3f, Radius, 0f);
		manager.pointFont = Point(p, "bossPointFont", 0f, Radius, 0f, -10f);
		manager.pointBack = Point(p, "bossPointBack", 0f, Radius, 0f, 12f);
		manager.pointWin = Point(p, "bossPointWin", 0f, Radius, 0f, 2f);
	}

	static void BuildHero(GameObject player)
	{
		HeroAction action = player.AddComponent<HeroAction>();
		Transform p = player.transform;
		action.speed_normal = 10f;
		action.speed_prelude = 3f;
		action.lateralTime = 0.2f;
		// The pose the Player is put back to before each run and for the gold-coin level: fixed at the start line.
		action.initPoint = Obj("initPoint", null).transform;
		action.roleDefultRotate = Point(p, "roleDefultRotate", 0f, Radius, 0f);
		action.pointL = Point(p, "pointL", -3f, Radius, 0f);
		action.pointI = Point(p, "pointI", 0f, Radius, 0f);
		action.pointR = Point(p, "pointR", 3f, Radius, 0f);
		action.groundHeight = Point(p, "groundHeight", 0f, Radius, 0f);
		action.floorHeight = Point(p, "floorHeight", 0f, Radius, 2f);
		action.figureFloorPoint = Point(p, "figureFloorPoint", 0f, Radius, 2f);
		action.airHeight = Point(p, "airHeight", 0f, Radius, 3f);
		action.roofHeight = Point(p, "roofHeight", 0f, Radius, 3f);
		action.flyHeight = Point(p, "flyHeight", 0f, Radius, 6f);

		// role_up carries the height (jumps, flight, slopes), role inside it the lane, and role the figure.
		action.role_up = Point(p, "role_up", 0f, Radius, 0f);
		action.role = Point(action.role_up, "role", 0f, Radius, 0f);
		GameObject figure = Obj("figure", action.role, "figure");
		action.figure = figure.transform;
		figure.AddComponent<Collider>();
		HeroStartAction start = figure.AddComponent<HeroStartAction>();
		start.gfv_speed = 1f;
		start.initPoint = Obj("initPoint", action.role).transform;
		start.gtv_back = Obj("gtv_back", action.role).transform;
		start.diePoint = Obj("diePoint", action.role).transform;
		start.diePoint.localPosition = new Vector3(0f, -1f, 1f);
		HeroLogic logic = figure.AddComponent<HeroLogic>();
		figure.AddComponent<HeroKey>().hero = logic;
		figure.AddComponent<RayTest>().myTransform = figure.transform;
		foreach (string role in new[] { "role_caocao", "role_sunshangxiang", "role_guanyu", "role_zhaoyun", "role_zhangjiao" })
		{
			GameObject model = Obj(role, figure.transform, null, false);
			model.AddComponent<Animation>();
			typeof(HeroAction).GetField(role).SetValue(action, model);
		}
		logic.myAction = action;
		action.heroLogic = logic;
	}

	static void BuildTrack()
	{
		GameObject prelude = Obj("Prelude", null, "tag_Prelude");
		prelude.AddComponent<Prelude>();

		Obj("CoinMesh", null, "tag_coinMesh").AddComponent<GoldCoinMesh>();

		GameObject coin = Prefab("coin", null);
		coin.AddComponent<MeshFilter>();
		coin.AddComponent<GoldCoin>();
		GameObject soldier = Prefab("soldier", "tag_soldier");
		soldier.AddComponent<Soldier>().ltv_action = Obj("ltv_action", soldier.transform).transform;
		soldier.GetComponent<Soldier>().ltv_action.gameObject.AddComponent<Animation>();

		GameObject mapRoot = Obj("Map", null, "tag_Map");
		MapManager map = mapRoot.AddComponent<MapManager>();
		Transform m = mapRoot.transform;
		// The tutorial pieces are the first ones the track swaps out: the first tag_map01 and tag_level01 pieces.
		map.teachMap = Obj("teachMap", m, "tag_map01", false);
		map.teachLevel = Level(m, "teachLevel", coin);
		map.teachLevel.tag = "tag_level01";
		map.maps = new List<GameObject> { Obj("map1", m, null, false), Obj("map2", m, null, false), Obj("map3", m, null, false) };
		map.level0 = new List<GameObject> { Level(m, "level0a", coin, soldier), Level(m, "level0b", coin, soldier) };
		map.level1 = new List<GameObject> { Level(m, "level1a", coin, soldier), Level(m, "level1b", coin, soldier) };
		map.level2 = new List<GameObject> { Level(m, "level2a", coin, soldier), Level(m, "level2b", coin, soldier) };
		map.goldCoinMap = new[] { Level(m, "goldCoinMap", coin) };
		map.testLevel = new[] { Obj("testLevel0", m, null, false), Obj("testLevel1", m, null, false), Obj("testLevel2", m, null, false) };
	}

	/// <summary>The daily characters, the wing and the box that PropShow places, one prefab each.</summary>
	static readonly string[] propPrefabs = { "font_pao", "font_ku", "font_san", "font_guo", "font_le", "font_tian", "font_ai", "drillPrefab", "boxPrefab" };

	/// <summary>The skill pickups that SkillShow places, with the tags the hero knows them by.</summary>
	static readonly string[] skillPrefabs = { "superBig", "superSmall", "superSuction", "superJump", "superFly" };

	/// <summary>A level piece: a row of coins a few degrees ahead on the middle lane, and on the track's own
	/// pieces a soldier spawner, a skill pickup, the daily character spot and a car that drives at the hero once it
	/// passes the car's trigger, further on.</summary>
	static GameObject Level(Transform map, string name, GameObject coin, GameObject soldier = null)
	{
		GameObject level = Obj(name, map, null, false);
		for (int i = 0; i < 5; i++)
			Spot(level, "coins" + i, 3f + i, 0f).AddComponent<InitGoldCoin>().coinPrefab = coin;
		if (soldier == null)
			return level;
		Spot(level, "soldiers", 15f, 0f).AddComponent<InitSoldier>().ggv_soldierPerfab = soldier;
		SkillShow skill = Spot(level, "skill", 20f, 0f).AddComponent<SkillShow>();
		foreach (string prefab in skillPrefabs)
			typeof(SkillShow).GetField(prefab).SetValue(skill, Prefab(prefab, "tag_" + (prefab == "superSuction" ? "superCoin" : prefab)));
		PropShow prop = Spot(level, "prop", 25f, 0f).AddComponent<PropShow>();
		foreach (string prefab in propPrefabs)
			typeof(PropShow).GetField(prefab).SetValue(prop, Prefab(prefab, prefab.StartsWith("font") ? "tag_Font" : prefab == "drillPrefab" ? "tag_drill" : "tag_box"));
		GameObject car = Spot(level, "car", 30f, 3f);
		CarMove move = car.AddComponent<CarMove>();
		move.heroPoint = Spot(level, "heroPoint", 20f, 3f).transform;
		move.targetPoint = Spot(level, "targetPoint", 27f, 3f).transform;
		move.carPoint = car.transform;
		GameObject trigger = Obj("carTrigger", car.transform);
		trigger.AddComponent<MeshFilter>();
		trigger.AddComponent<CarTrigger>().car = move;
		return level;
	}

	/// <summary>A spot on the track the given degrees ahead of the start, across from the middle lane.</summary>
	static GameObject Spot(GameObject level, string name, float degrees, float across)
	{
		GameObject spot = Obj(name, level.transform);
		spot.transform.position = Quaternion.Euler(new Vector3(0f, -degrees, 0f)) * new Vector3(0f, 0f, Radius + across);
		spot.transform.rotation = Quaternion.Euler(new Vector3(0f, -90f - degrees, 0f));
		return spot;
	}

	/// <summary>A point on the hero's start line, or the given distance behind it: lanes run across, toward and
	/// away from the origin, and the hero runs toward -x there.</summary>
	static Transform Point(Transform parent, string name, float across, float radius, float height, float behind = 0f)
	{
		Transform t = Obj(name, parent).transform;
		t.position = new Vector3(behind, height, radius + across);
		t.rotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
		return t;
	}

	static void Audio<T>(string name) where T : Component
	{
		GameObject go = Obj(name, null);
		go.AddComponent<AudioSource>();
		go.AddComponent<T>();
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Obj(name, parent.transform).AddComponent<T>();
	}

	static T Label<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = Obj(name, parent.transform);
		go.AddComponent<UILabel>();
		return go.AddComponent<T>();
	}

	public static GameObject Obj(string name, Transform parent, string tag = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (tag != null)
			go.tag = tag;
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		// The editor leaves what lies under a hidden panel hidden too.
		go._active = active && (parent == null || parent.gameObject._active);
		return go;
	}

	/// <summary>A prefab: kept out of the scene, once its own fields are filled, for Instantiate to copy in.</summary>
	static GameObject Prefab(string name, string tag)
	{
		GameObject go = Obj(name, null, tag);
		go.AddComponent<Collider>();
		prefabs.Add(go);
		return go;
	}

	/// <summary>The array lengths the scripts index up to.</summary>
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
	{
		{ "NumberSprite.digits", 8 },
		{ "AudioBackground.bgMusic", 1 },
		{ "GoldCoinMesh.coinAudio", 8 },
		{ "ListMenu.point", 6 },
	};

	/// <summary>Gives every still empty field that only needs some object a blank placeholder of its type,
	/// and every field of one of the game's own classes the one instance of it in the scene.</summary>
	static void Fill()
	{
		for (int pass = 0; pass < 3; pass++)
			foreach (Component c in Engine.components.Concat(prefabs.SelectMany(AllComponents)).ToArray())
			{
				if (!(c is MonoBehaviour) || c is UISprite || c is UILabel || c is UIPanel || c is UITable || c is UITexture || c is UIDraggablePanel)
					continue;
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					object value = f.GetValue(c);
					if (f.FieldType.IsArray && (value == null || ((Array)value).Length == 0))
					{
						int n;
						if (!lengths.TryGetValue(c.GetType().Name + "." + f.Name, out n))
							n = 6;
						Array array = Array.CreateInstance(f.FieldType.GetElementType(), n);
						for (int i = 0; i < n; i++)
							array.SetValue(Placeholder(f.FieldType.GetElementType(), f.Name + i, c), i);
						f.SetValue(c, array);
					}
					else if (value == null || (value is UnityEngine.Object && !(UnityEngine.Object)value))
						f.SetValue(c, Placeholder(f.FieldType, f.Name, c));
				}
			}
		foreach (GameObject prefab in prefabs)
			Engine.Detach(prefab);
		prefabs.Clear();
	}

	static IEnumerable<Component> AllComponents(GameObject go)
	{
		return go.components.Concat(go.transform.children.SelectMany(t => AllComponents(t.gameObject)));
	}

	/// <summary>The panels that hold their script's widgets, where the script itself sits outside.</summary>
	static readonly Dictionary<Type, string> panels = new Dictionary<Type, string> { { typeof(LogicMenu), "logicMenu" } };

	/// <summary>The popups a menu's script shows itself: they sit beside the menu, so that opening it leaves them hidden.</summary>
	static readonly HashSet<string> beside = new HashSet<string> { "UISettlement.task", "UISettlement.challengeOver", "UISettlement.challengeFail",
		"ListMenu.lackMenu", "UIChallenge.challengNo" };

	static object Placeholder(Type type, string name, Component owner)
	{
		string panel;
		Transform parent = panels.TryGetValue(owner.GetType(), out panel) && name != panel
			? ((GameObject)owner.GetType().GetField(panel).GetValue(owner)).transform : owner.transform;
		if (beside.Contains(owner.GetType().Name + "." + name))
			parent = parent.parent;
		if (type == typeof(GameObject))
			return Obj(name, parent, null, false);
		if (type == typeof(Transform))
			return Obj(name, parent).transform;
		if (type == typeof(AudioClip) || type == typeof(Mesh) || type == typeof(Texture))
		{
			UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(type);
			blank.name = name;
			return blank;
		}
		if (!typeof(Component).IsAssignableFrom(type))
			return null;
		bool own = type.Namespace == null && !(typeof(UISprite).IsAssignableFrom(type) || type == typeof(UILabel) || type == typeof(UITexture)
			|| type == typeof(UIButtonTween) || type == typeof(NumberSprite));
		if (own)
		{
			Component[] found = Engine.components.Where(type.IsInstanceOfType).ToArray();
			return found.Length == 1 ? found[0] : null;
		}
		return Obj(name, parent).AddComponent(type);
	}
}
