using UnityEngine;
using System.Collections;

public class HTTP : MonoBehaviour {

    private string url = "http://wiki.connect.qq.com/";
	// Use this for initialization
	IEnumerator Start () {

        WWW www = new WWW(url);

        yield return www;

        Debug.Log(www.text);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
