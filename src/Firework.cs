/*
 * Spawns a randomly chosen firework prefab at a random spot under this object once a second while
 * enabled. OnEnable starts the repeating FireworkDisplay call and OnDisable cancels it, so
 * disabling stops new spawns.
 */
using UnityEngine;

public class Firework : MonoBehaviour {

    public GameObject prefab_firework_01;
    public GameObject prefab_firework_02;
    public GameObject prefab_firework_03;

    float position_x;

    float position_y;

    float position_z = -201;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        InvokeRepeating("FireworkDisplay",  0.1f, 1);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

	void FireworkDisplay (){

        // The integer overload of Random.Range excludes the maximum, so x runs from -320 to 319
        // and y from 100 to 479, while z stays at the field value.
        position_x = Random.Range(-320, 320);

        position_y = Random.Range(100, 480);

        // Returns 0, 1 or 2 with equal chance, one value per prefab.
        switch (Random.Range(0, 3))
        {
            case 0:
                GameObject firwork1 = (GameObject)Instantiate(prefab_firework_01, Vector3.zero, Quaternion.identity);
                firwork1.transform.parent = transform;
                // Set after parenting, so the random coordinates are local to this object rather
                // than world space.
                firwork1.transform.localPosition = new Vector3(position_x, position_y, position_z);

                break;
            case 1:
                GameObject firwork2 = (GameObject)Instantiate(prefab_firework_02, Vector3.zero, Quaternion.identity);
                firwork2.transform.parent = transform;
                firwork2.transform.localPosition = new Vector3(position_x, position_y, position_z);

                break;
            case 2:
                GameObject firwork3 = (GameObject)Instantiate(prefab_firework_03, Vector3.zero, Quaternion.identity);
                firwork3.transform.parent = transform;
                firwork3.transform.localPosition = new Vector3(position_x, position_y, position_z);

                break;
        }


    }
}
