/*
 * Shows "x" plus data_times + addTimes, so 2 and 1 give x3, whenever Global.update_times is set,
 * and clears that flag.
 */
using UnityEngine;

public class UITimes : MonoBehaviour {
	
	private Transform myTransform;

	void Start () {
		myTransform = transform;
	}
	
	void Update () {
		if(Global.update_times){
			Global.update_times = false;
			myTransform.GetComponent<UILabel>().text = "x" + (Global.data_times + Global.addTimes).ToString();
		}
	}
}
