/*
 * Asks the Android activity's Music method whether to enable the audio source. After one second it
 * hides the logo object, shows the loading and prompt menus, and starts loading art_Scene
 * asynchronously. Update then copies the load progress into a fill sprite and runs a garbage
 * collection every 50th frame while loading.
 */
using UnityEngine;

public class LoginLogo : MonoBehaviour {

	public AudioSource soure;

	public GameObject loadMenu;
	public GameObject reddog;
	public GameObject promptMenu;
	public UISprite pregress;

	private AsyncOperation asyn;
	private bool wait;
	private float temp;

	void Start () {
		wait = true;
		AndroidJavaClass jc = new AndroidJavaClass( "com.unity3d.player.UnityPlayer");
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			if(jo.Call<bool>("Music")){
				soure.enabled = true;
			}else{
				soure.enabled = false;
			}
		}
	}

	void load () {
		NGUITools.SetActive (reddog, false);
		NGUITools.SetActive (loadMenu, true);
		NGUITools.SetActive (promptMenu, true);
		asyn = Application.LoadLevelAsync ("art_Scene");
	}

	void Update () {
		if (wait) {
			// Counts frame time until one second has passed, then load runs once.
			temp += Time.deltaTime;
			if (temp >= 1.0f) {
				wait = false;
				load ();
			}
		}
		if (asyn != null) {
			if (pregress.fillAmount != asyn.progress)
				pregress.fillAmount = asyn.progress;
			
			if (Time.frameCount % 50 == 0)
				System.GC.Collect ();
		}
	}	

}
