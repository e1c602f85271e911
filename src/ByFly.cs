using UnityEngine;

public class ByFly : MonoBehaviour
{
    // Fields
    public GameObject prefabHuoChe;
    public GameObject prefabChe;
    public GameObject prefabObj_01;
    public GameObject prefabObj_02;
    public GameObject prefabObj_03;
    public GameObject prefabChengmen;
    public GameObject prefabSlope;
    public GameObject prefabShortChe;
    public GameObject qigan;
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

    // Methods
    private void Start()
    {
        this.gvv_direction = Vector3.zero;
        this.gvv_middleDirection = new Vector3(0, 1, -3);
        this.gvv_leftDirection = new Vector3(-0.5f, 1, -3);
        this.gvv_rightDirection = new Vector3(0.5f, 1, -3);
        this.gvv_backLeftDirection = new Vector3(-0.5f, 1.2f, 0);
        this.gvv_backRightDirection = new Vector3(0.5f, 1.2f, 0);
    }

    private void OnEnable()
    {
        lbv_beatenToFly = false;
    }

    private void Update()
    {
        if (this.lbv_beatenToFly && (bool)this.flyObject)
        {
            this.flyObject.transform.Translate(gvv_direction * this.speed * Time.deltaTime, Space.World);
        }
    }

    public void BeatenToFly(Transform _target, enum_Objests _kind)
    {
        switch (UnityEngine.Random.Range(0, 5))
        {
            case 0:
                this.gvv_direction = this.gvv_leftDirection;
                this.speed = 15f;
                break;

            case 1:
                this.gvv_direction = this.gvv_middleDirection;
                this.speed = 15f;
                break;

            case 2:
                this.gvv_direction = this.gvv_rightDirection;
                this.speed = 15f;
                break;
            case 3:
                this.gvv_direction = this.gvv_backLeftDirection;
                this.speed = 15f;
                break;
            case 4:
                this.gvv_direction = this.gvv_backRightDirection;
                this.speed = 15f;
                break;
        }
        this.lbv_beatenToFly = true;
        UnityEngine.Object.Destroy(this.flyObject);
        switch (_kind)
        {
            case enum_Objests.che:
                GameObject obj = (GameObject)UnityEngine.Object.Instantiate(prefabChe, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;
            case enum_Objests.chengmen:
                obj = (GameObject)UnityEngine.Object.Instantiate(prefabChengmen, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;

            case enum_Objests.huoche:
                obj = (GameObject)UnityEngine.Object.Instantiate(prefabHuoChe, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;

            case enum_Objests.obj01:
                obj = (GameObject)UnityEngine.Object.Instantiate(prefabObj_01, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;

            case enum_Objests.obj02:
                obj = (GameObject)UnityEngine.Object.Instantiate(prefabObj_02, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;

            case enum_Objests.obj03:
                obj = (GameObject)UnityEngine.Object.Instantiate(prefabObj_03, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;

            case enum_Objests.slope:
                obj = (GameObject)UnityEngine.Object.Instantiate(prefabSlope, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;

            case enum_Objests.shortChe:
                obj = (GameObject)UnityEngine.Object.Instantiate(prefabShortChe, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;
            case enum_Objests.qigan:
                obj = (GameObject)UnityEngine.Object.Instantiate(qigan, _target.position, _target.rotation);
                UnityEngine.Object.Destroy(obj, 1f);
                this.flyObject = obj;
                break;
        }
        flyObject.transform.localScale = new Vector3(1,1,1);
    }
}
