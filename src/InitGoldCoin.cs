/*
 * Spawns a tagged coin prefab as a child each time this object is enabled and destroys it on
 * disable. When bight is set, this is gated by comparing Global.GoldLevel with level.
 */
using UnityEngine;

public class InitGoldCoin : MonoBehaviour {
	
	
	//tag
	const string tagname = "tag_coin";
	
	//kind
	public GameObject coinPrefab;

	public GameObject testCoin;

    GameObject coin;

    public int level;

    public bool bight;

    public bool NOStatic;
	

    void OnEnable()
    {
        if (bight)
        {

            // With bight and NOStatic both set, a GoldLevel at or above level skips both the spawn
            // and the hiding of testCoin.
            if (NOStatic && Global.GoldLevel >= level)
            {

                return;

            } 

            // On the first enable this runs after Start, so testCoin may already be destroyed;
            // HideCoin checks for that.
            Invoke("HideCoin", 0.01f);

            if (Global.GoldLevel == level)
            {

                coin = (GameObject)Instantiate(coinPrefab, transform.position, transform.rotation);

                coin.tag = tagname;

                coin.transform.parent = transform;

            }

        }
        else
        {

            coin = (GameObject)Instantiate(coinPrefab, transform.position, transform.rotation);

            coin.tag = tagname;

            coin.transform.parent = transform;

        }

    }

    void OnDisable()
    {

     

        if (coin)
        {

            Destroy(coin);

            coin = null;
        }



    }

    void HideCoin()
    {

        if (testCoin)
        {

            testCoin.SetActiveRecursively(false);

        }

    }

    void Start()
    {

        if (testCoin && !NOStatic)
        {

            Destroy(testCoin);

        }

    }

}
