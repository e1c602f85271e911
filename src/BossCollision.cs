/*
 * Unity calls the trigger handler whenever a collider enters, and the entering object's tag
 * selects a switch case.
 */
using UnityEngine;
using System.Collections.Generic;
public class BossCollision : MonoBehaviour {

    const string slope = "slope_01";
    const string trace = "tag_trace";
    public HeroAction heroAction;
	private static Dictionary<string, int> at;
	
	

	private void OnTriggerEnter(Collider collider) {
        // Tags that match no constant fall through without effect.
        switch (collider.tag) {
            case trace:
                
                break;
        }
    }
	
}
