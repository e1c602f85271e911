/*
 * Places one prop under this object based on stored progress. When the stored "today" flag is
 * false, it spawns a font prefab picked by the stored "font" design and "fontNum" step; otherwise
 * it may spawn a box. OnEnable builds the prop only when Global.data and Global.wlan are set,
 * OnDisable destroys it, and Update rebuilds it when the shared Global.update_propShow counter
 * reaches 100.
 */
using UnityEngine;

public class PropShow : MonoBehaviour {
	
	public GameObject superBig;
	
	public GameObject superSmall;
	
	public GameObject superJump;
	
	public GameObject superFly;
	
	public GameObject superCoin;

    public GameObject drillPrefab;

    public GameObject boxPrefab;


    public GameObject font_pao;

    public GameObject font_ku;

    public GameObject font_san;

    public GameObject font_guo;

    public GameObject font_le;

    public GameObject font_tian;

    public GameObject font_ai;

	public GameObject defFont;

    GameObject prop;

    /// <summary>
    /// Stays -1 until a font prefab is spawned. It keeps its last value when a later rebuild spawns
    /// a box or nothing.
    /// </summary>
    public int fontTag = -1;


    /// <summary>
    /// Holds the last draw from 0 to 9 made in UpdatePropShow.
    /// </summary>
    int gailv;

	// Use this for initialization
	void Start () {
	
		// The placeholder is removed once; the real prop is built in UpdatePropShow.
		Destroy(defFont);
	
	}

    void OnDisable()
    {
         
        // prop is the only spawned object owned here. Clearing the reference keeps the next
        // UpdatePropShow from treating it as live.
        Destroy(prop);

        prop = null;

    }
	
	void OnEnable()	{

        // Both globals must be set before stored data is read here; when either is missing,
        // nothing is spawned on enable.
        if (Global.data && Global.wlan)
        {

            UpdatePropShow();
        }

	}

    void UpdatePropShow()
    {

        // Removes any previous prop first, so repeated calls from Update do not stack props under
        // this object.
        if (prop)
        {

            Destroy(prop);

            prop = null;

        }

        if (!Global.data.DataReadBool("today", false))
        {

            // Designs 0 to 4 are handled, and any other stored value leaves prop null. Each design
            // maps fontNum 1 to 4 (and 5 in designs 3 and 4) to a prefab and sets fontTag to that
            // same number. With both keys unset, design 0 and step 1 give font_pao with fontTag 1.
            switch (Global.data.DataReadInt("font", 0))
            {

                case 0:

                    //设计0

                    if (Global.data.DataReadInt("fontNum", 1) == 1)
                    {

                        GameObject ts45 = (GameObject)Instantiate(font_pao, transform.position, transform.rotation);

                        prop = ts45;

                        fontTag = 1;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 2)
                    {

                        GameObject ts46 = (GameObject)Instantiate(font_ku, transform.position, transform.rotation);

                        prop = ts46;

                        fontTag = 2;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 3)
                    {

                        GameObject ts47 = (GameObject)Instantiate(font_san, transform.position, transform.rotation);

                        prop = ts47;

                        fontTag = 3;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 4)
                    {

                        GameObject ts48 = (GameObject)Instantiate(font_guo, transform.position, transform.rotation);

                        prop = ts48;

                        fontTag = 4;

                    }

                    break;

                // Design 1 starts with font_san, uses font_le at step 4, and has no font_ku step.
                case 1:

                    //设计1

                    if (Global.data.DataReadInt("fontNum", 1) == 1)
                    {

                        GameObject ts49 = (GameObject)Instantiate(font_san, transform.position, transform.rotation);

                        prop = ts49;

                        fontTag = 1;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 2)
                    {

                        GameObject ts50 = (GameObject)Instantiate(font_guo, transform.position, transform.rotation);

                        prop = ts50;

                        fontTag = 2;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 3)
                    {

                        GameObject ts51 = (GameObject)Instantiate(font_pao, transform.position, transform.rotation);

                        prop = ts51;

                        fontTag = 3;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 4)
                    {

                        GameObject ts52 = (GameObject)Instantiate(font_le, transform.position, transform.rotation);

                        prop = ts52;

                        fontTag = 4;

                    }

                    break;


                // Steps 1 and 2 of design 2 both spawn font_tian, so they differ only in fontTag.
                case 2:

                    //设计2

                    if (Global.data.DataReadInt("fontNum", 1) == 1)
                    {

                        GameObject ts53 = (GameObject)Instantiate(font_tian, transform.position, transform.rotation);

                        prop = ts53;

                        fontTag = 1;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 2)
                    {

                        GameObject ts54 = (GameObject)Instantiate(font_tian, transform.position, transform.rotation);

                        prop = ts54;

                        fontTag = 2;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 3)
                    {

                        GameObject ts55 = (GameObject)Instantiate(font_ku, transform.position, transform.rotation);

                        prop = ts55;

                        fontTag = 3;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 4)
                    {

                        GameObject ts56 = (GameObject)Instantiate(font_pao, transform.position, transform.rotation);

                        prop = ts56;

                        fontTag = 4;

                    }

                    break;

                // Design 3 accepts a fifth step; a fontNum of 5 in designs 0 to 2 matches no
                // branch and spawns nothing.
                case 3:

                    //设计3

                    if (Global.data.DataReadInt("fontNum", 1) == 1)
                    {

                        GameObject ts57 = (GameObject)Instantiate(font_tian, transform.position, transform.rotation);

                        prop = ts57;

                        fontTag = 1;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 2)
                    {

                        GameObject ts58 = (GameObject)Instantiate(font_tian, transform.position, transform.rotation);

                        prop = ts58;

                        fontTag = 2;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 3)
                    {

                        GameObject ts59 = (GameObject)Instantiate(font_ai, transform.position, transform.rotation);

                        prop = ts59;

                        fontTag = 3;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 4)
                    {

                        GameObject ts60 = (GameObject)Instantiate(font_pao, transform.position, transform.rotation);

                        prop = ts60;

                        fontTag = 4;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 5)
                    {

                        GameObject ts61 = (GameObject)Instantiate(font_ku, transform.position, transform.rotation);

                        prop = ts61;

                        fontTag = 5;

                    }

                    break;

                // Design 4 shares steps 3 to 5 with design 3 but starts with font_san and
                // font_guo.
                case 4:

                    //设计4

                    if (Global.data.DataReadInt("fontNum", 1) == 1)
                    {

                        GameObject ts29 = (GameObject)Instantiate(font_san, transform.position, transform.rotation);

                        prop = ts29;

                        fontTag = 1;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 2)
                    {

                        GameObject ts30 = (GameObject)Instantiate(font_guo, transform.position, transform.rotation);

                        prop = ts30;

                        fontTag = 2;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 3)
                    {

                        GameObject ts31 = (GameObject)Instantiate(font_ai, transform.position, transform.rotation);

                        prop = ts31;

                        fontTag = 3;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 4)
                    {

                        GameObject ts32 = (GameObject)Instantiate(font_pao, transform.position, transform.rotation);

                        prop = ts32;

                        fontTag = 4;

                    }
                    else if (Global.data.DataReadInt("fontNum", 1) == 5)
                    {

                        GameObject ts33 = (GameObject)Instantiate(font_ku, transform.position, transform.rotation);

                        prop = ts33;

                        fontTag = 5;

                    }

                    break;

            }

            // Parenting happens once after the switch and only when a branch actually spawned
            // something.
            if (prop)
            {

                prop.transform.parent = transform;

            }

        }
        else
        {


            // The integer range gives 0 to 9, so gailv > 8 passes only on 9, a one in ten chance.
            gailv = Random.Range(0, 10);

            if (gailv > 8)
            {

                // A box is spawned only while Global.data_gameBoxNum is 0; otherwise prop stays
                // null.
                if (Global.data_gameBoxNum == 0)
                {

                    GameObject box = (GameObject)Instantiate(boxPrefab, transform.position, transform.rotation);

                    prop = box;

                }

                if (prop)
                {

                    prop.transform.parent = transform;

                }
            }
        }

	}

    void Update()
    {

        // The counter is static and shared by every PropShow. Each Update at or above 100 adds one
        // and rebuilds, and whichever call reaches 103 resets it to 0. Starting from 100, that
        // gives three rebuilds in total, split among however many instances are running.
        if(Global.update_propShow >= 100)   {

            Global.update_propShow++;

            UpdatePropShow();

            if (Global.update_propShow >= 103)
            {

                Global.update_propShow = 0;

            }

        }
            
    }
}
