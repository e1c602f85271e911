/*
 * Slides the panel up from y = -960 together with generalMenu when it is enabled, then snaps it to
 * the origin and hides generalMenu. Hide slides the panel left until x reaches -320 and then
 * deactivates it.
 */
using UnityEngine;

public class PropMenu : MonoBehaviour
{

	public Transform generalMenu;
	public float speed;
	private Transform myTransform;
	private bool mobile;
	private bool hide;
	void OnEnable()
	{
		if (myTransform == null)
		{
			myTransform = transform;
		}
		myTransform.localPosition = new Vector3(0,-960,0);
		mobile = true;
		hide = false;
		// Asks other code to refresh the prop counts when the panel opens.
		Global.update_propNum = true;
	}
	
	// Use this for initialization
	void Start ()
	{
	}

	void Update()
	{
		if(mobile)
		{
			generalMenu.Translate(Vector3.up*speed*Time.deltaTime);
			myTransform.Translate(Vector3.up*speed*Time.deltaTime);
			// Snapping to zero stops the movement from carrying past the resting position.
			if(myTransform.localPosition.y >= 0)
			{
				mobile = false;
				myTransform.localPosition = Vector3.zero;
				NGUITools.SetActive(generalMenu.gameObject,false);
			}
		}
		if(hide)
		{
			myTransform.Translate(Vector3.left*speed*Time.deltaTime);
			if(myTransform.localPosition.x <= -320)
			{
				hide = false;
				NGUITools.SetActive(gameObject,false);
			}
		}
	}

	public void Hide()
	{
		hide = true;
	}
}
