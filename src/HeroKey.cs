/*
 * Turns each frame's keyboard, touch and (in the Windows editor only) mouse input into hero moves
 * (left, right, jump, roll) and skill use. Update checks the Global game flags first, then runs
 * KeyEvents, TouchEvents and MouseEvents in that order. Swipes compare the pointer's current
 * position with where the press began, and moveEnble lets one press fire at most one move. Skill
 * use spends a stored skillBook count read and written through Global.data.
 */
using UnityEngine;

public class HeroKey : MonoBehaviour
{
    public HeroLogic hero;
    /// <summary>
    /// Swipe threshold in screen pixels. Start x=100 and current x=161 gives dx=61 &gt; 60, so the
    /// swipe counts as a right move.
    /// </summary>
    private float distance = 60;  //触控识别距离
    private float beginX;
    private float beginY;
    private bool moveEnble;
    private bool clickdouble;   //判断双击事件
    private RaycastHit hit;
    private Ray ray;
    private int temp;
    /// <summary>
    /// Latch for the keyboard. Any handled key sets it false, and releasing A, D, W, S or J sets it
    /// true again, so a held key acts once rather than every frame.
    /// </summary>
    private bool k = true;

    void Start()
    {

    }

    /// <summary>
    /// Runs only when a skill is armed and no timed skill is active. With skillBook 2 it stores 1,
    /// disarms, and calls SuperMan(30). With 0 it calls SuperMan(0) and leaves SkillIsActive set.
    /// </summary>
    void UseSkills()
    {
        if (Global.SkillIsActive && !Global.Skill_SuperBig && !Global.Skill_SuperSmall && !Global.Skill_SuctionGold && !Global.Skill_SuperJump && (!Global.Skill_Fly))
        {
            // A missing key reads as 0, which leads to the SuperMan(0) branch.
            temp = Global.data.DataReadInt("skillBook", 0);
            if (temp > 0)
            {
                temp--;
                Global.data.DataWrite("skillBook", temp);
                Global.SkillIsActive = false;
                hero.SuperMan(30);
            }
            else
            {
                hero.SuperMan(0);
            }
        }
    }
    //按键
    void KeyEvents()
    {
        if (hero)
        {
            if (Global.IsBossLevel && Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.DrawLine(ray.origin, hit.point);
                    // The component check is on the same line so that AttackBoss is never called
                    // on a stone-tagged object without a Stone.
                    if ((hit.collider.tag == "tag_stone") && hit.transform.GetComponent<Stone>())
                    {
                        hit.transform.GetComponent<Stone>().AttackBoss();
                    }
                }
            }
            // The release check runs before the latch guard, so a key released this frame re-arms
            // input in the same frame.
            if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.J))
            {
                k = true;
            }
            if (!k)
            {
                return;
            }
            // A and D are checked separately, so holding both calls KeyLeft and then KeyRight in
            // one frame.
            if (Input.GetKey(KeyCode.A))
            {
                hero.KeyLeft();
                k = false;
            }

            if (Input.GetKey(KeyCode.D))
            {
                hero.KeyRight();
                k = false;
            }
            if (!Global.Skill_Fly)
            {
                if (Input.GetKey(KeyCode.W))
                {
                    hero.KeyJump();
                    k = false;
                }
                if (Input.GetKey(KeyCode.S))
                {
                    hero.KeyRoll();
                    k = false;
                }
            }
            // On boss levels J does nothing, but it still sets the latch.
            if (Input.GetKey(KeyCode.J))
            {
                if (!Global.IsBossLevel)
                {
                    UseSkills();
                }
                k = false;
            }
        }
        else
        {
            Debug.LogError("HeroLogic is Null");
        }
    }


    //鼠标检测
    void MouseEvents()
    {
        if (hero)
        {
            if (Input.GetMouseButtonDown(0))
            {
                moveEnble = true;
                beginX = Input.mousePosition.x;
                beginY = Input.mousePosition.y;
            }

            if (Input.GetMouseButton(0))
            {
                if (moveEnble == true)
                {
                    // Horizontal is tested before vertical, so dx=70 with dy=90 counts as a right
                    // move.
                    if (Input.mousePosition.x - beginX > distance)
                    {  //向右移动
                        hero.KeyRight();
                        moveEnble = false;
                    }
                    else if (Input.mousePosition.x - beginX < -distance)
                    {  //向左移动
                        hero.KeyLeft();
                        moveEnble = false;
                    }
                    else if (Input.mousePosition.y - beginY > distance)
                    {  //向上
                        // While flying, a vertical swipe leaves moveEnble true, so the same press
                        // can still give a horizontal move later.
                        if (!Global.Skill_Fly)
                        {
                            hero.KeyJump();
                            moveEnble = false;
                        }

                    }
                    else if (Input.mousePosition.y - beginY < -distance)
                    {  //向下移动
                        if (!Global.Skill_Fly)
                        {
                            hero.KeyRoll();
                            moveEnble = false;
                        }
                    }
                }
            }
        }
    }
    void TouchEvents()
    {
        // Only the first touch is read, and extra fingers are ignored.
        if (hero && Input.touchCount > 0)
        {
            switch (Input.GetTouch(0).phase)
            {
                case TouchPhase.Began:
                    if (Global.IsBossLevel)
                    {
                        ray = Camera.main.ScreenPointToRay(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));
                        if (Physics.Raycast(ray, out hit))
                        {
                            Debug.DrawLine(ray.origin, hit.point);
                            if (hit.collider.tag == "tag_uiSolider")
                            {
                                hit.transform.GetComponent<LoadSoliderAI>().Over();
                            }
                        }
                    }
                    
                    moveEnble = true;
                    beginX = Input.GetTouch(0).position.x;
                    beginY = Input.GetTouch(0).position.y;
                    // The first tap arms clickdouble. A later Began with tapCount 2 uses the skill
                    // and disarms it. If tapCount is not 2, it stays armed.
                    if (clickdouble)
                    {
                        if (Input.GetTouch(0).tapCount == 2)
                        {
                            clickdouble = false;
                            UseSkills();
                        }
                    }
                    else
                    {
                        clickdouble = true;
                    }
                    break;
                case TouchPhase.Moved:

                    // Any finger movement cancels a pending double tap.
                    clickdouble = false;
                    if (moveEnble == true)
                    {
                        if (Input.GetTouch(0).position.x - beginX > distance)
                        {  //向右移动
                            hero.KeyRight();
                            moveEnble = false;
                        }
                        else if (Input.GetTouch(0).position.x - beginX < -distance)
                        {  //向左移动
                            hero.KeyLeft();
                            moveEnble = false;
                        }
                        else if (Input.GetTouch(0).position.y - beginY > distance)
                        {  //向上
                            if (!Global.Skill_Fly)
                            {
                                hero.KeyJump();
                                moveEnble = false;
                            }

                        }
                        else if (Input.GetTouch(0).position.y - beginY < -distance)
                        {
                            //向下移动
                            if (!Global.Skill_Fly)
                            {
                                hero.KeyRoll();
                                moveEnble = false;
                            }
                        }
                        else if (Input.GetTouch(0).tapCount == 2)
                        {
                            UseSkills();
                        }
                    }
                    break;
            }
        }
    }
    void Update()
    {
        // No input is read when controls are off, the game is not running, or the hero is dead.
        if (!Global.ControlIsAvtive || !Global.Game || Global.Die)
        {
            return;
        }
        KeyEvents();
        TouchEvents();
        // Mouse swipes are read only in the Windows editor.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            MouseEvents();
        }
    }
}
