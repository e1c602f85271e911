/*
 * Removes a placeholder soldier once. It then creates a fresh prefab instance on every enable and
 * destroys that instance on disable, so each activation starts from a new copy.
 */
using UnityEngine;

public class InitSoldier : MonoBehaviour {
	
	public GameObject ggv_soldierPerfab;

	public GameObject ggv_defultSoldier;
	
	GameObject lgv_soldier;
	
	
	// Use this for initialization
	void Start () {
	
		Destroy(ggv_defultSoldier);


	}
	
	void OnEnable()	{
		
		lgv_soldier = (GameObject)Instantiate(ggv_soldierPerfab,transform.position,transform.rotation);

		lgv_soldier.transform.parent = transform;



    }

    void OnDisable() {

       if (lgv_soldier)
       {

           Destroy(lgv_soldier);

           lgv_soldier = null;

       }

    }
	
}
