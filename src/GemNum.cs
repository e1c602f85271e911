/*
 * Shows a stored item count in the UILabel on this object, picked by the gev_name value set on the
 * component. The count is read only when the object is enabled, so the label keeps its old value
 * until the object is enabled again.
 */
using UnityEngine;

public class GemNum : MonoBehaviour {
    
    public enum_GemName gev_name;

    public enum enum_GemName
    {
        qinglongdao = 0,
        yuxi = 1,
        chituma = 2,
        baibaonang = 3,
        bailongma = 4,
        qinggangjian = 5,
        qingyu = 6,
        longdanqiang = 7
    }

    void OnEnable()
    {
        // Each case reads an int key from Global.data, with 0 shown when nothing is stored.
        // Several keys differ from the member names: for example chituma reads "chitu" and
        // longdanqiang reads "longdan".
        switch (gev_name)
        {
            case enum_GemName.qinglongdao:

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("qinglongdao", 0).ToString();

                break;
            case enum_GemName.yuxi:

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("yuxi", 0).ToString();

                break;
            case enum_GemName.chituma:

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("chitu", 0).ToString();

                break;
            case enum_GemName.baibaonang:

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("baibaonang", 0).ToString();

                break;
            case enum_GemName.bailongma:

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("bailong", 0).ToString();

                break;

            case enum_GemName.qinggangjian:

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("qinggang", 0).ToString();

                break;
            case enum_GemName.qingyu:

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("qingyu", 0).ToString();
                break;

            case enum_GemName.longdanqiang:

                transform.GetComponent<UILabel>().text = Global.data.DataReadInt("longdan", 0).ToString();

                break;

        }
    }
}
