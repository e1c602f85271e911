/*
 * Starts the linked car when a collider tagged "figure" enters this trigger, and turns this
 * component on or off as the renderer becomes visible or invisible.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour
{
    public CarMove car;

    void OnBecameVisible()
    {
        enabled = true;
    }

    void OnBecameInvisible()
    {
        enabled = false;
    }

    void OnTriggerEnter(Collider collider)
    {
        switch (collider.tag)
        {
            case "figure":
                car.StartMove();
                break;
        }
    }
}
