/*
 * Runs a panel for choosing and upgrading five playable generals, and keeps all of its state in
 * Global.data under string keys. OnEnable and the Role and Show methods decide which general's
 * page is visible. Each StateUpdate method then reads that general's level, ownership, skill times
 * and pending bonuses into one shared set of widgets. SkillButtonCallback uses the skill button's
 * sprite name to choose between buying, upgrading and ignoring the press. An upgrade spends
 * currency through upGrade, adds pending bonuses into the stored times and rolls new bonuses, then
 * redraws the page by calling a Show method through Invoke by name.
 */
using UnityEngine;

/// <summary>
/// The component publishes itself through the static Instance in Awake, so the last one awakened is
/// the one returned. The five page GameObjects act as the record of which general is on screen: the
/// upgrade and purchase paths test NGUITools.GetActive on them instead of reading currentRole.
/// </summary>
public class UIRoleDisplay : MonoBehaviour
{
    /// <summary>
    /// Set lazily in OnEnable by looking up the object tagged tag_GameManager. Inside this class it
    /// is used only to reach myGlobal.mission in the upgrade path. If an upgrade runs before
    /// OnEnable has ever set it, those task calls have nothing to call into.
    /// </summary>
    private Global myGlobal;
    //声音
    public AudioReward audioReward;

    //购买武将主菜单
    public GameObject buyZhaoyunMenu;

    //操作介绍
    public GameObject generalShow;

    //菜单
    public GameObject caocao;
    /// <summary>
    /// One page object per general. Each Show method activates one page and deactivates the other
    /// four. SkillButtonCallback and SkillMenu_upGradeCallback test these in a fixed order and act
    /// on the first active one they find.
    /// </summary>
    public GameObject sunshangxiang;
    public GameObject zhaoyun;
    public GameObject guanyu;
    public GameObject zhangjiao;

    /// <summary>
    /// The generalName sprite is swapped to a per-general name in each StateUpdate method and
    /// resized with MakePixelPerfect, so the widget's size follows the sprite.
    /// </summary>
    public UISprite generalName;
    /// <summary>
    /// level shows the general's skill level. The five Time sprites below show the durations stored
    /// under per-general keys, which grow only when an upgrade adds a pending bonus into them.
    /// </summary>
    public NumberSprite level;
    public NumberSprite bigTime;
    public NumberSprite smallTime;
    public NumberSprite suctionTime;
    public NumberSprite jumpTime;
    public NumberSprite flyTime;

    /// <summary>
    /// Show the pending bonus that the next upgrade will add to each skill time. The matching
    /// parent objects are hidden whenever the pending value is zero.
    /// </summary>
    public NumberSprite bigAdd;
    public NumberSprite smallAdd;
    public NumberSprite suctionAdd;
    public NumberSprite jumpAdd;
    public NumberSprite flyAdd;

    public GameObject bigAddParent;
    public GameObject smallAddParent;
    public GameObject suctionAddParent;
    public GameObject jumpAddParent;
    public GameObject flyAddParent;

    /// <summary>
    /// coinAdd and scoreAdd are refreshed with the same number as level. Their parents are shown
    /// below the level cap and hidden once the cap is reached.
    /// </summary>
    public NumberSprite coinAdd;
    public NumberSprite scoreAdd;

    public GameObject coinAddParent;
    public GameObject scoreAddParent;

    public UILabel teji;
    public UILabel tianfu;

    /// <summary>
    /// Only the names of these transforms are used. SelectRole compares a button name against them
    /// to decide which role key to write.
    /// </summary>
    public Transform icoCaocao;
    public Transform icoSunshangxiao;
    public Transform icoZhaoyun;
    public Transform icoGunyu;
    public Transform icoZhaojiao;

    /// <summary>
    /// Exactly one tick is enabled by UpdateSelectRole for each of the five known currentRole
    /// values. For any other value all ticks are left as they were.
    /// </summary>
    public UISprite tickcaocao;
    public UISprite ticksunshangxiang;
    public UISprite tickzhaoyun;
    public UISprite tickguanyu;
    public UISprite tickZhangjiao;
    /// <summary>
    /// Shown only in the not-yet-owned layout of the four purchasable generals. Every StateUpdate
    /// method hides it first, so moving between pages never leaves a stale price visible.
    /// </summary>
    public UISprite RMBPrice;

    /// <summary>
    /// priceTag, priceIco and price together show the cost of the next upgrade. The icon switches
    /// between ico_gold and ico_diamond depending on whether the next level is a multiple of five.
    /// </summary>
    public GameObject priceTag;
    public UISprite priceIco;
    public NumberSprite price;

    /// <summary>
    /// Shows the level cap for the general on screen: 20, 30, 50, 40 and 60 in the order Caocao,
    /// Sunshangxiang, Zhaoyun, Guanyu, Zhangjiao.
    /// </summary>
    public NumberSprite levelOver;

    /// <summary>
    /// Every StateUpdate branch shown hides percentTag, and HidePercent hides it too. Nothing in
    /// this class ever activates it.
    /// </summary>
    public GameObject percentTag;
    public NumberSprite percent;

    public NumberSprite percentEle;
    /// <summary>
    /// The spriteName of this button is also the button's state. button_upgrde routes a press to
    /// upgrading, button_OpenBright routes it to buying, and button_levelover makes
    /// SkillButtonCallback return at once. Any code that sets a new sprite name changes what a
    /// press does.
    /// </summary>
    public UISprite guisv_SkillButton;

    /// <summary>
    /// Holds the level read by the most recent StateUpdate call. upGrade reads it to choose between
    /// gold and the wing count, so the state update for the visible general must have run before an
    /// upgrade is charged.
    /// </summary>
    private int templevel;

    /// <summary>
    /// Scratch value used only while a StateUpdate method decides whether each bonus widget is
    /// shown.
    /// </summary>
    private int tempLeveDownAdd;

    /// <summary>
    /// Scratch fields for the upgrade path. temp_skillLevel holds the level being raised,
    /// tempAddTime and tempTime carry a pending bonus and the stored time it is added to, and
    /// tempdownupdate keeps each random roll loop running until a skill is picked.
    /// </summary>
    private int temp_goldNum;
    private int temp_drillNum;
    private int temp_skillLevel;
    private int tempTime;
    private int tempAddTime;
    private bool tempdownupdate;

    void Awake()
    {
        // Publishes this component as the static Instance. If several exist, the one that awoke
        // last wins.
        instance = this;
    }

    void OnEnable()
    {
        // The tag lookup runs only while myGlobal is still unset, so enabling the panel again
        // reuses the cached reference.
        if (!myGlobal)
        {
            myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
        }

        // The first read defaults to caocao, so a save with no currentRole key opens Caocao's
        // page. The later reads default to an empty string, so a stored value that matches none of
        // the five names opens no page at all.
        if (Global.data.DataReadString("currentRole", "caocao") == "caocao")
        {
            // Invoke calls the method by its string name after 0.01 seconds instead of during
            // OnEnable. If a Show method is renamed and this string is not, the call stops
            // happening without any compile error.
            Invoke("ShowCaocao", 0.01f);
        }
        else if (Global.data.DataReadString("currentRole", string.Empty) == "sunshangxiang")
        {
            Invoke("ShowSunshangxiang", 0.01f);
        }
        else if (Global.data.DataReadString("currentRole", string.Empty) == "zhaoyun")
        {
            Invoke("ShowZhaoyun", 0.01f);
        }
        else if (Global.data.DataReadString("currentRole", string.Empty) == "guanyu")
        {
            Invoke("ShowGuanyu", 0.01f);
        }
        else if (Global.data.DataReadString("currentRole", string.Empty) == "zhangjiao")
        {
            Invoke("ShowZhaojiao", 0.01f);
        }
    }

    #region 选择角色

    //武将1_曹操
    private void Role1()
    {
        // Ownership of Caocao defaults to true, so the selection is written even when no caocao
        // key exists. In every Role method an owned general becomes currentRole and the ticks are
        // refreshed before the page is shown. An unowned general only has its page shown, which
        // leaves the selection and ticks as they were and shows the purchase layout.
        if (Global.data.DataReadBool("caocao", true))
        {
            Global.data.DataWrite("currentRole", "caocao");
            UpdateSelectRole();
            Invoke("ShowCaocao", 0.01f);
        }
        else
        {
            Invoke("ShowCaocao", 0.01f);
        }
    }

    //武将2_孙尚香
    private void Role2()
    {
        // Sunshangxiang's ownership defaults to false. Until the key is written as true, this only
        // opens the page, and SunShangxiangStateUpdate then shows the RMB price and the
        // button_OpenBright button.
        if (Global.data.DataReadBool("sunshangxiang", false))
        {
            Global.data.DataWrite ("currentRole", "sunshangxiang");
            UpdateSelectRole();
            Invoke("ShowSunshangxiang", 0.01f);
        }
        else
        {
            Invoke("ShowSunshangxiang", 0.01f);
        }
    }

    //武将3_赵云
    private void Role3()
    {
        // Same pattern as Role2, for Zhaoyun's ownership and page.
        if (Global.data.DataReadBool("zhaoyun", false))
        {
            Global.data.DataWrite("currentRole", "zhaoyun");
            UpdateSelectRole();
            Invoke("ShowZhaoyun", 0.01f);
        }
        else
        {
            Invoke("ShowZhaoyun", 0.01f);
        }
    }

    //武将4_关羽
    private void Role4()
    {
        // Same pattern as Role2, for Guanyu's ownership and page.
        if (Global.data.DataReadBool("guanyu", false))
        {
            Global.data.DataWrite("currentRole", "guanyu");
            UpdateSelectRole();
            Invoke("ShowGuanyu", 0.01f);
        }
        else
        {
            Invoke("ShowGuanyu", 0.01f);
        }
    }

    //武将5_诸葛亮
    private void Role5()
    {
        // Same pattern as Role2. It uses the zhangjiao keys and the ShowZhaojiao page method,
        // which is the same general that ShaoNianKongMingBuyOver unlocks.
        if (Global.data.DataReadBool("zhangjiao", false))
        {
            Global.data.DataWrite("currentRole", "zhangjiao");
            UpdateSelectRole();
            Invoke("ShowZhaojiao", 0.01f);
        }
        else
        {
            Invoke("ShowZhaojiao", 0.01f);
        }
    }

    //根据武将按钮的名字判断武将类型
    private void SelectRole(string roleName)
    {
        // Compares the given name against each icon transform's name in turn, and the first match
        // decides the role key. If nothing matches, currentRole is left unchanged, but
        // UpdateSelectRole still runs and redraws the ticks from whatever value is stored.
        if (roleName == icoCaocao.name)
        {
            Global.data.DataWrite("currentRole", "caocao");
        }
        else if (roleName == icoSunshangxiao.name)
        {
            Global.data.DataWrite("currentRole", "sunshangxiang");
        }
        else if (roleName == icoZhaoyun.name)
        {
            Global.data.DataWrite("currentRole", "zhaoyun");
        }
        else if (roleName == icoGunyu.name)
        {
            Global.data.DataWrite("currentRole", "guanyu");
        }
        else if (roleName == icoZhaojiao.name)
        {
            Global.data.DataWrite("currentRole", "zhangjiao");
        }

        // Runs after the write so the tick marks reflect the role just stored.
        UpdateSelectRole();
    }

    #endregion

    #region 武将界面状态刷新

    //曹操状态刷新
    private void CaoCaoStateUpdate()
    {
        // RMBPrice is hidden first. This method has no ownership branch, so Caocao always gets
        // either the upgrade layout or the capped layout and never a purchase price.
        NGUITools.SetActive(RMBPrice.gameObject, false);

        //名字替换
        generalName.spriteName = "generalName_caocao";
        generalName.MakePixelPerfect();

        // Stored in the field as well as used locally, because upGrade later reads templevel to
        // choose the currency.
        templevel = Global.data.DataReadInt("caocaoSkillLevel", 0);
        level.Refresh(templevel);
        coinAdd.Refresh(templevel);
        scoreAdd.Refresh(templevel);
        // The cap shown here matches the check in the Caocao upgrade branch, which only upgrades
        // while the level is below 20.
        levelOver.Refresh(20);

        //无特技
        teji.text = " 无 ";

        //无天赋
        tianfu.text = " 无 ";

        // Below the cap, every price widget is turned on and the button becomes button_upgrde. At
        // the cap, the price and bonus rows are hidden and the button becomes button_levelover,
        // which SkillButtonCallback ignores.
        if (templevel < 20)
        {
            NGUITools.SetActive(percentTag, false);
            NGUITools.SetActive(priceTag, true);
            NGUITools.SetActive(coinAddParent, true);
            NGUITools.SetActive(scoreAddParent, true);
            NGUITools.SetActive(price.gameObject, true);
            NGUITools.SetActive(priceIco.gameObject, true);
            guisv_SkillButton.spriteName = "button_upgrde";
            guisv_SkillButton.MakePixelPerfect();

            // The next level is templevel + 1. Every fifth next level costs the wing currency
            // shown with the diamond icon, and every other level costs gold. For example,
            // templevel 3 gives next level 4, which is not a multiple of five, so gold is used;
            // templevel 4 gives next level 5, so diamonds are used.
            if ((templevel + 1) % 5 == 0)
            {
                priceIco.spriteName = "ico_diamond";
                priceIco.MakePixelPerfect();
                // Because templevel + 1 is a multiple of five here, the integer division is exact.
                // Level 4 shows 4 * 5 / 5 = 4, level 9 shows 8, and level 19 shows 16. upGrade
                // charges with the same formula.
                price.Refresh(4 * (templevel + 1) / 5);
            }
            else
            {
                priceIco.spriteName = "ico_gold";
                priceIco.MakePixelPerfect();
                // Gold cost is 100 per level being reached. Level 0 shows 100 and level 3 shows
                // 400. upGrade charges the same amount but needs a balance strictly greater than
                // it.
                price.Refresh(100 * (templevel + 1));
            }
        }
        else
        {
            NGUITools.SetActive(priceTag, false);
            guisv_SkillButton.spriteName = "button_levelover";
            guisv_SkillButton.MakePixelPerfect();
            NGUITools.SetActive(coinAddParent, false);
            NGUITools.SetActive(scoreAddParent, false);

            // At the cap, the pending bonuses are written to zero in storage, not just hidden. The
            // bonus readouts below therefore find zero and hide their parents, and no further
            // bonus is waiting to be applied.
            Global.data.DataWrite("levelDowncaocaoBig", 0);
            Global.data.DataWrite("levelDowncaocaoSmall", 0);
            Global.data.DataWrite("levelDowncaocaoSuction", 0);
            Global.data.DataWrite("levelDowncaocaoJump", 0);
            Global.data.DataWrite("levelDowncaocaoFly", 0);
        }

        // These keys, including the lower-case caocaobigtime, are the same ones the Caocao upgrade
        // branch adds bonuses into. Renaming one side without the other breaks the link between
        // what is shown and what is stored.
        bigTime.Refresh(Global.data.DataReadInt("caocaobigtime", 0));
        smallTime.Refresh(Global.data.DataReadInt("caocaoSmallTime", 0));
        suctionTime.Refresh(Global.data.DataReadInt("caocaoSuctionTime", 0));
        jumpTime.Refresh(Global.data.DataReadInt("caocaoJumpTime", 0));
        flyTime.Refresh(Global.data.DataReadInt("caocaoFlyTime", 0));

        //副将大招技能持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDowncaocaoBig", 0);

        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(bigAddParent, false);
        }
        else
        {
            NGUITools.SetActive(bigAddParent, true);
            bigAdd.Refresh(tempLeveDownAdd);
        }

        //副将小招持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDowncaocaoSmall", 0);

        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(smallAddParent, false);
        }
        else
        {
            NGUITools.SetActive(smallAddParent, true);
            smallAdd.Refresh(tempLeveDownAdd);
        }

        //副将吸金持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDowncaocaoSuction", 0);

        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(suctionAddParent, false);
        }
        else
        {
            NGUITools.SetActive(suctionAddParent, true);
            suctionAdd.Refresh(tempLeveDownAdd);
        }

        //副将跳跃持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDowncaocaoJump", 0);

        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(jumpAddParent, false);
        }
        else
        {
            NGUITools.SetActive(jumpAddParent, true);
            jumpAdd.Refresh(tempLeveDownAdd);
        }

        //副将飞行持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDowncaocaoFly", 0);

        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(flyAddParent, false);
        }
        else
        {
            NGUITools.SetActive(flyAddParent, true);
            flyAdd.Refresh(tempLeveDownAdd);
        }
    }

    //孙尚香状态刷新
    private void SunShangxiangStateUpdate()
    {
        // Same layout logic as CaoCaoStateUpdate, with a cap of 30 and the levelDownsun keys, plus
        // an ownership branch.
        NGUITools.SetActive(RMBPrice.gameObject, false);

        //名字替换
        generalName.spriteName = "generalName_sunshangxiang";
        generalName.MakePixelPerfect();

        templevel = Global.data.DataReadInt("sunshangxiangSkillLevel", 0);
        level.Refresh(templevel);
        coinAdd.Refresh(templevel);
        scoreAdd.Refresh(templevel);
        // The upgrade branch for Sunshangxiang also stops at 30, so the displayed cap and the
        // upgrade check agree.
        levelOver.Refresh(30);

        //特技：空中冲刺成长加成
        teji.text = " 空中冲刺成长加成 ";

        //天赋1：空中冲刺时吸附金币
        tianfu.text = " 空中冲刺时吸附金币 ";

        // Ownership defaults to false. An owned general gets the upgrade or capped layout. An
        // unowned one gets the RMB price and button_OpenBright, which SkillButtonCallback routes
        // to the purchase call for whichever page is active.
        if (Global.data.DataReadBool("sunshangxiang", false))
        {
            if (templevel < 30)
            {
                NGUITools.SetActive(percentTag, false);
                NGUITools.SetActive(priceTag, true);
                NGUITools.SetActive(coinAddParent, true);
                NGUITools.SetActive(scoreAddParent, true);
                NGUITools.SetActive(price.gameObject, true);
                NGUITools.SetActive(priceIco.gameObject, true);
                guisv_SkillButton.spriteName = "button_upgrde";
                guisv_SkillButton.MakePixelPerfect();

                if ((templevel + 1) % 5 == 0)
                {
                    priceIco.spriteName = "ico_diamond";
                    priceIco.MakePixelPerfect();
                    price.Refresh(4 * (templevel + 1) / 5);
                }
                else
                {
                    priceIco.spriteName = "ico_gold";
                    priceIco.MakePixelPerfect();
                    price.Refresh(100 * (templevel + 1));
                }
            }
            else
            {
                NGUITools.SetActive(priceTag, false);
                guisv_SkillButton.spriteName = "button_levelover";
                guisv_SkillButton.MakePixelPerfect();
                NGUITools.SetActive(coinAddParent, false);
                NGUITools.SetActive(scoreAddParent, false);

                // Clears the pending bonuses at the cap, as in the Caocao branch, so nothing is
                // left to show or apply.
                Global.data.DataWrite("levelDownsunBig", 0);
                Global.data.DataWrite("levelDownsunSmall", 0);
                Global.data.DataWrite("levelDownsunSuction", 0);
                Global.data.DataWrite("levelDownsunJump", 0);
                Global.data.DataWrite("levelDownsunFly", 0);
            }
        }
        else
        {
            // The unowned layout hides the in-game price and icon and shows the real-money price
            // sprite in their place.
            NGUITools.SetActive(percentTag, false);
            NGUITools.SetActive(price.gameObject, false);
            NGUITools.SetActive(priceIco.gameObject, false);
            NGUITools.SetActive(RMBPrice.gameObject, true);
            RMBPrice.spriteName = "10RMB";
            guisv_SkillButton.spriteName = "button_OpenBright";
            guisv_SkillButton.MakePixelPerfect();
        }

        // These are the time keys the Sunshangxiang upgrade branch adds pending bonuses into.
        bigTime.Refresh(Global.data.DataReadInt("sunshangxiangBigTime", 0));
        smallTime.Refresh(Global.data.DataReadInt("sunshangxiangSmallTime", 0));
        suctionTime.Refresh(Global.data.DataReadInt("sunshangxiangSuctionTime", 0));
        jumpTime.Refresh(Global.data.DataReadInt("sunshangxiangJumpTime", 0));
        flyTime.Refresh(Global.data.DataReadInt("sunshangxiangFlyTime", 0));

        //副将大招技能持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownsunBig", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(bigAddParent, false);
        }
        else
        {
            NGUITools.SetActive(bigAddParent, true);
            bigAdd.Refresh(tempLeveDownAdd);
        }

        //副将小招持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownsunSmall", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(smallAddParent, false);
        }
        else
        {
            NGUITools.SetActive(smallAddParent, true);
            smallAdd.Refresh(tempLeveDownAdd);
        }

        //副将吸金持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownsunSuction", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(suctionAddParent, false);
        }
        else
        {
            NGUITools.SetActive(suctionAddParent, true);
            suctionAdd.Refresh(tempLeveDownAdd);
        }

        //副将跳跃持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownsunJump", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(jumpAddParent, false);
        }
        else
        {
            NGUITools.SetActive(jumpAddParent, true);
            jumpAdd.Refresh(tempLeveDownAdd);
        }

        //副将飞行持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownsunFly", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(flyAddParent, false);
        }
        else
        {
            NGUITools.SetActive(flyAddParent, true);
            flyAdd.Refresh(tempLeveDownAdd);
        }
    }

    //赵云状态刷新
    private void ZhaoyunStateUpdate()
    {
        // Same structure as SunShangxiangStateUpdate, with a cap of 50 and the levelDownzhaoyun
        // keys.
        NGUITools.SetActive(RMBPrice.gameObject, false);

        //名字替换
        generalName.spriteName = "generalName_zhaoyun";
        generalName.MakePixelPerfect();

        templevel = Global.data.DataReadInt("zhaoyunSkillLevel", 0);
        level.Refresh(templevel);
        coinAdd.Refresh(templevel);
        scoreAdd.Refresh(templevel);
        // The Zhaoyun upgrade branch also checks for a level below 50, so displayed cap and
        // upgrade check agree.
        levelOver.Refresh(50);

        //特技1：更轻易进入金币奖励关
        teji.text = " 更轻易进入金币奖励关 ";

        //天赋2：杀敌数翻倍
        tianfu.text = " 杀敌数翻倍 ";

        // Unowned Zhaoyun shows the RMB price sprite and button_OpenBright. Owned Zhaoyun follows
        // the same price rule as the other generals.
        if (Global.data.DataReadBool("zhaoyun", false))
        {
            if (templevel < 50)
            {
                NGUITools.SetActive(percentTag, false);
                NGUITools.SetActive(priceTag, true);
                NGUITools.SetActive(coinAddParent, true);
                NGUITools.SetActive(scoreAddParent, true);
                NGUITools.SetActive(price.gameObject, true);
                NGUITools.SetActive(priceIco.gameObject, true);
                guisv_SkillButton.spriteName = "button_upgrde";
                guisv_SkillButton.MakePixelPerfect();

                if ((templevel + 1) % 5 == 0)
                {
                    priceIco.spriteName = "ico_diamond";
                    priceIco.MakePixelPerfect();
                    price.Refresh(4 * (templevel + 1) / 5);
                }
                else
                {
                    priceIco.spriteName = "ico_gold";
                    priceIco.MakePixelPerfect();
                    price.Refresh(100 * (templevel + 1));
                }
            }
            else
            {
                NGUITools.SetActive(priceTag, false);
                guisv_SkillButton.spriteName = "button_levelover";
                guisv_SkillButton.MakePixelPerfect();
                NGUITools.SetActive(coinAddParent, false);
                NGUITools.SetActive(scoreAddParent, false);

                // Clears Zhaoyun's pending bonuses once the level reaches 50.
                Global.data.DataWrite("levelDownzhaoyunBig", 0);
                Global.data.DataWrite("levelDownzhaoyunSmall", 0);
                Global.data.DataWrite("levelDownzhaoyunSuction", 0);
                Global.data.DataWrite("levelDownzhaoyunJump", 0);
                Global.data.DataWrite("levelDownzhaoyunFly", 0);
            }
        }
        else
        {
            NGUITools.SetActive(percentTag, false);
            NGUITools.SetActive(price.gameObject, false);
            NGUITools.SetActive(priceIco.gameObject, false);
            NGUITools.SetActive(RMBPrice.gameObject, true);
            RMBPrice.spriteName = "6RMB";
            guisv_SkillButton.spriteName = "button_OpenBright";
            guisv_SkillButton.MakePixelPerfect();
        }

        // These are the time keys the Zhaoyun upgrade branch adds pending bonuses into.
        bigTime.Refresh(Global.data.DataReadInt("zhaoyunBigTime", 0));
        smallTime.Refresh(Global.data.DataReadInt("zhaoyunSmallTime", 0));
        suctionTime.Refresh(Global.data.DataReadInt("zhaoyunSuctionTime", 0));
        jumpTime.Refresh(Global.data.DataReadInt("zhaoyunJumpTime", 0));
        flyTime.Refresh(Global.data.DataReadInt("zhaoyunFlyTime", 0));

        //副将大招技能持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhaoyunBig", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(bigAddParent, false);
        }
        else
        {
            NGUITools.SetActive(bigAddParent, true);
            bigAdd.Refresh(tempLeveDownAdd);
        }

        //副将小招持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhaoyunSmall", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(smallAddParent, false);
        }
        else
        {
            NGUITools.SetActive(smallAddParent, true);
            smallAdd.Refresh(tempLeveDownAdd);
        }

        //副将吸金持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhaoyunSuction", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(suctionAddParent, false);
        }
        else
        {
            NGUITools.SetActive(suctionAddParent, true);
            suctionAdd.Refresh(tempLeveDownAdd);
        }

        //副将跳跃持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhaoyunJump", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(jumpAddParent, false);
        }
        else
        {
            NGUITools.SetActive(jumpAddParent, true);
            jumpAdd.Refresh(tempLeveDownAdd);
        }

        //副将飞行持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhaoyunFly", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(flyAddParent, false);
        }
        else
        {
            NGUITools.SetActive(flyAddParent, true);
            flyAdd.Refresh(tempLeveDownAdd);
        }
    }

    //关羽状态刷新
    private void GuanyuStateUpdate()
    {
        // Same structure as the other purchasable generals, with a displayed cap of 40 and the
        // levelDownguanyu keys.
        NGUITools.SetActive(RMBPrice.gameObject, false);

        //名字替换
        generalName.spriteName = "generalName_guanyu";
        generalName.MakePixelPerfect();

        templevel = Global.data.DataReadInt("guanyuSkillLevel", 0);
        level.Refresh(templevel);
        coinAdd.Refresh(templevel);
        scoreAdd.Refresh(templevel);
        // The Guanyu upgrade branch lets the level rise while it is below 60. At 40, though, this
        // method sets button_levelover, and SkillButtonCallback returns on that sprite before any
        // upgrade is attempted.
        levelOver.Refresh(40);

        //特技：巨人时间成长加成
        teji.text = " 巨人时间成长加成 ";

        //天赋1：巨人时可以向前无敌冲刺
        tianfu.text = " 巨人时向前无敌冲刺 ";

        if (Global.data.DataReadBool("guanyu", false))
        {
            if (templevel < 40)
            {
                NGUITools.SetActive(percentTag, false);
                NGUITools.SetActive(priceTag, true);
                NGUITools.SetActive(coinAddParent, true);
                NGUITools.SetActive(scoreAddParent, true);
                NGUITools.SetActive(price.gameObject, true);
                NGUITools.SetActive(priceIco.gameObject, true);
                guisv_SkillButton.spriteName = "button_upgrde";
                guisv_SkillButton.MakePixelPerfect();

                if ((templevel + 1) % 5 == 0)
                {
                    priceIco.spriteName = "ico_diamond";
                    priceIco.MakePixelPerfect();
                    price.Refresh(4 * (templevel + 1) / 5);
                }
                else
                {
                    priceIco.spriteName = "ico_gold";
                    priceIco.MakePixelPerfect();
                    price.Refresh(100 * (templevel + 1));
                }
            }
            else
            {
                NGUITools.SetActive(priceTag, false);
                guisv_SkillButton.spriteName = "button_levelover";
                guisv_SkillButton.MakePixelPerfect();
                NGUITools.SetActive(coinAddParent, false);
                NGUITools.SetActive(scoreAddParent, false);

                // Clears Guanyu's pending bonuses once the level reaches 40.
                Global.data.DataWrite("levelDownguanyuBig", 0);
                Global.data.DataWrite("levelDownguanyuSmall", 0);
                Global.data.DataWrite("levelDownguanyuSuction", 0);
                Global.data.DataWrite("levelDownguanyuJump", 0);
                Global.data.DataWrite("levelDownguanyuFly", 0);
            }
        }
        else
        {
            NGUITools.SetActive(percentTag, false);
            NGUITools.SetActive(price.gameObject, false);
            NGUITools.SetActive(priceIco.gameObject, false);
            NGUITools.SetActive(RMBPrice.gameObject, true);
            RMBPrice.spriteName = "4RMB";
            guisv_SkillButton.spriteName = "button_OpenBright";
            guisv_SkillButton.MakePixelPerfect();
        }

        bigTime.Refresh(Global.data.DataReadInt("guanyuBigTime", 0));
        smallTime.Refresh(Global.data.DataReadInt("guanyuSmallTime", 0));
        // The suction, jump and fly keys for Guanyu are spelled guyuSuctionTime, gunyuJumpTime and
        // guyuFlyTime. The upgrade branch writes exactly these names, so both places must be
        // changed together.
        suctionTime.Refresh(Global.data.DataReadInt("guyuSuctionTime", 0));
        jumpTime.Refresh(Global.data.DataReadInt("gunyuJumpTime", 0));
        flyTime.Refresh(Global.data.DataReadInt("guyuFlyTime", 0));

        //副将大招技能持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownguanyuBig", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(bigAddParent, false);
        }
        else
        {
            NGUITools.SetActive(bigAddParent, true);
            bigAdd.Refresh(tempLeveDownAdd);
        }

        //副将小招持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownguanyuSmall", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(smallAddParent, false);
        }
        else
        {
            NGUITools.SetActive(smallAddParent, true);
            smallAdd.Refresh(tempLeveDownAdd);
        }

        //副将吸金持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownguanyuSuction", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(suctionAddParent, false);
        }
        else
        {
            NGUITools.SetActive(suctionAddParent, true);
            suctionAdd.Refresh(tempLeveDownAdd);
        }

        //副将跳跃持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownguanyuJump", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(jumpAddParent, false);
        }
        else
        {
            NGUITools.SetActive(jumpAddParent, true);
            jumpAdd.Refresh(tempLeveDownAdd);
        }

        //副将飞行持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownguanyuFly", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(flyAddParent, false);
        }
        else
        {
            NGUITools.SetActive(flyAddParent, true);
            flyAdd.Refresh(tempLeveDownAdd);
        }
    }

    //诸葛亮状态刷新
    private void ZhangjiaoStateUpdate()
    {
        // Same structure as the others. The name sprite is font_kongming while all storage uses
        // the zhangjiao keys, and the displayed cap is 60.
        NGUITools.SetActive(RMBPrice.gameObject, false);

        //名字替换
        generalName.spriteName = "font_kongming";
        generalName.MakePixelPerfect();

        templevel = Global.data.DataReadInt("zhangjiaoSkillLevel", 0);
        level.Refresh(templevel);
        coinAdd.Refresh(templevel);
        scoreAdd.Refresh(templevel);
        // The Zhangjiao upgrade branch lets the level rise while it is below 80. At 60, though,
        // this method sets button_levelover, which stops the button before upGrade is reached.
        levelOver.Refresh(60);

        //特技：矮人时间长加成
        teji.text = " 矮人时间成长加成 ";

        //天赋1：矮人时拾取金币翻倍
        tianfu.text = " 矮人时拾取金币翻倍 ";

        if (Global.data.DataReadBool("zhangjiao", false))
        {
            if (templevel < 60)
            {
                NGUITools.SetActive(percentTag, false);
                NGUITools.SetActive(priceTag, true);
                NGUITools.SetActive(coinAddParent, true);
                NGUITools.SetActive(scoreAddParent, true);
                NGUITools.SetActive(price.gameObject, true);
                NGUITools.SetActive(priceIco.gameObject, true);
                guisv_SkillButton.spriteName = "button_upgrde";
                guisv_SkillButton.MakePixelPerfect();

                if ((templevel + 1) % 5 == 0)
                {
                    priceIco.spriteName = "ico_diamond";
                    priceIco.MakePixelPerfect();
                    price.Refresh(4 * (templevel + 1) / 5);
                }
                else
                {
                    priceIco.spriteName = "ico_gold";
                    priceIco.MakePixelPerfect();
                    price.Refresh(100 * (templevel + 1));
                }
            }
            else
            {
                NGUITools.SetActive(priceTag, false);
                guisv_SkillButton.spriteName = "button_levelover";
                guisv_SkillButton.MakePixelPerfect();
                NGUITools.SetActive(coinAddParent, false);
                NGUITools.SetActive(scoreAddParent, false);

                // Clears Zhangjiao's pending bonuses once the level reaches 60.
                Global.data.DataWrite("levelDownzhangjiaoBig", 0);
                Global.data.DataWrite("levelDownzhangjiaoSmall", 0);
                Global.data.DataWrite("levelDownzhangjiaoSuction", 0);
                Global.data.DataWrite("levelDownzhangjiaoJump", 0);
                Global.data.DataWrite("levelDownzhangjiaoFly", 0);
            }
        }
        else
        {
            NGUITools.SetActive(percentTag, false);
            NGUITools.SetActive(price.gameObject, false);
            NGUITools.SetActive(priceIco.gameObject, false);
            NGUITools.SetActive(RMBPrice.gameObject, true);
            RMBPrice.spriteName = "5RMB";
            guisv_SkillButton.spriteName = "button_OpenBright";
            guisv_SkillButton.MakePixelPerfect();
        }

        // These are the time keys the Zhangjiao upgrade branch adds pending bonuses into.
        bigTime.Refresh(Global.data.DataReadInt("zhangjiaoBigTime", 0));
        smallTime.Refresh(Global.data.DataReadInt("zhangjiaoSmallTime", 0));
        suctionTime.Refresh(Global.data.DataReadInt("zhangjiaoSuctionTime", 0));
        jumpTime.Refresh(Global.data.DataReadInt("zhangjiaoJumpTime", 0));
        flyTime.Refresh(Global.data.DataReadInt("zhangjiaoFlyTime", 0));

        //副将大招技能持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhangjiaoBig", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(bigAddParent, false);
        }
        else
        {
            NGUITools.SetActive(bigAddParent, true);
            bigAdd.Refresh(tempLeveDownAdd);
        }

        //副将小招持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhangjiaoSmall", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(smallAddParent, false);
        }
        else
        {
            NGUITools.SetActive(smallAddParent, true);
            smallAdd.Refresh(tempLeveDownAdd);
        }

        //副将吸金持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhangjiaoSuction", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(suctionAddParent, false);
        }
        else
        {
            NGUITools.SetActive(suctionAddParent, true);
            suctionAdd.Refresh(tempLeveDownAdd);
        }

        //副将跳跃持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhangjiaoJump", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(jumpAddParent, false);
        }
        else
        {
            NGUITools.SetActive(jumpAddParent, true);
            jumpAdd.Refresh(tempLeveDownAdd);
        }

        //副将飞行持续时间加成
        tempLeveDownAdd = Global.data.DataReadInt("levelDownzhangjiaoFly", 0);
        if (tempLeveDownAdd == 0)
        {
            NGUITools.SetActive(flyAddParent, false);
        }
        else
        {
            NGUITools.SetActive(flyAddParent, true);
            flyAdd.Refresh(tempLeveDownAdd);
        }
    }

    #endregion

    #region 显示武将

    //显示曹操
    private void ShowCaocao()
    {
        // The page is made active before the state update runs. The upgrade and purchase paths
        // later decide which general to act on by which page is active, so exactly one page must
        // be on. The ticks are redrawn from currentRole afterward, which can point at a different
        // general than the one shown.
        NGUITools.SetActive(caocao, true);
        NGUITools.SetActive(sunshangxiang, false);
        NGUITools.SetActive(zhaoyun, false);
        NGUITools.SetActive(guanyu, false);
        NGUITools.SetActive(zhangjiao, false);
        CaoCaoStateUpdate();
        UpdateSelectRole();
    }

    //显示孙尚香
    private void ShowSunshangxiang()
    {
        // Same sequence for Sunshangxiang: show only her page, fill the widgets from her keys,
        // then redraw the ticks.
        NGUITools.SetActive(sunshangxiang, true);
        NGUITools.SetActive(caocao, false);
        NGUITools.SetActive(zhaoyun, false);
        NGUITools.SetActive(guanyu, false);
        NGUITools.SetActive(zhangjiao, false);
        SunShangxiangStateUpdate();
        UpdateSelectRole();
    }

    /// <summary>
    /// Same sequence for Zhaoyun.
    /// </summary>
    private void ShowZhaoyun()
    {
        NGUITools.SetActive(zhaoyun, true);
        NGUITools.SetActive(caocao, false);
        NGUITools.SetActive(sunshangxiang, false);
        NGUITools.SetActive(guanyu, false);
        NGUITools.SetActive(zhangjiao, false);
        ZhaoyunStateUpdate();
        UpdateSelectRole();
    }

    /// <summary>
    /// Same sequence for Guanyu.
    /// </summary>
    private void ShowGuanyu()
    {
        NGUITools.SetActive(guanyu, true);
        NGUITools.SetActive(caocao, false);
        NGUITools.SetActive(sunshangxiang, false);
        NGUITools.SetActive(zhaoyun, false);
        NGUITools.SetActive(zhangjiao, false);
        GuanyuStateUpdate();
        UpdateSelectRole();
    }
    //显示诸葛亮
    private void ShowZhaojiao()
    {
        // Same sequence for the zhangjiao page. This is also the method that Role5, OnEnable and
        // the Zhangjiao upgrade call by name through Invoke.
        NGUITools.SetActive(zhangjiao, true);
        NGUITools.SetActive(caocao, false);
        NGUITools.SetActive(sunshangxiang, false);
        NGUITools.SetActive(zhaoyun, false);
        NGUITools.SetActive(guanyu, false);
        ZhangjiaoStateUpdate();
        UpdateSelectRole();
    }

    #endregion

    /// <summary>
    /// Hides only percentTag and changes no stored data.
    /// </summary>
    private void HidePercent()
    {
        NGUITools.SetActive(percentTag, false);
    }

    /// <summary>
    /// Hides only the price number and leaves priceIco and priceTag as they are.
    /// </summary>
    private void HidePrice()
    {
        NGUITools.SetActive(price.gameObject, false);
    }

    //更新按钮
    private void UpdateSelectRole()
    {
        // The default of caocao matches OnEnable, so a save without the key ticks Caocao. Each
        // case enables one tick and disables the other four.
        switch (Global.data.DataReadString("currentRole", "caocao"))
        {
            //曹操按钮选中
            case "caocao":
                tickcaocao.enabled = true;
                ticksunshangxiang.enabled = false;
                tickguanyu.enabled = false;
                tickzhaoyun.enabled = false;
                tickZhangjiao.enabled = false;
                break;
            //孙尚香按钮选中
            case "sunshangxiang":
                ticksunshangxiang.enabled = true;
                tickcaocao.enabled = false;
                tickguanyu.enabled = false;
                tickzhaoyun.enabled = false;
                tickZhangjiao.enabled = false;
                break;
            //赵云按钮选中
            case "zhaoyun":
                tickzhaoyun.enabled = true;
                tickcaocao.enabled = false;
                tickguanyu.enabled = false;
                ticksunshangxiang.enabled = false;
                tickZhangjiao.enabled = false;
                break;
            //关羽按钮选中
            case "guanyu":
                tickguanyu.enabled = true;
                tickcaocao.enabled = false;
                tickzhaoyun.enabled = false;
                ticksunshangxiang.enabled = false;
                tickZhangjiao.enabled = false;
                break;
            //诸葛亮按钮选中
            case "zhangjiao":
                tickcaocao.enabled = false;
                tickzhaoyun.enabled = false;
                ticksunshangxiang.enabled = false;
                tickguanyu.enabled = false;
                tickZhangjiao.enabled = true;
                break;
            default:
                // Reached for any stored name outside the five cases. The ticks keep whatever
                // state they had.
                Debug.LogError(" name is no ");
                break;
        }
    }

    //关羽购买成功
    public void GuanYuBuyOver()
    {
        // Ownership is written before GuanyuStateUpdate runs, so the update takes the owned branch
        // and fills the upgrade layout. data_showGeneral gets 3 here; the other purchase methods
        // use 1, 2 and 4. Page visibility is not changed, so the widgets are filled from Guanyu's
        // keys whatever page is active.
        NGUITools.SetActive(UIManager.Instance.buyedOver, true);
        SelectRole(icoGunyu.name);
        Global.data.DataWrite("guanyu", true);
        Global.data_showGeneral = 3;
        NGUITools.SetActive(generalShow, true);
        GuanyuStateUpdate();
        // Leaves the button in the upgrade state, so the next press goes to
        // SkillMenu_upGradeCallback.
        guisv_SkillButton.spriteName = "button_upgrde";
    }
    //少年孔明购买成功
    public void ShaoNianKongMingBuyOver()
    {
        // Same sequence for the zhangjiao keys, with data_showGeneral set to 4.
        NGUITools.SetActive(UIManager.Instance.buyedOver, true);
        SelectRole(icoZhaojiao.name);
        Global.data.DataWrite("zhangjiao", true);
        Global.data_showGeneral = 4;
        NGUITools.SetActive(generalShow, true);
        ZhangjiaoStateUpdate();
        guisv_SkillButton.spriteName = "button_upgrde";
    }

    //孙尚香购买成功
    public void SunShangXiangBuyOver()
    {
        // Same sequence for Sunshangxiang, with data_showGeneral set to 1.
        NGUITools.SetActive(UIManager.Instance.buyedOver, true);
        SelectRole(icoSunshangxiao.name);
        Global.data.DataWrite("sunshangxiang", true);
        Global.data_showGeneral = 1;
        NGUITools.SetActive(generalShow, true);
        SunShangxiangStateUpdate();
        guisv_SkillButton.spriteName = "button_upgrde";
    }

    //赵云购买成功
    public void ZhaoYunBuyOver()
    {
        // Same sequence for Zhaoyun, with data_showGeneral set to 2.
        NGUITools.SetActive(UIManager.Instance.buyedOver, true);
        SelectRole(icoZhaoyun.name);
        Global.data.DataWrite("zhaoyun", true);
        Global.data_showGeneral = 2;
        NGUITools.SetActive(generalShow, true);
        ZhaoyunStateUpdate();
        guisv_SkillButton.spriteName = "button_upgrde";
    }

    /// <summary>
    /// Dispatches on the button's sprite name, which the StateUpdate and BuyOver methods keep in
    /// step with the general on screen. Any other sprite name makes a press do nothing.
    /// </summary>
    public void SkillButtonCallback()
    {
        if (guisv_SkillButton.spriteName == "button_levelover")
            return;

        // The purchase branch tests the four purchasable pages in a fixed order. Caocao has no
        // branch, and CaoCaoStateUpdate never sets button_OpenBright.
        if (guisv_SkillButton.spriteName == "button_OpenBright")
        {
            if (NGUITools.GetActive(sunshangxiang))
            {
                NewBehaviourScript.Instance.buySunShangXiang();
            }
            else if (NGUITools.GetActive(zhaoyun))
            {
                NewBehaviourScript.Instance.buyZhaoYun();
            }
            else if (NGUITools.GetActive(guanyu))
            {
                NewBehaviourScript.Instance.BuyGuanYu();
            }
            else if (NGUITools.GetActive(zhangjiao))
            {
                NewBehaviourScript.Instance.BuyShaoNianKongMing();
            }
        }
        else if (guisv_SkillButton.spriteName == "button_upgrde")
        {
            // Upgrade presses go through SkillMenu_upGradeCallback, which finds the active page
            // and checks the level cap before anything is charged.
            SkillMenu_upGradeCallback();
        }
    }

    /// <summary>
    /// _level is the level being bought. The currency is chosen from templevel, the level shown by
    /// the last StateUpdate, so on the visible page templevel + 1 equals _level. It returns true
    /// only after the balance is reduced and written back. On failure it opens a shortage menu,
    /// writes nothing and returns false.
    /// </summary>
    bool upGrade(int _level)
    {
        if ((templevel + 1) % 5 != 0)
        {
            temp_goldNum = Global.data.DataReadInt("gold", 0);
            // The gold check is strict. For _level 4 the cost is 400: a balance of 400 fails, and
            // a balance of 401 passes and leaves 1.
            if (temp_goldNum > 100 * _level)
            {
                temp_goldNum -= 100 * _level;

                Global.data.DataWrite("gold", temp_goldNum);
                // Raises Global.update_coin right after the write, alongside the reward sound.
                Global.update_coin = true;
                audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
                return true;
            }
            else
            {
                NGUITools.SetActive(UIManager.Instance.lackOfGoldForbuy, true);
            }
        }
        else
        {
            temp_drillNum = Global.data.DataReadInt("wing", 0);
            // The wing check allows spending down to zero. For _level 10 the cost is 4 * 10 / 5 =
            // 8, so a balance of exactly 8 succeeds and leaves 0.
            if (temp_drillNum >= 4 * _level / 5)
            {
                temp_drillNum -= 4 * _level / 5;

                Global.data.DataWrite("wing", temp_drillNum);
                Global.update_wing = true;
                audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);
                return true;
            }
            else
            {
                NGUITools.SetActive(UIManager.Instance.lackOfDrillMenu, true);
            }
        }
        return false;
    }

    //升级按钮点这里
    private void SkillMenu_upGradeCallback()
    {

        // The branches test the pages in a fixed order and handle only the first active one. The
        // cap is checked before upGrade, so nothing is charged at or above 20.
        if (NGUITools.GetActive(caocao)) //曹操
        {
            temp_skillLevel = Global.data.DataReadInt("caocaoSkillLevel", 0);
            if (temp_skillLevel < 20 && upGrade(temp_skillLevel + 1))
            {
                //生效
                NGUITools.SetActive(UIManager.Instance.upgradeOver, true);

                // The three task hooks read taskLevel with a default of 1 and run before the new
                // level is written. Level 1 without task02 calls Task001_2, level 5 without task03
                // calls Task005_3, and level 9 without task03 calls Task009_3.
                if (Global.data.DataReadInt("taskLevel", 1) == 1 && !Global.data.DataReadBool("task02", false))
                {
                    myGlobal.mission.Task001_2();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 5 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task005_3();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 9 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task009_3();
                }

                // Upgrading also makes this general the current role and redraws the ticks, before
                // the new level is written.
                SelectRole(icoCaocao.name);
                temp_skillLevel++;
                // The level goes both to the general's own key and to currentSkillLevel, so both
                // hold the same value after an upgrade.
                Global.data.DataWrite("caocaoSkillLevel", temp_skillLevel);
                Global.data.DataWrite("currentSkillLevel", temp_skillLevel);

                //升级后刷新显示大招时间持续加成
                tempAddTime = Global.data.DataReadInt("levelDowncaocaoBig", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("caocaobigtime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("caocaobigtime", tempTime);
                    Global.data.DataWrite("levelDowncaocaoBig", 0);
                }

                //升级后刷新显示小招持续时间加成
                tempAddTime = Global.data.DataReadInt("levelDowncaocaoSmall", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("caocaoSmallTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("caocaoSmallTime", tempTime);
                    Global.data.DataWrite("levelDowncaocaoSmall", 0);
                }

                //升级后刷新显示吸金持续时间
                tempAddTime = Global.data.DataReadInt("levelDowncaocaoSuction", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("caocaoSuctionTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("caocaoSuctionTime", tempTime);
                    Global.data.DataWrite("levelDowncaocaoSuction", 0);
                }

                //升级后刷新显示跳跃持续时间
                tempAddTime = Global.data.DataReadInt("levelDowncaocaoJump", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("caocaoJumpTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("caocaoJumpTime", tempTime);
                    Global.data.DataWrite("levelDowncaocaoJump", 0);
                }

                //升级后刷新显示飞行持续时间
                tempAddTime = Global.data.DataReadInt("levelDowncaocaoFly", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("caocaoFlyTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("caocaoFlyTime", tempTime);
                    Global.data.DataWrite("levelDowncaocaoFly", 0);
                }

                // The roll loop below exits only when it lands on a skill whose flag is unset.
                // Once all five are set, clearing them here guarantees the loop can finish, and it
                // starts a new round in which each skill gets one bonus.
                if (Global.data.DataReadBool("caocaobiged", false) && Global.data.DataReadBool("caocaosmalled", false) && Global.data.DataReadBool("caocaosuctioned", false) && Global.data.DataReadBool("caocaojumped", false) && Global.data.DataReadBool("caocaoflyed", false))
                {
                    Global.data.DataWrite("caocaobiged", false);
                    Global.data.DataWrite("caocaosmalled", false);
                    Global.data.DataWrite("caocaosuctioned", false);
                    Global.data.DataWrite("caocaojumped", false);
                    Global.data.DataWrite("caocaoflyed", false);
                }

                tempdownupdate = true;

                // Random.Range with int bounds 0 and 5 returns 0 to 4. The loop keeps drawing
                // until it hits a skill not yet rolled this round, sets that skill's pending bonus
                // to 1 and marks its flag, so five upgrades in a round give each skill one bonus.
                while (tempdownupdate)
                {
                    switch (Random.Range(0, 5))
                    {
                        case 0:
                            if (!Global.data.DataReadBool("caocaobiged", false))
                            {
                                Global.data.DataWrite("levelDowncaocaoBig", 1);
                                Global.data.DataWrite("caocaobiged", true);
                                tempdownupdate = false;
                            }
                            break;
                        case 1:
                            if (!Global.data.DataReadBool("caocaosmalled", false))
                            {
                                Global.data.DataWrite("levelDowncaocaoSmall", 1);
                                Global.data.DataWrite("caocaosmalled", true);
                                tempdownupdate = false;
                            }
                            break;
                        case 2:
                            if (!Global.data.DataReadBool("caocaosuctioned", false))
                            {
                                Global.data.DataWrite("levelDowncaocaoSuction", 1);
                                Global.data.DataWrite("caocaosuctioned", true);
                                tempdownupdate = false;
                            }
                            break;
                        case 3:
                            if (!Global.data.DataReadBool("caocaojumped", false))
                            {
                                Global.data.DataWrite("levelDowncaocaoJump", 1);
                                Global.data.DataWrite("caocaojumped", true);
                                tempdownupdate = false;
                            }
                            break;
                        case 4:
                            if (!Global.data.DataReadBool("caocaoflyed", false))
                            {
                                Global.data.DataWrite("levelDowncaocaoFly", 1);
                                Global.data.DataWrite("caocaoflyed", true);
                                tempdownupdate = false;
                            }
                            break;
                    }
                }

                // Same reset rule for the milestone flags, so the milestone loop below always has
                // an unset skill to land on.
                if (Global.data.DataReadBool("caocaodoublebiged", false) && Global.data.DataReadBool("caocaodoublesmall", false) && Global.data.DataReadBool("caocaodoublesuction", false) && Global.data.DataReadBool("caocaodoublejump", false) && Global.data.DataReadBool("caocaodoublefly", false))
                {
                    Global.data.DataWrite("caocaodoublebiged", false);
                    Global.data.DataWrite("caocaodoublesmall", false);
                    Global.data.DataWrite("caocaodoublesuction", false);
                    Global.data.DataWrite("caocaodoublejump", false);
                    Global.data.DataWrite("caocaodoublefly", false);
                }

                // temp_skillLevel has already been incremented, so this tests whether the next
                // level is a wing-priced one. Going from 3 to 4 gives (4 + 1) % 5 == 0, so an
                // extra roll adds 1 to some skill's pending bonus. That can be the skill just
                // rolled, which then shows 2.
                if ((temp_skillLevel + 1) % 5 == 0)
                {//凑五加成技能

                    tempdownupdate = true;

                    while (tempdownupdate)
                    {
                        switch (Random.Range(0, 5))
                        {
                            case 0:
                                if (!Global.data.DataReadBool("caocaodoublebiged", false))
                                {
                                    // The milestone roll adds to the pending value rather than
                                    // overwriting it, so it stacks on top of the regular roll made
                                    // just above.
                                    tempAddTime = Global.data.DataReadInt("levelDowncaocaoBig", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDowncaocaoBig", tempAddTime);
                                    tempdownupdate = false;
                                    Global.data.DataWrite("caocaodoublebiged", true);
                                }
                                break;
                            case 1:
                                if (!Global.data.DataReadBool("caocaodoublesmall", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDowncaocaoSmall", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDowncaocaoSmall", tempAddTime);
                                    tempdownupdate = false;
                                    Global.data.DataWrite("caocaodoublesmall", true);
                                }
                                break;
                            case 2:
                                if (!Global.data.DataReadBool("caocaodoublesuction", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDowncaocaoSuction", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDowncaocaoSuction", tempAddTime);
                                    tempdownupdate = false;
                                    Global.data.DataWrite("caocaodoublesuction", true);
                                }
                                break;
                            case 3:
                                if (!Global.data.DataReadBool("caocaodoublejump", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDowncaocaoJump", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDowncaocaoJump", tempAddTime);
                                    tempdownupdate = false;
                                    Global.data.DataWrite("caocaodoublejump", true);
                                }
                                break;
                            case 4:
                                if (!Global.data.DataReadBool("caocaodoublefly", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDowncaocaoFly", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDowncaocaoFly", tempAddTime);
                                    tempdownupdate = false;
                                    Global.data.DataWrite("caocaodoublefly", true);
                                }
                                break;
                        }
                    }
                }

                //曹操 刷新
                Invoke("ShowCaocao", 0.01f);
            }

        }

        else if (NGUITools.GetActive(sunshangxiang))    //孙尚香
        {
            // Same flow as Caocao with a cap of 30. Here the rolled flags are set when a pending
            // bonus is added into a time, not when it is rolled. A rolled skill is therefore
            // marked on the following upgrade, which still gives each skill one bonus per round.
            temp_skillLevel = Global.data.DataReadInt("sunshangxiangSkillLevel", 0);

            // The cap check comes first, so upGrade is not called and nothing is charged at level
            // 30.
            if (temp_skillLevel < 30 && upGrade(temp_skillLevel + 1))
            {
                NGUITools.SetActive(UIManager.Instance.upgradeOver, true);

                if (Global.data.DataReadInt("taskLevel", 1) == 1 && !Global.data.DataReadBool("task02", false))
                {
                    myGlobal.mission.Task001_2();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 5 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task005_3();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 9 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task009_3();
                }

                SelectRole(icoSunshangxiao.name);
                temp_skillLevel++;
                Global.data.DataWrite("sunshangxiangSkillLevel", temp_skillLevel);
                Global.data.DataWrite("currentSkillLevel", temp_skillLevel);

                // Adds the pending bonus into the stored time, clears it and marks the skill as
                // rolled this round. A skill whose pending value is 0 keeps its flag as it was.
                tempAddTime = Global.data.DataReadInt("levelDownsunBig", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("sunshangxiangBigTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("sunshangxiangBigTime", tempTime);
                    Global.data.DataWrite("levelDownsunBig", 0);
                    Global.data.DataWrite("sunshangxiangbiged", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownsunSmall", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("sunshangxiangSmallTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("sunshangxiangSmallTime", tempTime);
                    Global.data.DataWrite("levelDownsunSmall", 0);
                    Global.data.DataWrite("sunshangxiangsmalled", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownsunSuction", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("sunshangxiangSuctionTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("sunshangxiangSuctionTime", tempTime);
                    Global.data.DataWrite("levelDownsunSuction", 0);
                    Global.data.DataWrite("sunshangxiangsuctioned", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownsunJump", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("sunshangxiangJumpTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("sunshangxiangJumpTime", tempTime);
                    Global.data.DataWrite("levelDownsunJump", 0);
                    Global.data.DataWrite("sunshangxiangjumped", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownsunFly", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("sunshangxiangFlyTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("sunshangxiangFlyTime", tempTime);
                    Global.data.DataWrite("levelDownsunFly", 0);
                    Global.data.DataWrite("sunshangxiangflyed", true);
                }

                // Clearing all five flags once they are set ensures the roll loop below can find a
                // skill to pick.
                if (Global.data.DataReadBool("sunshangxiangbiged", false) && Global.data.DataReadBool("sunshangxiangsmalled", false) && Global.data.DataReadBool("sunshangxiangsuctioned", false) && Global.data.DataReadBool("sunshangxiangjumped", false) && Global.data.DataReadBool("sunshangxiangflyed", false))
                {
                    Global.data.DataWrite("sunshangxiangbiged", false);
                    Global.data.DataWrite("sunshangxiangsmalled", false);
                    Global.data.DataWrite("sunshangxiangsuctioned", false);
                    Global.data.DataWrite("sunshangxiangjumped", false);
                    Global.data.DataWrite("sunshangxiangflyed", false);
                }

                // Picks a skill whose flag is unset and writes its pending value without setting
                // the flag. The flag is set later, when that pending value is applied.
                tempdownupdate = true;

                while (tempdownupdate)
                {
                    switch (Random.Range(0, 5))
                    {
                        case 0:
                            if (!Global.data.DataReadBool("sunshangxiangbiged", false))
                            {
                                Global.data.DataWrite("levelDownsunBig", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 1:
                            if (!Global.data.DataReadBool("sunshangxiangsmalled", false))
                            {
                                Global.data.DataWrite("levelDownsunSmall", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 2:
                            if (!Global.data.DataReadBool("sunshangxiangsuctioned", false))
                            {
                                Global.data.DataWrite("levelDownsunSuction", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 3:
                            if (!Global.data.DataReadBool("sunshangxiangjumped", false))
                            {
                                Global.data.DataWrite("levelDownsunJump", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 4:
                            if (!Global.data.DataReadBool("sunshangxiangflyed", false))
                            {
                                // The fly bonus for Sunshangxiang is 2 where the other skills get
                                // 1, so her fly time grows faster per round.
                                Global.data.DataWrite("levelDownsunFly", 2);
                                tempdownupdate = false;
                            }
                            break;
                    }
                }

                // Resets the milestone flags once all five are used, so the milestone loop can
                // always end.
                if (Global.data.DataReadBool("sunshangxiangdoublebiged", false) && Global.data.DataReadBool("sunshangxiangdoublesmall", false) && Global.data.DataReadBool("sunshangxiangdoublesuction", false) && Global.data.DataReadBool("sunshangxiangdoublejump", false) && Global.data.DataReadBool("sunshangxiangdoublefly", false))
                {
                    Global.data.DataWrite("sunshangxiangdoublebiged", false);
                    Global.data.DataWrite("sunshangxiangdoublesmall", false);
                    Global.data.DataWrite("sunshangxiangdoublesuction", false);
                    Global.data.DataWrite("sunshangxiangdoublejump", false);
                    Global.data.DataWrite("sunshangxiangdoublefly", false);
                }

                // Milestone roll when the next level is a multiple of five. The chosen skill's
                // pending value is raised on top of any regular roll.
                if ((temp_skillLevel + 1) % 5 == 0)
                {//凑五加成技能

                    tempdownupdate = true;

                    while (tempdownupdate)
                    {
                        switch (Random.Range(0, 5))
                        {
                            case 0:
                                if (!Global.data.DataReadBool("sunshangxiangdoublebiged", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownsunBig", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownsunBig", tempAddTime);
                                    Global.data.DataWrite("sunshangxiangdoublebiged", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 1:
                                if (!Global.data.DataReadBool("sunshangxiangdoublesmall", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownsunSmall", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownsunSmall", tempAddTime);
                                    Global.data.DataWrite("sunshangxiangdoublesmall", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 2:
                                if (!Global.data.DataReadBool("sunshangxiangdoublesuction", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownsunSuction", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownsunSuction", tempAddTime);
                                    Global.data.DataWrite("sunshangxiangdoublesuction", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 3:
                                if (!Global.data.DataReadBool("sunshangxiangdoublejump", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownsunJump", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownsunJump", tempAddTime);
                                    Global.data.DataWrite("sunshangxiangdoublejump", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 4:
                                if (!Global.data.DataReadBool("sunshangxiangdoublefly", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownsunFly", 0);
                                    // Fly again gets 2 instead of 1, so a regular and a milestone
                                    // roll on fly together leave a pending value of 4.
                                    tempAddTime += 2;
                                    Global.data.DataWrite("levelDownsunFly", tempAddTime);
                                    Global.data.DataWrite("sunshangxiangdoublefly", true);
                                    tempdownupdate = false;
                                }
                                break;
                        }
                    }
                }

                //孙尚香 刷新！！
                Invoke("ShowSunshangxiang", 0.01f);
            }


        }
        else if (NGUITools.GetActive(zhaoyun))      //赵云状态页面激活
        {
            // Same flow as Sunshangxiang with a cap of 50, and every roll worth 1.
            temp_skillLevel = Global.data.DataReadInt("zhaoyunSkillLevel", 0);
            if (temp_skillLevel < 50 && upGrade(temp_skillLevel + 1))
            {
                NGUITools.SetActive(UIManager.Instance.upgradeOver, true);

                if (Global.data.DataReadInt("taskLevel", 1) == 1 && !Global.data.DataReadBool("task02", false))
                {
                    myGlobal.mission.Task001_2();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 5 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task005_3();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 9 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task009_3();
                }

                SelectRole(icoZhaoyun.name);
                temp_skillLevel++;
                Global.data.DataWrite("zhaoyunSkillLevel", temp_skillLevel);
                Global.data.DataWrite("currentSkillLevel", temp_skillLevel);

                // Adds pending Zhaoyun bonuses into the stored times, clears them and marks each
                // applied skill as rolled.
                tempAddTime = Global.data.DataReadInt("levelDownzhaoyunBig", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhaoyunBigTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhaoyunBigTime", tempTime);
                    Global.data.DataWrite("levelDownzhaoyunBig", 0);
                    Global.data.DataWrite("zhaoyunbiged", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownzhaoyunSmall", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhaoyunSmallTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhaoyunSmallTime", tempTime);
                    Global.data.DataWrite("levelDownzhaoyunSmall", 0);
                    Global.data.DataWrite("zhaoyunsmalled", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownzhaoyunSuction", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhaoyunSuctionTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhaoyunSuctionTime", tempTime);
                    Global.data.DataWrite("levelDownzhaoyunSuction", 0);
                    Global.data.DataWrite("zhaoyunsuctioned", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownzhaoyunJump", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhaoyunJumpTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhaoyunJumpTime", tempTime);
                    Global.data.DataWrite("levelDownzhaoyunJump", 0);
                    Global.data.DataWrite("zhaoyunjumped", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownzhaoyunFly", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhaoyunFlyTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhaoyunFlyTime", tempTime);
                    Global.data.DataWrite("levelDownzhaoyunFly", 0);
                    Global.data.DataWrite("zhaoyunflyed", true);
                }

                // Resets the five rolled flags once all are set, so the roll loop below can always
                // finish.
                if (Global.data.DataReadBool("zhaoyunbiged", false) && Global.data.DataReadBool("zhaoyunsmalled", false) && Global.data.DataReadBool("zhaoyunsuctioned", false) && Global.data.DataReadBool("zhaoyunjumped", false) && Global.data.DataReadBool("zhaoyunflyed", false))
                {
                    Global.data.DataWrite("zhaoyunbiged", false);
                    Global.data.DataWrite("zhaoyunsmalled", false);
                    Global.data.DataWrite("zhaoyunsuctioned", false);
                    Global.data.DataWrite("zhaoyunjumped", false);
                    Global.data.DataWrite("zhaoyunflyed", false);
                }

                // Regular roll for Zhaoyun. One unflagged skill gets a pending value of 1, and the
                // flag is set when that value is applied on the next upgrade.
                tempdownupdate = true;

                while (tempdownupdate)
                {
                    switch (Random.Range(0, 5))
                    {
                        case 0:
                            if (!Global.data.DataReadBool("zhaoyunbiged", false))
                            {
                                Global.data.DataWrite("levelDownzhaoyunBig", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 1:
                            if (!Global.data.DataReadBool("zhaoyunsmalled", false))
                            {
                                Global.data.DataWrite("levelDownzhaoyunSmall", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 2:
                            if (!Global.data.DataReadBool("zhaoyunsuctioned", false))
                            {
                                Global.data.DataWrite("levelDownzhaoyunSuction", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 3:
                            if (!Global.data.DataReadBool("zhaoyunjumped", false))
                            {
                                Global.data.DataWrite("levelDownzhaoyunJump", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 4:
                            if (!Global.data.DataReadBool("zhaoyunflyed", false))
                            {
                                Global.data.DataWrite("levelDownzhaoyunFly", 1);
                                tempdownupdate = false;
                            }
                            break;
                    }
                }

                // Resets the milestone flags once all five have been used.
                if (Global.data.DataReadBool("zhaoyundoublebiged", false) && Global.data.DataReadBool("zhaoyundoublesmall", false) && Global.data.DataReadBool("zhaoyundoublesuction", false) && Global.data.DataReadBool("zhaoyundoublejump", false) && Global.data.DataReadBool("zhaoyundoublefly", false))
                {
                    Global.data.DataWrite("zhaoyundoublebiged", false);
                    Global.data.DataWrite("zhaoyundoublesmall", false);
                    Global.data.DataWrite("zhaoyundoublesuction", false);
                    Global.data.DataWrite("zhaoyundoublejump", false);
                    Global.data.DataWrite("zhaoyundoublefly", false);
                }

                // Milestone roll for Zhaoyun, raising one unflagged skill's pending value by 1.
                if ((temp_skillLevel + 1) % 5 == 0)
                {//凑五加成技能

                    tempdownupdate = true;

                    while (tempdownupdate)
                    {
                        switch (Random.Range(0, 5))
                        {
                            case 0:
                                if (!Global.data.DataReadBool("zhaoyundoublebiged", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhaoyunBig", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhaoyunBig", tempAddTime);
                                    Global.data.DataWrite("zhaoyundoublebiged", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 1:
                                if (!Global.data.DataReadBool("zhaoyundoublesmall", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhaoyunSmall", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhaoyunSmall", tempAddTime);
                                    Global.data.DataWrite("zhaoyundoublesmall", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 2:
                                if (!Global.data.DataReadBool("zhaoyundoublesuction", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhaoyunSuction", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhaoyunSuction", tempAddTime);
                                    Global.data.DataWrite("zhaoyundoublesuction", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 3:
                                if (!Global.data.DataReadBool("zhaoyundoublejump", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhaoyunJump", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhaoyunJump", tempAddTime);
                                    Global.data.DataWrite("zhaoyundoublejump", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 4:
                                if (!Global.data.DataReadBool("zhaoyundoublefly", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhaoyunFly", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhaoyunFly", tempAddTime);
                                    Global.data.DataWrite("zhaoyundoublefly", true);
                                    tempdownupdate = false;
                                }
                                break;
                        }
                    }
                }

                //赵云 刷新！！
                Invoke("ShowZhaoyun", 0.01f);
            }
        }
        else if (NGUITools.GetActive(guanyu))      //关羽
        {
            // Same flow with a check of below 60. The button is already set to button_levelover at
            // 40 by GuanyuStateUpdate, so this branch is reached only while the level is below 40.
            temp_skillLevel = Global.data.DataReadInt("guanyuSkillLevel", 0);
            if (temp_skillLevel < 60 && upGrade(temp_skillLevel + 1))
            {
                NGUITools.SetActive(UIManager.Instance.upgradeOver, true);

                if (Global.data.DataReadInt("taskLevel", 1) == 1 && !Global.data.DataReadBool("task02", false))
                {
                    myGlobal.mission.Task001_2();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 5 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task005_3();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 9 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task009_3();
                }

                SelectRole(icoGunyu.name);
                temp_skillLevel++;
                Global.data.DataWrite("guanyuSkillLevel", temp_skillLevel);
                Global.data.DataWrite("currentSkillLevel", temp_skillLevel);

                tempAddTime = Global.data.DataReadInt("levelDownguanyuBig", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("guanyuBigTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("guanyuBigTime", tempTime);
                    Global.data.DataWrite("levelDownguanyuBig", 0);
                    Global.data.DataWrite("guanyubiged", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownguanyuSmall", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("guanyuSmallTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("guanyuSmallTime", tempTime);
                    Global.data.DataWrite("levelDownguanyuSmall", 0);
                    Global.data.DataWrite("guanyusmalled", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownguanyuSuction", 0);
                if (tempAddTime > 0)
                {
                    // Uses the guyuSuctionTime spelling that GuanyuStateUpdate reads. The jump and
                    // fly keys below follow the same pairing.
                    tempTime = Global.data.DataReadInt("guyuSuctionTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("guyuSuctionTime", tempTime);
                    Global.data.DataWrite("levelDownguanyuSuction", 0);
                    Global.data.DataWrite("guanyusuctioned", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownguanyuJump", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("gunyuJumpTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("gunyuJumpTime", tempTime);
                    Global.data.DataWrite("levelDownguanyuJump", 0);
                    Global.data.DataWrite("guanyujumped", true);
                }


                tempAddTime = Global.data.DataReadInt("levelDownguanyuFly", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("guyuFlyTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("guyuFlyTime", tempTime);
                    Global.data.DataWrite("levelDownguanyuFly", 0);
                    Global.data.DataWrite("guanyuflyed", true);
                }

                // Resets Guanyu's rolled flags once all five are set, so the roll loop below has a
                // way out.
                if (Global.data.DataReadBool("guanyubiged", false) && Global.data.DataReadBool("guanyusmalled", false) && Global.data.DataReadBool("guanyusuctioned", false) && Global.data.DataReadBool("guanyujumped", false) && Global.data.DataReadBool("guanyuflyed", false))
                {
                    Global.data.DataWrite("guanyubiged", false);
                    Global.data.DataWrite("guanyusmalled", false);
                    Global.data.DataWrite("guanyusuctioned", false);
                    Global.data.DataWrite("guanyujumped", false);
                    Global.data.DataWrite("guanyuflyed", false);
                }

                tempdownupdate = true;

                while (tempdownupdate)
                {
                    switch (Random.Range(0, 5))
                    {
                        case 0:
                            if (!Global.data.DataReadBool("guanyubiged", false))
                            {
                                // The big-skill bonus for Guanyu is 2 where the others get 1.
                                Global.data.DataWrite("levelDownguanyuBig", 2);
                                tempdownupdate = false;
                            }
                            break;
                        case 1:
                            if (!Global.data.DataReadBool("guanyusmalled", false))
                            {
                                Global.data.DataWrite("levelDownguanyuSmall", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 2:
                            if (!Global.data.DataReadBool("guanyusuctioned", false))
                            {
                                Global.data.DataWrite("levelDownguanyuSuction", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 3:
                            if (!Global.data.DataReadBool("guanyujumped", false))
                            {
                                Global.data.DataWrite("levelDownguanyuJump", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 4:
                            if (!Global.data.DataReadBool("guanyuflyed", false))
                            {
                                Global.data.DataWrite("levelDownguanyuFly", 1);
                                tempdownupdate = false;
                            }
                            break;
                    }
                }

                // Resets Guanyu's milestone flags once all five have been used.
                if (Global.data.DataReadBool("guanyudoublebiged", false) && Global.data.DataReadBool("guanyudoublesmall", false) && Global.data.DataReadBool("guanyudoublesuction", false) && Global.data.DataReadBool("guanyudoublejump", false) && Global.data.DataReadBool("guanyudoublefly", false))
                {
                    Global.data.DataWrite("guanyudoublebiged", false);
                    Global.data.DataWrite("guanyudoublesmall", false);
                    Global.data.DataWrite("guanyudoublesuction", false);
                    Global.data.DataWrite("guanyudoublejump", false);
                    Global.data.DataWrite("guanyudoublefly", false);
                }

                if ((temp_skillLevel + 1) % 5 == 0)
                {//凑五加成技能

                    tempdownupdate = true;

                    while (tempdownupdate)
                    {
                        switch (Random.Range(0, 5))
                        {
                            case 0:
                                if (!Global.data.DataReadBool("guanyudoublebiged", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownguanyuBig", 0);
                                    // The milestone bonus on the big skill is also 2, so a regular
                                    // and a milestone roll on it leave a pending value of 4.
                                    tempAddTime += 2;
                                    Global.data.DataWrite("levelDownguanyuBig", tempAddTime);
                                    Global.data.DataWrite("guanyudoublebiged", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 1:
                                if (!Global.data.DataReadBool("guanyudoublesmall", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownguanyuSmall", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownguanyuSmall", tempAddTime);
                                    Global.data.DataWrite("guanyudoublesmall", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 2:
                                if (!Global.data.DataReadBool("guanyudoublesuction", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownguanyuSuction", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownguanyuSuction", tempAddTime);
                                    Global.data.DataWrite("guanyudoublesuction", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 3:
                                if (!Global.data.DataReadBool("guanyudoublejump", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownguanyuJump", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownguanyuJump", tempAddTime);
                                    Global.data.DataWrite("guanyudoublejump", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 4:
                                if (!Global.data.DataReadBool("guanyudoublefly", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownguanyuFly", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownguanyuFly", tempAddTime);
                                    Global.data.DataWrite("guanyudoublefly", true);
                                    tempdownupdate = false;
                                }
                                break;
                        }
                    }
                }

                //关羽 刷新！！
                Invoke("ShowGuanyu", 0.01f);
            }
        }

        else if (NGUITools.GetActive(zhangjiao))      //诸葛亮状态页面激活
        {
            // Same flow with a check of below 80. ZhangjiaoStateUpdate sets button_levelover at
            // 60, which stops presses before this branch.
            temp_skillLevel = Global.data.DataReadInt("zhangjiaoSkillLevel", 0);
            if (temp_skillLevel < 80 && upGrade(temp_skillLevel + 1))
            {
                NGUITools.SetActive(UIManager.Instance.upgradeOver, true);

                if (Global.data.DataReadInt("taskLevel", 1) == 1 && !Global.data.DataReadBool("task02", false))
                {
                    myGlobal.mission.Task001_2();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 5 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task005_3();
                }
                if (Global.data.DataReadInt("taskLevel", 1) == 9 && !Global.data.DataReadBool("task03", false))
                {
                    myGlobal.mission.Task009_3();
                }

                SelectRole(icoZhaojiao.name);
                temp_skillLevel++;
                Global.data.DataWrite("zhangjiaoSkillLevel", temp_skillLevel);
                Global.data.DataWrite("currentSkillLevel", temp_skillLevel);

                // Adds each pending Zhangjiao bonus into its stored time, clears it and marks the
                // skill as rolled.
                tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoBig", 0);

                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhangjiaoBigTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhangjiaoBigTime", tempTime);
                    Global.data.DataWrite("levelDownzhangjiaoBig", 0);
                    Global.data.DataWrite("zhangjiaobiged", true);
                }

                tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoSmall", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhangjiaoSmallTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhangjiaoSmallTime", tempTime);
                    Global.data.DataWrite("levelDownzhangjiaoSmall", 0);
                    Global.data.DataWrite("zhangjiaosmalled", true);
                }

                tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoSuction", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhangjiaoSuctionTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhangjiaoSuctionTime", tempTime);
                    Global.data.DataWrite("levelDownzhangjiaoSuction", 0);
                    Global.data.DataWrite("zhangjiaosuctioned", true);
                }

                tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoJump", 0);
                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhangjiaoJumpTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhangjiaoJumpTime", tempTime);
                    Global.data.DataWrite("levelDownzhangjiaoJump", 0);
                    Global.data.DataWrite("zhangjiaojumped", true);
                }

                tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoFly", 0);

                if (tempAddTime > 0)
                {
                    tempTime = Global.data.DataReadInt("zhangjiaoFlyTime", 0);
                    tempTime += tempAddTime;
                    Global.data.DataWrite("zhangjiaoFlyTime", tempTime);
                    Global.data.DataWrite("levelDownzhangjiaoFly", 0);
                    Global.data.DataWrite("zhangjiaoflyed", true);
                }

                // Resets the five rolled flags once all are set, so the roll loop below can always
                // finish.
                if (Global.data.DataReadBool("zhangjiaobiged", false) && Global.data.DataReadBool("zhangjiaosmalled", false) && Global.data.DataReadBool("zhangjiaosuctioned", false) && Global.data.DataReadBool("zhangjiaojumped", false) && Global.data.DataReadBool("zhangjiaoflyed", false))
                {
                    Global.data.DataWrite("zhangjiaobiged", false);
                    Global.data.DataWrite("zhangjiaosmalled", false);
                    Global.data.DataWrite("zhangjiaosuctioned", false);
                    Global.data.DataWrite("zhangjiaojumped", false);
                    Global.data.DataWrite("zhangjiaoflyed", false);
                }

                tempdownupdate = true;

                while (tempdownupdate)
                {
                    switch (Random.Range(0, 5))
                    {
                        case 0:
                            if (!Global.data.DataReadBool("zhangjiaobiged", false))
                            {
                                Global.data.DataWrite("levelDownzhangjiaoBig", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 1:
                            if (!Global.data.DataReadBool("zhangjiaosmalled", false))
                            {
                                // The small-skill bonus for Zhangjiao is 2 where the others get 1.
                                Global.data.DataWrite("levelDownzhangjiaoSmall", 2);
                                tempdownupdate = false;
                            }
                            break;
                        case 2:
                            if (!Global.data.DataReadBool("zhangjiaosuctioned", false))
                            {
                                Global.data.DataWrite("levelDownzhangjiaoSuction", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 3:
                            if (!Global.data.DataReadBool("zhangjiaojumped", false))
                            {
                                Global.data.DataWrite("levelDownzhangjiaoJump", 1);
                                tempdownupdate = false;
                            }
                            break;
                        case 4:
                            if (!Global.data.DataReadBool("zhangjiaoflyed", false))
                            {
                                Global.data.DataWrite("levelDownzhangjiaoFly", 1);
                                tempdownupdate = false;
                            }
                            break;
                    }
                }

                // Resets the milestone flags once all five have been used.
                if (Global.data.DataReadBool("zhangjiaodoublebiged", false) && Global.data.DataReadBool("zhangjiaodoublesmall", false) && Global.data.DataReadBool("zhangjiaodoublesuction", false) && Global.data.DataReadBool("zhangjiaodoublejump", false) && Global.data.DataReadBool("zhangjiaodoublefly", false))
                {
                    Global.data.DataWrite("zhangjiaodoublebiged", false);
                    Global.data.DataWrite("zhangjiaodoublesmall", false);
                    Global.data.DataWrite("zhangjiaodoublesuction", false);
                    Global.data.DataWrite("zhangjiaodoublejump", false);
                    Global.data.DataWrite("zhangjiaodoublefly", false);
                }

                if ((temp_skillLevel + 1) % 5 == 0)
                {//凑五加成技能

                    tempdownupdate = true;

                    while (tempdownupdate)
                    {
                        switch (Random.Range(0, 5))
                        {
                            case 0:
                                if (!Global.data.DataReadBool("zhangjiaodoublebiged", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoBig", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhangjiaoBig", tempAddTime);
                                    Global.data.DataWrite("zhangjiaodoublebiged", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 1:
                                if (!Global.data.DataReadBool("zhangjiaodoublesmall", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoSmall", 0);
                                    // The milestone bonus on the small skill is also 2, so two
                                    // rolls on it in one upgrade leave a pending value of 4.
                                    tempAddTime += 2;
                                    Global.data.DataWrite("levelDownzhangjiaoSmall", tempAddTime);
                                    Global.data.DataWrite("zhangjiaodoublesmall", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 2:
                                if (!Global.data.DataReadBool("zhangjiaodoublesuction", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoSuction", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhangjiaoSuction", tempAddTime);
                                    Global.data.DataWrite("zhangjiaodoublesuction", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 3:
                                if (!Global.data.DataReadBool("zhangjiaodoublejump", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoJump", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhangjiaoJump", tempAddTime);
                                    Global.data.DataWrite("zhangjiaodoublejump", true);
                                    tempdownupdate = false;
                                }
                                break;
                            case 4:
                                if (!Global.data.DataReadBool("zhangjiaodoublefly", false))
                                {
                                    tempAddTime = Global.data.DataReadInt("levelDownzhangjiaoFly", 0);
                                    tempAddTime++;
                                    Global.data.DataWrite("levelDownzhangjiaoFly", tempAddTime);
                                    Global.data.DataWrite("zhangjiaodoublefly", true);
                                    tempdownupdate = false;
                                }
                                break;
                        }
                    }
                }

                //诸葛亮 刷新！！
                Invoke("ShowZhaojiao", 0.01f);
            }
        }
    }

    #region 单例模式

    /// <summary>
    /// Written only in Awake.
    /// </summary>
    private static UIRoleDisplay instance = null;

    /// <summary>
    /// Returns null until some instance has run Awake, and afterward returns the most recently
    /// awakened one.
    /// </summary>
    public static UIRoleDisplay Instance
    {
        get { return instance; }
    }

    #endregion

}
