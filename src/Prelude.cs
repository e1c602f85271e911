using UnityEngine;

public class Prelude : MonoBehaviour {

	public Transform meat;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void HideMeat()
	{
	    meat.gameObject.SetActiveRecursively(false);
	    Invoke("HideAll", 5.0f);
	}
	public void HideAll() {
	    gameObject.SetActiveRecursively(false);
	}
	public void DisplayAll()
	{
		CancelInvoke();
		gameObject.SetActiveRecursively(true);
	}
	
}
