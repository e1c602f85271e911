/*
 * Controls one spawned soldier. On enable it finds the data store, the spawner and the map target
 * by tag, plays a random standby animation and schedules Hide after 3 seconds. Over spawns a gold
 * icon that homes on the target, plays the fly animation and moves the soldier in a random
 * direction until DestorySolider removes it one second later. When the icon arrives, the stored
 * gold is incremented, the spawner's counter is refreshed and a star appears at the target.
 */
using UnityEngine;

public class LoadSoliderAI : MonoBehaviour {
	public Transform ltv_action;
	public GameObject icoGold;
	private Transform targetPoint;
	public GameObject star;

	private const string animationName_standby01 = "standby_1";
	private const string animationName_standby02 = "standby_2";
	private const string animationName_standby03 = "standby_3";
	private const string animationName_fly = "flyBy";

	private Transform initPoint;
	private DataAccess data;
	private LoadSolider loadsolider;
	private Vector3 dirction;
	private bool fly;

	private bool goldFly;

	private GameObject newGold;
	private int temp;
	void OnEnable () {
		data = GameObject.FindGameObjectWithTag ("Player").GetComponent<DataAccess> ();
		loadsolider = GameObject.FindGameObjectWithTag ("tag_map02").GetComponent<LoadSolider> ();
		targetPoint = GameObject.FindGameObjectWithTag ("tag_Map").transform;
		RandomStandbyAnimation ();
		Invoke ("Hide", 3.0f);
	}
	

	void Update () {
		if (fly) {
			transform.Translate (dirction * 4.0f * Time.deltaTime);
		}
		
		if (goldFly) {
			// Each frame the icon moves by 4 times the remaining offset, scaled by deltaTime, so
			// it slows as it nears the target.
			newGold.transform.Translate((targetPoint.position - newGold.transform.position) * 4 * Time.deltaTime);
			// The icon counts as arrived once its distance drops below 4 × deltaTime.
			if (Vector3.Distance(targetPoint.position, newGold.transform.position) < 4 * Time.deltaTime) {
				goldFly = false;
				Destroy (newGold);
				newGold = null;
				temp = data.DataReadInt ("gold", 0);
				temp ++;
				data.DataWrite ("gold", temp);
				loadsolider.Refresh ();
				// The star is placed 1 unit lower in z than the target's local z.
				Instantiate(star, new Vector3(targetPoint.position.x, targetPoint.position.y, targetPoint.localPosition.z - 1), Quaternion.identity);
			}
		}
	}
	void RandomStandbyAnimation () {
		switch(Random.Range (0, 3)) {
		case 0:
			ltv_action.animation.Play (animationName_standby01);
			break;
		case 1:
			ltv_action.animation.Play (animationName_standby02);
			break;
		case 2:
			ltv_action.animation.Play (animationName_standby03);
			break;
		}
	}

	void Hide () {
		// A soldier that is already flying is left for DestorySolider, so soldierNum is
		// decremented only once.
		if (fly) {
			return;
		}
		Destroy (gameObject);
		loadsolider.soliderNum --;
	}
	void DestorySolider () {
		loadsolider.soliderNum --;
		Destroy (gameObject);
		fly = false;
	}
	public void Over () {
		if (!transform) {
			return;
		}
		newGold = (GameObject)Instantiate (icoGold, transform.position, Quaternion.identity);
		newGold.transform.localScale = Vector3.one;
		goldFly = true;
		ltv_action.animation.Play(animationName_fly);
		dirction = new Vector3 (Random.Range (0.0f, 1.0f), Random.Range (0.0f, 1.0f), Random.Range (0.0f, 1.0f));
		fly = true;
		Invoke("DestorySolider", 1);
	}

}
