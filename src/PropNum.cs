/*
 * Keeps a UILabel showing the stored count for one prop, picked by propName. The label rereads
 * Global.data whenever that prop's shared update flag is set.
 */
using UnityEngine;

public class PropNum : MonoBehaviour {

    public enum_prop propName;

    public enum enum_prop
    {

        longFly  = 0,
        shortFly = 1,
        score3   = 2,
        score5   = 3
    }

    void OnEnable()
    {

        // Enabling any one label raises all four shared flags, so every prop label rereads its
        // count.
        Global.update_longFly = true;
        Global.update_shortFly = true;
        Global.update_score3 = true;
        Global.update_score5 = true;

    }

    void Update()
    {

        if (propName == enum_prop.shortFly)
        {

            // The flags are not cleared here, so the label is rewritten each frame while its flag
            // stays true; a missing key shows 0.
            if (Global.update_shortFly)
            {

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("shortFly", 0).ToString();
            }

        }
        else if (propName == enum_prop.longFly)
        {

            if (Global.update_longFly)
            {

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("longFly", 0).ToString();
            }

        }
        else if (propName == enum_prop.score3)
        {

            if (Global.update_score3)
            {

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("score3", 0).ToString();

            }

        }
        else if (propName == enum_prop.score5)
        {
            if (Global.update_score5)
            {

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("score5", 0).ToString();

            }

        }

    }

}
