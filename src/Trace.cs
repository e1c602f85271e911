using UnityEngine;

public class Trace : MonoBehaviour {
	
	//boss  前方目标物体
	GameObject	boss;
	
	float speed_trace = 100f;
	
	float speed_move = 100;

	// Use this for initialization
	void Start () {
	
		boss = GameObject.FindGameObjectWithTag("tag_boss");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//向前移动
		
		transform.Translate(Vector3.forward * speed_move * Time.deltaTime);
		
		//人工智能
		   
			//向目标方向转向
			
			Quaternion lgv_lookAt = Quaternion.LookRotation(boss.transform.position - transform.position);
		  
		  transform.rotation = Quaternion.Slerp (transform.rotation,lgv_lookAt,Time.deltaTime * (speed_trace += Time.deltaTime * 20 ));
	
	}
}
