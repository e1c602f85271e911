/*
 * Shows the stored skillBook count, as label text or as a sprite number depending on kind,
 * whenever Global.update_propNum is set, which UISkillBar.Begin does; the flag is cleared on read.
 */
using UnityEngine;

public class UISkillNum : MonoBehaviour {
	
	public enum numberKind
	{
		stringKind,
		imageKind,
	}
	public numberKind kind;
	
	public NumberSprite num;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(Global.update_propNum)
		{
			Global.update_propNum = false;
			switch(kind){
			case numberKind.stringKind:
				transform.GetComponent<UILabel>().text = Global.data.DataReadInt("skillBook",0).ToString();
				break;
			case numberKind.imageKind:
				num.Refresh(Global.data.DataReadInt("skillBook",0));
				break;
			}
		}
	}
}
