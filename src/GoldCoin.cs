/*
 * Drives one collectable coin. While the coin is on screen, a per-frame coroutine spins it near
 * the player, pulls it in under the suction skill, swaps in the red mesh under the double-gold
 * skill, and collects it on contact. Visibility callbacks start and stop the coroutine. OnDisable
 * returns a pulled coin to its recorded local pose, so it reappears where it started.
 */
using UnityEngine;
using System.Collections;

public class GoldCoin : MonoBehaviour {
    Global myGlobal;
	GoldCoinMesh coinMesh;

	Transform role;
    public HeroLogic heroLogic;

	
	public Mesh meshRed;
	MeshFilter lmeshv_mesh;
	
	public AudioSource coinAudio;
	
	float roSpeed = 110f;
	
	float moSpeed = 20;
	
	bool recordPosition;
	
	bool isSuction;
	
	CoinKind coinKind;
	
	float range = 10;
	
	enum_color curColor;
	
	enum enum_color
	{
		gold,
		red,
	}
	
	enum CoinKind	{
		white,
		gold,
		}
	
	
	Vector3 initPosition = Vector3.zero;
	Quaternion initRotation = Quaternion.identity;
	
    Transform myTransform;

// Use this for initialization
	void Start () {

		role = GameObject.FindWithTag("figure").transform;

        heroLogic = role.GetComponent<HeroLogic>();

        myTransform = transform;

        myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
		
		coinAudio.volume = 1;

    }
	
	void OnEnable()	{
		
		recordPosition = false;
		
	}
	
	/// <summary>
	/// Runs when the object is deactivated on pickup and when OnBecameInvisible disables the
	/// component. It clears suction and restores the pose from before the pull.
	/// </summary>
	void OnDisable()	{
		
		isSuction = false;
		
		if(recordPosition)	{
              
            myTransform.localPosition = initPosition;
		
			myTransform.localRotation = initRotation;

		}
	}

    void OnBecameInvisible()
    {

        enabled = false;

        StopCoroutine("GoldCoinAI");

    }
	
	void OnBecameVisible()
    {
		
		enabled = true;

        if (!coinMesh)
        {

            coinMesh = GameObject.FindGameObjectWithTag("tag_coinMesh").GetComponent<GoldCoinMesh>();

        }

		if(!lmeshv_mesh)	{
			
			lmeshv_mesh = GetComponent<MeshFilter>();
			
		}
		
		// The integer range gives 0 to 9, so values 0 to 5 make six in ten coins white and the
		// rest gold.
		if(Random.Range(0,10) < 6)	{

            lmeshv_mesh.mesh = coinMesh.meshWhite;
        
			coinKind = CoinKind.white;
					
		}	else    {

            lmeshv_mesh.mesh = coinMesh.meshGold;
            
			coinKind = CoinKind.gold;
		
		}

        // Reset to gold so that, if the double-gold skill is already on, the first pass of the
        // loop sees a mismatch and applies the red mesh.
        curColor = enum_color.gold;

        StartCoroutine("GoldCoinAI");
		
		return;

    }



	
	IEnumerator GoldCoinAI()
    {
		
		while(true)	{
			
			if(Vector3.Distance(myTransform.position ,role.position) < 50)	{
				
				//旋转
				myTransform.Rotate(Vector3.up * roSpeed * Time.deltaTime);
				
				//检测距离
				
					//吸附
					
					if(Vector3.Distance(role.position, myTransform.position) < range && Global.Skill_SuctionGold)
                    {

						// Once set, suction stays on until OnDisable, even if the skill ends or
						// the player moves out of range.
						isSuction = true;
					
				}
				
				if(isSuction)	{
					
					//开启位置记录
					
					if(recordPosition == false)	{
						
						// The pose is captured only on the first pulled frame, so it holds the
						// starting spot rather than a point along the path.
						recordPosition = true;
						
						initPosition = myTransform.localPosition;
						
						initRotation = myTransform.localRotation;
						
					}
					
					
					myTransform.LookAt(role.position);
						        
					myTransform.Translate(Vector3.forward * moSpeed * Time.deltaTime);
					
				}

                if (Global.DoubleGoldSkill)
                {
					
					if(curColor != enum_color.red)	{
						
						curColor = enum_color.red;
					
						lmeshv_mesh.mesh = meshRed;
					}
					
				}	else	{
					
					if(curColor != enum_color.gold)	{
						
					curColor = enum_color.gold;
					
					lmeshv_mesh.mesh = coinKind == CoinKind.white ? coinMesh.meshWhite : coinMesh.meshGold;
					
					}
				}
					
			}
			
			

            if (Vector3.Distance(myTransform.position, role.position) < 1.2f)
            {

                if (myGlobal.noEatGold)
                {

                    myGlobal.noEatGold = false;

                }

                // Deactivating calls OnDisable and ends the coroutine, but the rest of this pass
                // still runs before the yield, so the sound and rewards below are still applied.
                gameObject.SetActiveRecursively(false);
				
				//播放金币收集动画
                heroLogic.myAction.PlayCoinAnimation();

                if (Global.data.DataReadBool("sound", true))
                {

                    coinAudio.clip = coinMesh.coinAudio[Global.data_coinAudioId];

                    coinAudio.Play();

                    Global.data_coinAudioTime = 0;
                    // Advances the shared clip index and wraps it; with three clips the order is
                    // 0, 1, 2, 0.
                    if (Global.data_coinAudioId < coinMesh.coinAudio.Length - 1)
                    {

                        Global.data_coinAudioId++;

                    }
                    else
                    {

                        Global.data_coinAudioId = 0;

                    }

                }

                // The skill together with the stored doubleGold flag gives 4 coins. The skill
                // alone gives 2. The stored flag alone gives 2 for gold and 1 for white. With
                // neither, the coin goes through CoinApply.
                if (Global.DoubleGoldSkill && Global.data.DataReadBool("doubleGold", false))
                {

                    Global.data_coin += 4;

                }
                else if (Global.DoubleGoldSkill)
                {
					
					Global.data_coin += 2;
					
				}
                else if (Global.data.DataReadBool("doubleGold", false))
                {

                    if (coinKind == CoinKind.gold)
                    {

                        Global.data_coin += 2;

                    }
                    else if (coinKind == CoinKind.white)
                    {

                        Global.data_coin++;

                    }

                }
                else
                {

                    CoinApply(1);

                }
				
				Global.update_gameCoin =  true;
				
			}
 
            yield return null;

        } // end while 
	}



    /// <summary>
    /// Gold adds straight to data_coin. White builds up in data_whiteCoin and converts three to
    /// one: with 2 stored, one more white makes 3, which drops to 0 and adds one coin.
    /// </summary>
    void CoinApply(int _num)
    {

        if (coinKind == CoinKind.gold)
        {

            Global.data_coin += _num;

        }
        else if (coinKind == CoinKind.white)
        {

            Global.data_whiteCoin += _num;

            if (Global.data_whiteCoin >= 3)
            {

                Global.data_whiteCoin -= 3;

                Global.data_coin += 1;

            }

        }

    }
	
}
