using System.Collections.Generic;
using UnityEngine;

public class CarTrigger : MonoBehaviour
{
    public CarMove car;
    private static Dictionary<string, int> ay;

    void OnBecameVisible()
    {
        base.enabled = true;
    }

    void OnBecameInvisible()
    {
        base.enabled = false;
    }

    void OnTriggerEnter(Collider collider)
    {
        string str = collider.tag;
        switch (str)
        {
            case "figure":
                this.car.StartMove();
                break;
        }
    }
}
