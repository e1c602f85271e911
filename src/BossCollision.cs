/*
 * Unity calls the trigger handler whenever a collider enters, and the entering object's tag
 * selects a switch case.
 */
using UnityEngine;
public class BossCollision : MonoBehaviour {

    const string slope = "slope_01";
    const string trace = "tag_trace";
    public HeroAction heroAction;
	
	

	private void OnTriggerEnter(Collider collider) {
        // Tags that match no constant fall through without effect.
        switch (collider.tag) {
            case trace:
                
                break;
        }
    }
	
}
