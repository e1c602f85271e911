using System;
using UnityEngine;

public class Gate : MonoBehaviour
{
    public GameObject gate_left;
    public GameObject gate_in;
    public GameObject gate_right;
    public Gate_Tag leftTheGate;
    public Gate_Tag inTheGate;
    public Gate_Tag rightTheGate;

    void Start()
    {
        if (this.leftTheGate == Gate_Tag.ON)
        {
            UnityEngine.Object.Destroy(this.gate_left);
        }
        if (this.inTheGate == Gate_Tag.ON)
        {
            UnityEngine.Object.Destroy(this.gate_in);
        }
        if (this.rightTheGate == Gate_Tag.ON)
        {
            UnityEngine.Object.Destroy(this.gate_right);
        }
    }

    public enum Gate_Tag
    {
        OFF,
        ON
    }
}
