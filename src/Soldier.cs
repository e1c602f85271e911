/*
 * Drives a soldier figure that idles on one of three random standby animations. When BeatenToFly
 * is called, it flies off in a random direction while spinning about a random axis, and it
 * destroys itself after three seconds. BeatenToFly sets the direction and the kind of spin, and
 * Update applies both every frame while the flag is set. A static soldier skips the animations but
 * still flies and spins.
 */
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
    /// <summary>
    /// Spin rate in degrees per second applied to ltv_rotate during flight.
    /// </summary>
    private float lfv_rotateSpeed = 100.0f;

    void Start()
    {
        gvv_direction = Vector3.zero;
        // All three directions lean upward and toward positive local Z. (0, 1, 3) has a length of
        // about 3.16, so with the factor of 10 in Update the soldier moves roughly 31.6 units per
        // second.
        gvv_middleDirection = new Vector3(0, 1, 3);
        gvv_leftDirection = new Vector3(-0.5f, 1, 3);
        gvv_rightDirection = new Vector3(0.5f, 1, 3);
    }

    void OnEnable()
    {
        // Static soldiers keep whatever animation they already have and do not get a random
        // standby clip.
        if (!staticSoldier)
            RandomStandbyAnimation();
    }

    //随机设置动画
    void RandomStandbyAnimation()
    {
        // The integer draw gives 0 to 2, one case for each of the three standby clips.
        switch (Random.Range(0, 3))
        {
            case 0:
                ltv_action.animation.Play(animationName_standby01);
                break;
            case 1:
                ltv_action.animation.Play(animationName_standby02);
                break;
            case 2:
                ltv_action.animation.Play(animationName_standby03);
                break;
        }
    }

    void Update()
    {
        if (lbv_beatenToFly)
        {
            // Translate works in local space here, so the direction follows the soldier's own
            // rotation and not the world axes.
            transform.Translate((gvv_direction * 10f) * Time.deltaTime);
            // The spin is applied to ltv_rotate and not to the transform being moved. Each kind
            // turns about a different local axis at lfv_rotateSpeed.
            switch (lev_flyKind)
            {
                case enum_flyKind.font:
                    ltv_rotate.Rotate((Vector3.left) * lfv_rotateSpeed * Time.deltaTime, Space.Self);
                    break;

                case enum_flyKind.back:
                    ltv_rotate.Rotate((Vector3.right) * lfv_rotateSpeed * Time.deltaTime, Space.Self);
                    break;

                case enum_flyKind.left:
                    ltv_rotate.Rotate((Vector3.forward) * lfv_rotateSpeed * Time.deltaTime, Space.Self);
                    break;

                case enum_flyKind.right:
                    ltv_rotate.Rotate((Vector3.back) * lfv_rotateSpeed * Time.deltaTime, Space.Self);
                    break;
            }
        }
    }

    public void BeatenToFly()
    {
        // Integer ranges leave out their upper bound, so the two draws cover exactly the three
        // directions and the four spin kinds.
        switch (Random.Range(0, 3))
        {
            case 0:
                gvv_direction = gvv_leftDirection;
                break;

            case 1:
                gvv_direction = gvv_middleDirection;
                break;

            case 2:
                gvv_direction = gvv_rightDirection;
                break;
        }
        switch (Random.Range(0, 4))
        {
            case 0:
                lev_flyKind = enum_flyKind.left;
                break;

            case 1:
                lev_flyKind = enum_flyKind.right;
                break;

            case 2:
                lev_flyKind = enum_flyKind.font;
                break;

            case 3:
                lev_flyKind = enum_flyKind.back;
                break;
        }
        lbv_beatenToFly = true;
        // A static soldier gets no fly animation but still moves and spins.
        if (!staticSoldier)
            ltv_action.animation.Play(animationName_fly);
        // Removal is scheduled three seconds ahead. A second call before then draws a new
        // direction and spin.
        Destroy(gameObject, 3f);
    }

    private enum enum_flyKind
    {
        left,
        right,
        font,
        back
    }
}
