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
        this.ltv_my = base.transform;
    }

    void Update()
    {
        if (this.lbv_front)
        {
            this.ltv_my.RotateAround(Vector3.zero, Vector3.up, -this.gfv_speed * Time.deltaTime);
            this.lfv_range += this.gfv_speed * Time.deltaTime;
            if (this.lfv_range >= 0.5f)
            {
                this.lfv_range = 0.0f;
                this.lbv_front = false;
            }
        }
        if (this.lbv_die)
        {
        }
        if (this.lbv_down)
        {
            base.transform.Translate((Vector3.back * 10.0f) * Time.deltaTime);
        }
    }

    public void PlayBeginAction()
    {
        this.lbv_front = true;
        this.lbv_back = false;
    }

    public void StopBeginAction()
    {
        this.lbv_front = false;
        Global.ControlIsAvtive = true;
        this.ltv_my.position = this.gtv_back.position;
    }

    public void PlayDieAction()
    {
        this.lbv_die = true;
        iTween.MoveTo(base.gameObject, this.diePoint.position, 0.5f);
        iTween.RotateAdd(base.gameObject, new Vector3(-90, 0, 0), 0.3f);
        Invoke("DieDown", 0.6f);
    }

    public void OverDieAction()
    {
        this.lbv_die = false;
    }

    public void ResetPostion()
    {
        this.ltv_my.position = this.initPoint.position;
        this.ltv_my.rotation = this.initPoint.rotation;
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
