/*
 * Plays scripted hero motions: a short opening turn around the world origin, a snap to a back
 * point that gives control to the player, and a timed death sequence of tweens followed by a short
 * backward slide.
 */
using UnityEngine;

public class HeroStartAction : MonoBehaviour
{
    public float gfv_speed;
    public Transform gtv_back;
    private float lfv_range;
    private bool lbv_front;
    private bool lbv_back;
    private Transform ltv_my;
    private bool lbv_die;
    private bool lbv_down;
    public Transform diePoint;
    public Transform initPoint;

    void Start()
    {
        ltv_my = transform;
    }

    void Update()
    {
        if (lbv_front)
        {
            ltv_my.RotateAround(Vector3.zero, Vector3.up, -gfv_speed * Time.deltaTime);
            lfv_range += gfv_speed * Time.deltaTime;
            // The accumulated amount equals the rotation applied so far, so the turn stops after
            // about half a degree and may overshoot by one frame's step.
            if (lfv_range >= 0.5f)
            {
                lfv_range = 0.0f;
                lbv_front = false;
            }
        }
        if (lbv_die)
        {
        }
        if (lbv_down)
        {
            transform.Translate((Vector3.back * 10.0f) * Time.deltaTime);
        }
    }

    public void PlayBeginAction()
    {
        lbv_front = true;
        lbv_back = false;
    }

    public void StopBeginAction()
    {
        lbv_front = false;
        Global.ControlIsAvtive = true;
        // Control is switched on before the hero snaps to gtv_back.
        ltv_my.position = gtv_back.position;
    }

    public void PlayDieAction()
    {
        lbv_die = true;
        // Timing: the hero moves to diePoint over 0.5 s and tips back 90 degrees over 0.3 s. At
        // 0.6 s DieDown starts a backward slide at 10 units per second, and StopDown ends it 0.5 s
        // later.
        iTween.MoveTo(gameObject, diePoint.position, 0.5f);
        iTween.RotateAdd(gameObject, new Vector3(-90, 0, 0), 0.3f);
        Invoke("DieDown", 0.6f);
    }

    public void OverDieAction()
    {
        lbv_die = false;
    }

    public void ResetPostion()
    {
        ltv_my.position = initPoint.position;
        ltv_my.rotation = initPoint.rotation;
    }

    void DieDown()
    {
        lbv_down = true;
        Invoke("StopDown", 0.5f);
    }

    void StopDown()
    {
        lbv_down = false;
    }
}
