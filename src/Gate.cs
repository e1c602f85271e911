/*
 * At start, removes each of three gate pieces whose inspector flag is ON. Pieces flagged OFF, the
 * default enum value, stay in the scene.
 */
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
        if (leftTheGate == Gate_Tag.ON)
        {
            Destroy(gate_left);
        }
        if (inTheGate == Gate_Tag.ON)
        {
            Destroy(gate_in);
        }
        if (rightTheGate == Gate_Tag.ON)
        {
            Destroy(gate_right);
        }
    }

    public enum Gate_Tag
    {
        OFF,
        ON
    }
}
