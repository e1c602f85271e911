/*
 * Moves a car around the world Y axis through the origin so that it reaches a target angle in step
 * with the player, whose angular gap to the same target is measured once in Awake. A trigger calls
 * StartMove, and Update then scales the player's move speed by the ratio of the two gaps. After
 * the car has covered its gap, Stop deactivates it. During a boss level, OnDisable and OnEnable
 * make a car that was moving resume when it is re-enabled.
 */
using UnityEngine;

public class CarMove : MonoBehaviour
{
    public Transform heroPoint;
    public Transform targetPoint;
    public Transform carPoint;
    private float playerDis;
    private float carDis;
    private HeroAction heroAction;
    private bool isMove;
    private float mySpeed;
    private Transform myTransform;
    private Transform myPoint;
    private Vector3 myRota;
    private bool bossLevel;
    private float temp_runLength;

    void Start()
    {
        bossLevel = false;
    }

    void OnDisable()
    {
        // Outside a boss level, the car is returned to its starting rotation from Awake and stops.
        // Inside one, a car that was moving only remembers that it should resume.
        if (!Global.IsBossLevel)
        {
            myTransform.rotation = Quaternion.Euler(myRota);
            isMove = false;
        }
        else if (isMove)
        {
            isMove = false;
            bossLevel = true;
        }
        CancelInvoke();
    }

    void OnEnable()
    {
        if (bossLevel)
        {
            bossLevel = false;
            StartMove();
        }
        else
            myTransform.rotation = Quaternion.Euler(myRota);
    }

    void Stop()
    {
        if (Global.Pause)
            return;
        isMove = false;
        gameObject.SetActiveRecursively(false);
        temp_runLength = 0;
    }

    void Awake()
    {
        myTransform = transform;

        myRota = transform.rotation.eulerAngles;
        // One side gets 360 added when the target angle wraps below the car's angle. For example,
        // carPoint at 350 and targetPoint at 10 give carDis = |350 - 370| = 20 degrees.
        if (targetPoint.eulerAngles.y < carPoint.rotation.eulerAngles.y)
        {
            playerDis = Mathf.Abs((heroPoint.rotation.eulerAngles.y + 360) - (targetPoint.rotation.eulerAngles.y + 360));
            carDis = Mathf.Abs(carPoint.rotation.eulerAngles.y - (targetPoint.rotation.eulerAngles.y + 360));
        }
        else if (heroPoint.rotation.eulerAngles.y < targetPoint.rotation.eulerAngles.y)
        {
            playerDis = Mathf.Abs((heroPoint.rotation.eulerAngles.y + 360) - targetPoint.rotation.eulerAngles.y);
            carDis = Mathf.Abs(carPoint.rotation.eulerAngles.y - targetPoint.rotation.eulerAngles.y);
        }
        else
        {
            playerDis = Mathf.Abs(heroPoint.rotation.eulerAngles.y - targetPoint.rotation.eulerAngles.y);
            carDis = Mathf.Abs(carPoint.rotation.eulerAngles.y - targetPoint.rotation.eulerAngles.y);
        }
        heroAction = GameObject.FindWithTag("Player").GetComponent<HeroAction>();
    }

    void Update()
    {
        if (Global.Pause)
            return;
        if (!isMove)
        {
            return;
        }
        // Example: carDis 20, playerDis 40 and a player speed of 30 give 15 degrees per second, so
        // the car covers its 20 degrees while the player covers 40.
        mySpeed = (carDis / playerDis) * heroAction.GetMoveSpeed();
        myTransform.RotateAround(Vector3.zero, Vector3.up, mySpeed * Time.deltaTime);
        temp_runLength += mySpeed * Time.deltaTime;
        if (temp_runLength >= carDis)
        {
            // OnDisable cancels this if the car is disabled before the ten seconds pass.
            Invoke("Stop", 10);
        }
    }

    public void StartMove()
    {
        isMove = true;
    }
}
