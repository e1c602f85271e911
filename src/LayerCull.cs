/*
 * Sets the main camera's cull distances for layers 9, 10 and 11 at start, and again whenever
 * refresh is ticked. Every other layer gets 0, which Unity treats as the far clip plane.
 */
using UnityEngine;

public class LayerCull : MonoBehaviour {
	public bool refresh;
	public float layer_09 = 100;
	public float layer_10 = 100;
	public float layer_11 = 100;
	void Start () {
		float[] cullDistance = new float[32];
		cullDistance[9] = layer_09;
		cullDistance[10] = layer_10;
		cullDistance[11] = layer_11;
		
		Camera.main.layerCullDistances = cullDistance;
	}


	void Update () {
		if (refresh) {
			refresh = false;
			float[] cullDistance = new float[32];
			cullDistance[9] = layer_09;
			cullDistance[10] = layer_10;
			cullDistance[11] = layer_11;

			Camera.main.layerCullDistances = cullDistance;
		}
	}
}
