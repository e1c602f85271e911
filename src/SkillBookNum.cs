/*
 * Pushes a stored count into a NumberSprite each time this object is enabled, picked by myKind.
 * The fly kind reads the "longFly" key, and missing keys show 0.
 */
using UnityEngine;


public class SkillBookNum : MonoBehaviour {
	
	
	public NumberSprite num;
	
	public kind myKind;
	
	public enum kind	{
		
		
		skillBook,
		score5,
		fly,
		
		
	}

    void OnEnable()
    {

        switch (myKind)
        {

            case kind.fly:

                num.Refresh(Global.data.DataReadInt("longFly", 0));

                break;

            case kind.score5:

                num.Refresh(Global.data.DataReadInt("score5", 0));
                break;

            case kind.skillBook:

                num.Refresh(Global.data.DataReadInt("skillBook", 0));


                break;
        }


    }

	
	void Update () {
		
	}
}
