using System;
using UnityEngine;

public class Soldier : MonoBehaviour
{
    private const string animationName_standby01 = "standby_1";
    private const string animationName_standby02 = "standby_2";
    private const string animationName_standby03 = "standby_3";
    private const string animationName_fly = "flyBy";
    private Vector3 gvv_direction;
    private Vector3 gvv_leftDirection;
    private Vector3 gvv_middleDirection;
    private Vector3 gvv_rightDirection;
    private bool lbv_beatenToFly;
    private enum_flyKind lev_flyKind;
    public Transform ltv_action;
    public Transform ltv_rotate;
    public bool staticSoldier;
    private float lfv_rotateSpeed = 100.0f;

    void Start()
    {
        this.gvv_direction = Vector3.zero;
        this.gvv_middleDirection = new Vector3(0, 1, 3);
        this.gvv_leftDirection = new Vector3(-0.5f, 1, 3);
        this.gvv_rightDirection = new Vector3(0.5f, 1, 3);
    }

    void OnEnable()
    {
        if (!staticSoldier)
            RandomStandbyAnimation();
    }

    //随机设置动画
    void RandomStandbyAnimation()
    {
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                this.ltv_action.animation.Play(animationName_standby01);
                break;
            case 1:
                this.ltv_action.animation.Play(animationName_standby02);
                break;
            case 2:
                this.ltv_action.animation.Play(animationName_standby03);
                break;
        }
    }

    void Update()
    {
        if (this.lbv_beatenToFly)
        {
            base.transform.Translate((this.gvv_direction * 10f) * Time.deltaTime);
            switch (this.lev_flyKind)
            {
                case enum_flyKind.font:
                    this.ltv_rotate.Rotate((Vector3.left) * this.lfv_rotateSpeed * Time.deltaTime, Space.Self);
                    break;

                case enum_flyKind.back:
                    this.ltv_rotate.Rotate((Vector3.right) * this.lfv_rotateSpeed * Time.deltaTime, Space.Self);
                    break;

                case enum_flyKind.left:
                    this.ltv_rotate.Rotate((Vector3.forward) * this.lfv_rotateSpeed * Time.deltaTime, Space.Self);
                    break;

                case enum_flyKind.right:
                    this.ltv_rotate.Rotate((Vector3.back) * this.lfv_rotateSpeed * Time.deltaTime, Space.Self);
                    break;
            }
        }
    }

    public void BeatenToFly()
    {
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0:
                this.gvv_direction = this.gvv_leftDirection;
                break;

            case 1:
                this.gvv_direction = this.gvv_middleDirection;
                break;

            case 2:
                this.gvv_direction = this.gvv_rightDirection;
                break;
        }
        switch (UnityEngine.Random.Range(0, 4))
        {
            case 0:
                this.lev_flyKind = enum_flyKind.left;
                break;

            case 1:
                this.lev_flyKind = enum_flyKind.right;
                break;

            case 2:
                this.lev_flyKind = enum_flyKind.font;
                break;

            case 3:
                this.lev_flyKind = enum_flyKind.back;
                break;
        }
        this.lbv_beatenToFly = true;
        if (!staticSoldier)
            this.ltv_action.animation.Play(animationName_fly);
        UnityEngine.Object.Destroy(base.gameObject, 3f);
    }

    private enum enum_flyKind
    {
        left,
        right,
        font,
        back
    }
}
