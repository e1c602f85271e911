/*
 * Places map segments and pillar-level segments on a ring around the world Y axis, with each new
 * one turned 45 degrees further than the last. CutMap takes a random map from a pool without
 * putting it back, refills the pool when it is empty, and replaces whichever active map holds the
 * given slot tag. It then starts LevelCut, which does the same for a level drawn from one of three
 * tiers, chosen by how many levels have been placed. Boss, fly and gold-coin maps take the place
 * of the normal ones: the active normal segments are cached and hidden, then shown again later.
 * Init returns everything to its starting state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapManager : MonoBehaviour
{
    private const string tag_stone = "tag_stone";
    /// <summary>
    /// Maps not yet used in the current cycle. An entry is removed when it is chosen, and the list
    /// is refilled from maps once it is empty.
    /// </summary>
    private List<GameObject> tempMap = new List<GameObject>();
    /// <summary>
    /// Points at one of the three tier pools below and holds no items of its own, so removals and
    /// refills through it change that tier's pool.
    /// </summary>
    private List<GameObject> tempLevel = new List<GameObject>();
    private List<GameObject> tempLevel0 = new List<GameObject>();
    private List<GameObject> tempLevel1 = new List<GameObject>();
    private List<GameObject> tempLevel2 = new List<GameObject>();
    public GameObject[] testLevel;
    public List<GameObject> maps;
    public List<GameObject> level0;
    public List<GameObject> level1;
    public List<GameObject> level2;
    public GameObject[] goldCoinMap;
    public GameObject teachLevel;
    public GameObject teachMap;
    public GameObject starMap;
    public GameObject starLevel;
    public GameObject bossMap_a;
    public GameObject bossMap_b;
    public GameObject flyMap_a;
    public GameObject flyMap_b;
    /// <summary>
    /// Rotation in degrees for the next normal segment. CutMap lowers it by 45 before using it.
    /// </summary>
    private float angle;
    private GameObject map;
    private GameObject newMap;
    /// <summary>
    /// Name of the last map placed, used so the same map is not picked twice in a row. levelName
    /// does the same for levels.
    /// </summary>
    private string sceneName;
    private int mapIndex;
    private GameObject level;
    private GameObject newLevel;
    private string levelName;
    private int levelIndex;
    private int _initLevelID;
    /// <summary>
    /// Shared by the boss and fly maps. DisplayBossMap and DisplayFlyMap both reset it to zero.
    /// </summary>
    private float bossMapAngle;
    private GameObject map01;
    private GameObject map02;
    private GameObject level01;
    private GameObject level02;
    /// <summary>
    /// Count of levels placed since InitLevelState. LevelCut uses it to choose the tier.
    /// </summary>
    private int levelCount;
    private GameObject[] des;
    /// <summary>
    /// Index of the next test level to show. It stops increasing at 2.
    /// </summary>
    public int testLevelLevel;

    void Start()
    {
        InitLevelState();
    }

    //关闭开场地图
    void HideStar()
    {
        // Runs 20 seconds after StartGame. During a coin level or a pause it returns early and is
        // not scheduled again, so in that case the opening map and level stay visible.
        if (Global.IsCoinLevel)
            return;

        if (Global.Pause)
            return;

        starMap.SetActiveRecursively(false);
        starLevel.SetActiveRecursively(false);
    }

    //开场顶端柱子出现
    public void StartGame()
    {
        // Init's CancelInvoke drops this call if it runs before the 20 seconds pass.
        Invoke("HideStar", 20);
    }

    //初始化关卡状态
    public void InitLevelState()
    {
        levelCount = 0;
        starLevel.SetActiveRecursively(true);
    }

    //重置所有柱子
    public void Init()
    {
        foreach (GameObject obj in level1)
        {
            // Each segment goes back to zero rotation before it is hidden, because the relative
            // Rotate in CutMap and LevelCut needs a known starting angle.
            obj.transform.rotation = Quaternion.identity;
            obj.SetActiveRecursively(false);
        }
        foreach (GameObject obj in maps)
        {
            obj.transform.rotation = Quaternion.identity;
            obj.SetActiveRecursively(false);
        }
        foreach (GameObject obj in level0)
        {
            obj.transform.rotation = Quaternion.identity;
            obj.SetActiveRecursively(false);
        }
        foreach (GameObject obj in level2)
        {
            obj.transform.rotation = Quaternion.identity;
            obj.SetActiveRecursively(false);
        }
        bossMap_a.SetActiveRecursively(false);
        bossMap_b.SetActiveRecursively(false);
        GameBg.Instance.Bright();

        flyMap_a.SetActiveRecursively(false);
        flyMap_b.SetActiveRecursively(false);

        testLevel[0].SetActiveRecursively(false);
        testLevel[1].SetActiveRecursively(false);
        testLevel[2].SetActiveRecursively(false);

        // Drops a pending HideStar left over from an earlier StartGame.
        CancelInvoke();

        starMap.SetActiveRecursively(true);
        //第一情况
        if (!Global.data.DataReadBool("teach", false))
        {
            angle = 0;
            teachMap.SetActiveRecursively(true);
            teachLevel.SetActiveRecursively(true);
        }
        //第二种情况
        else
        {
            // Set to 45 so that CutMap's decrement puts the first map at 0 degrees.
            angle = 45;
            CutMap(1);
        }
    }

    //获得开始地图
    public void CutMap(int tag)
    {
        if (tempMap.Count <= 0)
            ResetMap();
        // Finds the active map that holds this slot's tag. FindGameObjectWithTag returns only
        // active objects, so a hidden map is never matched. The map found is set back to zero
        // rotation and hidden, which frees the slot.
        switch (tag)
        {
            case 1:
                map = GameObject.FindGameObjectWithTag("tag_map01");
                if (map)
                {
                    map.transform.rotation = Quaternion.identity;
                    map.SetActiveRecursively(false);
                }
                break;
            case 2:
                map = GameObject.FindGameObjectWithTag("tag_map02");
                if (map)
                {
                    map.transform.rotation = Quaternion.identity;
                    map.SetActiveRecursively(false);
                }
                break;
        }
        // Draws again until the name differs from the last map placed. After a refill, the pool
        // holds that map again, so this check keeps two maps in a row different.
        do
        {
            mapIndex = Random.Range(0, tempMap.Count);
            newMap = tempMap[mapIndex];
        } while (sceneName == newMap.name);
        tempMap.RemoveAt(mapIndex);
        // Example: starting from 45 after Init, calls place maps at 0, -45 and -90 degrees in
        // turn.
        angle = angle - 45;
        // Rotate is relative, so this needs the chosen map to start at zero rotation; Init and the
        // slot reset above give it that.
        newMap.transform.Rotate(Vector3.up * angle);
        newMap.SetActiveRecursively(true);
        sceneName = newMap.name;
        // Tags the new map with its slot so that the next CutMap for the same slot finds and
        // replaces it.
        switch (tag)
        {
            case 1:
                newMap.tag = "tag_map01";
                break;
            case 2:
                newMap.tag = "tag_map02";
                break;

        }
        
        // The matching level is placed by the coroutine, which reads the angle just set here.
        StartCoroutine(LevelCut(tag));
    }

    //试玩关卡
    void TestLevelCut()
    {
        // Calls at index 0 and 1 show that test level at the current angle and move to the next
        // index. From index 2 on, each call shows the third test level with no extra rotation and
        // hides the first one.
        if (testLevelLevel == 2)
        {
            testLevel[testLevelLevel].transform.Rotate(Vector3.up * 0);
            testLevel[testLevelLevel].SetActiveRecursively(true);
            testLevel[0].transform.rotation = Quaternion.identity;
            testLevel[0].SetActiveRecursively(false);
        }
        else
        {
            testLevel[testLevelLevel].transform.rotation = Quaternion.identity;
            testLevel[testLevelLevel].transform.Rotate(Vector3.up * angle);
            testLevel[testLevelLevel].SetActiveRecursively(true);
            testLevelLevel++;
        }
    }

    //获得柱
    IEnumerator LevelCut(int tag)
    {
        // Yielding a plain number makes Unity resume the coroutine on the next frame, so the 3 is
        // not a delay in seconds.
        yield return 3;
        // Tier choice: levelCount 0 uses level0, 1 and 2 use level1, and 3 or more use level2. For
        // example, the fourth level placed comes from level2.
        if (levelCount == 0)
        {
            // Assigns the tier list itself, so ResetLevel's additions and the RemoveAt below both
            // act on tempLevel0.
            tempLevel = tempLevel0;
            if (tempLevel.Count <= 0)
                ResetLevel(0);
        }
        else if (levelCount < 3)
        {
            tempLevel = tempLevel1;
            if (tempLevel.Count <= 0)
                ResetLevel(1);
        }
        else
        {
            tempLevel = tempLevel2;
            if (tempLevel.Count <= 0)
                ResetLevel(2);
        }
        levelCount++;
        // Frees the slot the same way CutMap does, using the level tags.
        switch (tag)
        {
            case 1:
                level = GameObject.FindGameObjectWithTag("tag_level01");
                if (level)
                {
                    level.transform.rotation = Quaternion.identity;
                    level.SetActiveRecursively(false);
                }
                break;
            case 2:
                level = GameObject.FindGameObjectWithTag("tag_level02");
                if (level)
                {
                    level.transform.rotation = Quaternion.identity;
                    level.SetActiveRecursively(false);
                }
                break;
        }
        // Same rule as for maps: draws again until the name differs from the last level placed.
        do
        {
            levelIndex = Random.Range(0, tempLevel.Count);
            newLevel = tempLevel[levelIndex];
        } while (levelName == newLevel.name);
        tempLevel.RemoveAt(levelIndex);
        newLevel.SetActiveRecursively(true);
        // Uses the current angle field, which CutMap set just before it started this coroutine.
        newLevel.transform.Rotate(Vector3.up * angle);        
        levelName = newLevel.name;
        switch (tag) {
            case 1:
                
                newLevel.tag = "tag_level01";
                break;
            case 2:
                newLevel.tag = "tag_level02";
                break;

        }
        // While the fly skill is active, every active object tagged tag_flyObjest is hidden after
        // each new level appears.
        if (Global.Skill_Fly)
            ClearFlyObjest();
    }

    //重置关卡
    void ResetLevel(int _level)
    {
        // Adds through tempLevel, which LevelCut has already pointed at the matching tier pool, so
        // the refill lands in that tier.
        switch (_level) {
            case 0:
                for (int i = 0; i < level0.Count; i++)
                    tempLevel.Add(level0[i]);
                break;
            case 1:
                for (int i = 0; i < level1.Count; i++)
                    tempLevel.Add(level1[i]);
                break;
            case 2:
                for (int i = 0; i < level2.Count; i++)
                    tempLevel.Add(level2[i]);
                break;
        }
    }
    
    //重置地图
    void ResetMap()
    {
        // Only adds references to the pool; the maps list itself stays as it is.
        for (int i = 0; i < maps.Count; i++)
            tempMap.Add(maps[i]);
    }

    #region 特殊地图

    //关闭或显示普通地图
    public void HideAndDisplayNormalMap(bool val) {
        // Does nothing unless the game is running. It acts only on the segments cached by
        // FindCurrentMap and skips any that are null.
        if (!Global.Game)
            return;
        if (map01)
            map01.SetActiveRecursively(val);
        if (map02)
            map02.SetActiveRecursively(val);
        if (level01)
            level01.SetActiveRecursively(val);
        if (level02)
            level02.SetActiveRecursively(val);
    }

    //当前的地图
    void FindCurrentMap()
    {
        // The lookup below must run while the normal segments are still active, because tag lookup
        // sees only active objects. The cached references are what HideAndDisplayNormalMap uses
        // later to show them again.
        bossMap_a.SetActiveRecursively(false);
        bossMap_b.SetActiveRecursively(false);
        GameBg.Instance.Bright();
        // map01 holds the object tagged tag_map02 and map02 the one tagged tag_map01; the two
        // level fields are crossed the same way.
        map01 = GameObject.FindGameObjectWithTag("tag_map02");
        map02 = GameObject.FindGameObjectWithTag("tag_map01");
        level01 = GameObject.FindGameObjectWithTag("tag_level02");
        level02 = GameObject.FindGameObjectWithTag("tag_level01");
        HideAndDisplayNormalMap(false);
    }

    //金币地图
    public void DisplayGoldMap() {
        // Starts from the boss layout and adds one gold-coin map picked at random from
        // goldCoinMap.
        DisplayBossMap();
        NGUITools.SetActive(goldCoinMap[Random.Range(0, goldCoinMap.Length)], true);
        starMap.SetActiveRecursively(true);
    }

    //boss地图
    public void DisplayBossMap() {
        FindCurrentMap();
        // Both boss halves start from zero rotation: bossMap_a ends at 0 degrees and bossMap_b at
        // -45.
        bossMapAngle = 0;
        bossMap_a.SetActiveRecursively(true);
        bossMap_b.SetActiveRecursively(true);
        GameBg.Instance.Dark();
        bossMap_b.transform.rotation = Quaternion.identity;
        bossMap_a.transform.rotation = Quaternion.identity;
        bossMap_b.transform.Rotate(Vector3.up * (-45));
    }

    //关闭飞行地图
    public void HideFlyMap() {

        // Only hides and resets the fly maps. Showing the normal segments again is left to
        // HideAndDisplayNormalMap.
        flyMap_a.SetActiveRecursively(false);
        flyMap_b.SetActiveRecursively(false);
        flyMap_a.transform.rotation = Quaternion.identity;
        flyMap_b.transform.rotation = Quaternion.identity;
    }
    //飞行地图
     public void DisplayFlyMap() {
        FindCurrentMap();
        bossMapAngle = 0;
        starMap.SetActiveRecursively(true);
        flyMap_a.SetActiveRecursively(true);
        flyMap_b.SetActiveRecursively(true);
        flyMap_b.transform.rotation = Quaternion.identity;
        flyMap_a.transform.rotation = Quaternion.identity;
        flyMap_b.transform.Rotate(Vector3.up * (-45));
    }

    //关闭boss地图
    public void HideBossMap() {
        bossMap_a.SetActiveRecursively(false);
        bossMap_b.SetActiveRecursively(false);
        GameBg.Instance.Bright();
        bossMap_a.transform.rotation = Quaternion.identity;
        bossMap_b.transform.rotation = Quaternion.identity;
    }


    //关闭金币地图
    public void HideGoinLevel() {
        for (int i = 0; i < goldCoinMap.Length; i++) {
            NGUITools.SetActive(goldCoinMap[i],false);
        }
        HideBossMap();
        HideAndDisplayNormalMap(true);
        starMap.SetActiveRecursively(false);
    }

    //boss翻转地图
    public void BossMapCut(int val) {
        // The step is reversed during a coin level. Example: after DisplayBossMap, outside a coin
        // level, BossMapCut(1) puts bossMap_a at 45 degrees, and a BossMapCut(2) after it puts
        // bossMap_b at 90.
        if (Global.IsCoinLevel)
            bossMapAngle = bossMapAngle - 45;
        else
            bossMapAngle = bossMapAngle + 45;
        switch (val) {
            case 1:
                // The map is reset to zero before it is rotated, so its final angle is
                // bossMapAngle itself. Any value other than 1 or 2 changes only the stored angle.
                bossMap_a.transform.rotation = Quaternion.identity;
                bossMap_a.transform.Rotate(Vector3.up * bossMapAngle);
                break;
            case 2:
                bossMap_b.transform.rotation = Quaternion.identity;
                bossMap_b.transform.Rotate(Vector3.up * bossMapAngle);
                break;
        }
    }

    //飞行翻转地图
    public void FlyMapCut(int val) {
        // Always steps by -45, coin level or not. For example, after DisplayFlyMap, FlyMapCut(1)
        // puts flyMap_a at -45 and FlyMapCut(2) then puts flyMap_b at -90.
        bossMapAngle = bossMapAngle - 45;
        switch (val) {
            case 1:
                // Turning the map off and back on re-runs the activation of its children before it
                // is rotated into place.
                NGUITools.SetActive(flyMap_a,false);
                NGUITools.SetActive(flyMap_a,true);
                flyMap_a.transform.rotation = Quaternion.identity;
                flyMap_a.transform.Rotate(Vector3.up * bossMapAngle);
                break;
            case 2:
                NGUITools.SetActive(flyMap_b, false);
                NGUITools.SetActive(flyMap_b, true);
                flyMap_b.transform.rotation = Quaternion.identity;
                flyMap_b.transform.Rotate(Vector3.up * bossMapAngle);
                break;
        }
    }
    #endregion

    //清除石头
    public void ClearStone() {
        // Destroys every active object with the stone tag; inactive ones are not found.
        des = GameObject.FindGameObjectsWithTag(tag_stone);
        foreach (GameObject obj in des) {
            Destroy(obj);
        }
    }

    //飞行物组
    public void ClearFlyObjest()
    {
        // Deactivates these objects instead of destroying them, so they can be shown again.
        des = GameObject.FindGameObjectsWithTag("tag_flyObjest");
        foreach (GameObject obj in des)
        {
            obj.SetActiveRecursively(false);
        }
    }
}
