/*
 * Quits the application, or closes the dialog and sets the time scale back to 1 when controls are
 * active and a game is running.
 */
using UnityEngine;

public class QuitMenu : MonoBehaviour
{
	void QuitCallback()
	{
		Application.Quit();
	}                  
	
	void NoQuitCalllback()
	{
		NGUITools.SetActive(gameObject,false);
		if(Global.ControlIsAvtive&&Global.Game)
		{
			Time.timeScale = 1;
		}
	}

}
