/*
 * Spawns batches of leaves at random x positions between leftPoint and rightPoint, at upPoint's
 * height, and parents them to this object. OnEnable sets the fallen flag and resets
 * Global.GoldLevel. Update spawns a batch and schedules Fallen, which sets the flag again 0.5 to 5
 * seconds later, so spawning repeats for as long as the object stays active.
 */
using UnityEngine;

public class InitFallenLeaves : MonoBehaviour {
	public GameObject leave01;
	public GameObject leave02;
	public GameObject leave03;
	public GameObject leave04;

	public Transform leftPoint;
	public Transform rightPoint;
	public Transform upPoint;

	private bool fallen = false;
	private Vector3 initPosition;
	private int leavecount;

	void Start () {
	
	}
	
	void OnEnable () {
		fallen = true;
		Global.GoldLevel = 0;
	}

	void Update () {
		if (fallen) {
			// The flag is cleared first, so each Fallen call spawns one batch rather than one
			// batch every frame.
			fallen = false;

			Invoke("Fallen", Random.Range(0.5f, 5.0f));
			// Integer Random.Range excludes its maximum, so a batch holds 1 to 3 leaves and the
			// switch below picks case 0 to 3.
			leavecount = Random.Range (1, 4);
			for (int i = 0; i < leavecount; i ++) {
				initPosition = new Vector3(Random.Range (leftPoint.position.x, rightPoint.position.x), upPoint.position.y, 0.0f);
				switch (Random.Range(0, 4)) {
				case 0:
					GameObject newLeave00 = (GameObject)Instantiate(leave01, initPosition, Quaternion.identity);
					newLeave00.transform.parent = transform;
					break;
				case 1:
					GameObject newLeave01 = (GameObject)Instantiate(leave02, initPosition, Quaternion.identity);
					newLeave01.transform.parent = transform;
					break;
				case 2:
					GameObject newLeave02 = (GameObject)Instantiate(leave03, initPosition, Quaternion.identity);
					newLeave02.transform.parent = transform;
					break;
				case 3:
					GameObject newLeave03 = (GameObject)Instantiate(leave04, initPosition, Quaternion.identity);
					newLeave03.transform.parent = transform;
					break;
				}
				
			}
		}	
	}
	
	void Fallen () {
		fallen = true;
	}
}
