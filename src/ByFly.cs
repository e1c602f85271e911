/*
 * Spawns a short-lived copy of a chosen prefab at a target's position and rotation, then pushes it
 * along one of five randomly picked world-space directions to make a knocked-away effect.
 * BeatenToFly picks the direction and speed, replaces the copy it tracked before, and sets the
 * flag that Update reads each frame to move the copy. Each copy is scheduled for destruction one
 * second after it spawns, and once it is gone Update's object check stops the movement. Only one
 * copy is tracked at a time.
 */
using UnityEngine;

public class ByFly : MonoBehaviour
{
    public GameObject prefabHuoChe;
    public GameObject prefabChe;
    public GameObject prefabObj_01;
    public GameObject prefabObj_02;
    public GameObject prefabObj_03;
    public GameObject prefabChengmen;
    public GameObject prefabSlope;
    public GameObject prefabShortChe;
    public GameObject qigan;
    /// <summary>
    /// Direction that Update moves along. The five presets below are copied into it and are not
    /// normalized, so their length also scales the real speed.
    /// </summary>
    private Vector3 gvv_direction;
    private Vector3 gvv_leftDirection;
    private Vector3 gvv_middleDirection;
    private Vector3 gvv_rightDirection;
    private Vector3 gvv_backLeftDirection;
    private Vector3 gvv_backRightDirection;
    private bool lbv_beatenToFly;

    private enum enum_flyKind
    {
        left,
        right,
        font,
        back
    }

    public enum enum_Objests
    {
        huoche,
        che,
        obj01,
        obj02,
        obj03,
        chengmen,
        slope,
        shortChe,
        qigan
    }

    private GameObject flyObject;
    private float speed;

    private void Start()
    {
        gvv_direction = Vector3.zero;
        // The three front presets point up and toward negative Z. (0, 1, -3) has a length of about
        // 3.16, so at speed 15 the copy moves roughly 47 units per second.
        gvv_middleDirection = new Vector3(0, 1, -3);
        gvv_leftDirection = new Vector3(-0.5f, 1, -3);
        gvv_rightDirection = new Vector3(0.5f, 1, -3);
        // The back presets have no Z part and a length of about 1.30, which gives roughly 19.5
        // units per second at speed 15.
        gvv_backLeftDirection = new Vector3(-0.5f, 1.2f, 0);
        gvv_backRightDirection = new Vector3(0.5f, 1.2f, 0);
    }

    private void OnEnable()
    {
        // Cleared on each enable so that a re-enabled component does not start moving an old copy
        // again.
        lbv_beatenToFly = false;
    }

    private void Update()
    {
        // The object test turns false once the timed Destroy has run, so movement ends by itself
        // after one second even though the flag stays set.
        if (lbv_beatenToFly && flyObject)
        {
            flyObject.transform.Translate(gvv_direction * speed * Time.deltaTime, Space.World);
        }
    }

    public void BeatenToFly(Transform _target, enum_Objests _kind)
    {
        // Integer Random.Range leaves out its upper bound, so the draw gives 0 to 4 and matches
        // the five cases exactly.
        switch (Random.Range(0, 5))
        {
            case 0:
                gvv_direction = gvv_leftDirection;
                speed = 15f;
                break;

            case 1:
                gvv_direction = gvv_middleDirection;
                speed = 15f;
                break;

            case 2:
                gvv_direction = gvv_rightDirection;
                speed = 15f;
                break;
            case 3:
                gvv_direction = gvv_backLeftDirection;
                speed = 15f;
                break;
            case 4:
                gvv_direction = gvv_backRightDirection;
                speed = 15f;
                break;
        }
        lbv_beatenToFly = true;
        // Removes the previous copy at once, so a second hit inside the one-second window does not
        // leave two copies moving.
        Destroy(flyObject);
        // Every enum value has a case, so flyObject is always assigned before the scale line
        // below.
        switch (_kind)
        {
            case enum_Objests.che:
                flyObject = (GameObject)Instantiate(prefabChe, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;
            case enum_Objests.chengmen:
                flyObject = (GameObject)Instantiate(prefabChengmen, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;

            case enum_Objests.huoche:
                flyObject = (GameObject)Instantiate(prefabHuoChe, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;

            case enum_Objests.obj01:
                flyObject = (GameObject)Instantiate(prefabObj_01, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;

            case enum_Objests.obj02:
                flyObject = (GameObject)Instantiate(prefabObj_02, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;

            case enum_Objests.obj03:
                flyObject = (GameObject)Instantiate(prefabObj_03, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;

            case enum_Objests.slope:
                flyObject = (GameObject)Instantiate(prefabSlope, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;

            case enum_Objests.shortChe:
                flyObject = (GameObject)Instantiate(prefabShortChe, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;
            case enum_Objests.qigan:
                flyObject = (GameObject)Instantiate(qigan, _target.position, _target.rotation);
                Destroy(flyObject, 1f);
                break;
        }
        // Sets the new copy's scale to one on every axis, replacing the scale the prefab carries.
        flyObject.transform.localScale = new Vector3(1,1,1);
    }
}
