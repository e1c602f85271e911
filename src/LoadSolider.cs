/*
 * Spawns a soldier prefab every 2 seconds, starting after 1 second, at a random point and z
 * rotation inside the up, down, left and right bounds. It also shows a gold counter, which Refresh
 * raises by one.
 */
using UnityEngine;

public class LoadSolider : MonoBehaviour {
	public GameObject prefabSolider;
	public NumberSprite goldnum;
	public Transform up;
	public Transform down;
	public Transform left;
	public Transform right;
	private float pointX;
	private float pointY;
	public int soliderNum;

	private int tempgoldnum;

	void Start () {
		InvokeRepeating ("InitSolider", 1, 2);
		goldnum.Refresh (0);
	}

	void Update () {
	
	}
	void InitSolider () {
		// The count is raised before the check, and each soldier lowers it when it is removed.
		soliderNum ++; 
		if (soliderNum >= 3) {
			return;
		}
		pointX = Random.Range (left.position.x, right.position.x);
		pointY = Random.Range (up.position.y, down.position.y);
		Instantiate (prefabSolider, new Vector3 (pointX, pointY, 0.0f), Quaternion.Euler (new Vector3 (0.0f, 0.0f, Random.Range (0, 360))));
	}

	public void Refresh () {
		tempgoldnum ++;
		goldnum.Refresh (tempgoldnum);
	}
}
