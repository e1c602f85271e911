/*
 * Shows one randomly picked skill pickup under this object, limited to the skills whose flags are
 * true. OnEnable discards the current pickup, whether placeholder or previous spawn, then draws
 * until an allowed skill comes up. Update destroys the pickup once any global skill flag is set.
 */
using UnityEngine;

public class SkillShow : MonoBehaviour {
	
	
	public GameObject superBig;
	
	public GameObject superSmall;
	
	public GameObject superSuction;
	
	public GameObject superJump;

    public GameObject superFly;

	public GameObject defultSkill;

	public bool Big = true;

	public bool Small = true;

	public bool Suction = true;

	public bool Jump = true;

    public bool Fly = true;

	bool randomSwith;

    void OnEnable()
    {

        if (defultSkill)
        {

            Destroy(defultSkill);

        }


        // Without this early return, the draw loop below would never find an allowed skill and
        // would not end.
        if (!Big && !Small && !Suction && !Jump && !Fly)
        {

            return;

        }

        // Nothing sets randomSwith to false; the loop ends only through the return in an allowed
        // case.
        randomSwith = true;

        while (randomSwith)
        {

            // A draw for a disabled skill just repeats. With only Jump allowed, each pass has a
            // one in five chance, so about five passes are expected.
            switch (Random.Range(0, 5))
            {

                case 0:

                    //0
                    if (Big)
                    {

                        GameObject ts27 = (GameObject)Instantiate(superBig, transform.position, transform.rotation);

                        defultSkill = ts27;

                        defultSkill.transform.parent = transform;

                        return;

                    }

                    break;

                case 1:

                    //1
                    if (Small)
                    {

                        GameObject ts28 = (GameObject)Instantiate(superSmall, transform.position, transform.rotation);

                        defultSkill = ts28;

                        defultSkill.transform.parent = transform;

                        return;

                    }

                    break;

                case 2:

                    //2

                    if (Suction)
                    {

                        GameObject ts29 = (GameObject)Instantiate(superSuction, transform.position, transform.rotation);

                        defultSkill = ts29;

                        defultSkill.transform.parent = transform;

                        return;
                    }

                    break;

                case 3:

                    //3

                    if (Jump)
                    {

                        GameObject ts30 = (GameObject)Instantiate(superJump, transform.position, transform.rotation);

                        defultSkill = ts30;

                        defultSkill.transform.parent = transform;

                        return;
                    }

                    break;

                case 4:

                    //4

                    if (Fly)
                    {

                        GameObject ts31 = (GameObject)Instantiate(superFly, transform.position, transform.rotation);

                        defultSkill = ts31;

                        defultSkill.transform.parent = transform;

                        return;
                    }

                    break;

            }
        }
    }
			
	
	void Update () {

        // Checked every frame, so a pickup spawned on enable disappears as soon as any of these
        // skills turns on.
        if (Global.Skill_SuperBig || Global.Skill_SuperJump || Global.Skill_SuperSmall || Global.Skill_SuctionGold || Global.Skill_Fly)
        {

            if (defultSkill)
            {

                Destroy(defultSkill);

            }

        }
	}
}
