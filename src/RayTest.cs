/*
 * Casts a 3-unit ray along the transform's local down direction every third frame while enabled,
 * storing whether it hit and the hit collider's tag for callers to poll through the getters.
 */
using UnityEngine;

public class RayTest : MonoBehaviour {

    public Transform myTransform;
    RaycastHit hit;
    Vector3 dir;
    bool isEnable = false;
    int tempUpdate = 0;

    bool isHit = true;
    string lstrv_Tag = string.Empty;



    void Start () {
    }

    void Update () {

        // Frames one and two return early and frame three resets the counter and casts.
        tempUpdate++;
        if(tempUpdate >= 3)
        {
            tempUpdate = 0;
        }
        else
        {
            return;
        }

        // While disabled, the last stored hit result and tag stay unchanged.
        if (isEnable == false) return;

        dir = myTransform.TransformDirection(Vector3.down);

        if (Physics.Raycast (myTransform.position, dir, out hit, 3.0f)) 
        {
            
            Debug.DrawLine(myTransform.position, hit.point, Color.red);
            isHit = true;
            lstrv_Tag = hit.collider.tag;
        }
        else
        {
            isHit = false;
            lstrv_Tag = string.Empty;
        }
    }

    public bool GetHitBool()
    {
        return isHit;
    }

    public string GetHitTag()
    {
        return lstrv_Tag;
    }


    public void SetRayEnable(bool val)
    {
        if(isEnable != val)
        {
            isEnable = val;
        }
    }
}
