/*
 * Trigger handler for one side of the hero. Only the Down collider reacts: top or grass tags call
 * hero.CollisionFont and myAction.BackRoof, and slope_01 calls IfUphill. It does nothing while
 * dead, flying or super-big.
 */
using UnityEngine;

public class HeroCollider : MonoBehaviour
{
    public HeroLogic hero;
    public Position myPosition;

    public enum Position
    {
        Left,
        Right,
        Down
    }

    void Start()
    {
    }

    void OnTriggerEnter(Collider collider)
    {
        if (Global.Die || Global.Skill_Fly || Global.Skill_SuperBig)
        {
            return;
        }

        if (myPosition == Position.Down)
        {
            if (collider.CompareTag("tag_top") || collider.CompareTag("tag_grass"))
            {
                hero.CollisionFont();
                hero.myAction.BackRoof();
            }

            if (collider.CompareTag("slope_01"))
            {
                // The hero's current direction from GetWay is passed so the slope logic can judge
                // uphill against it.
                hero.myAction.IfUphill(hero.GetWay());
            }
        }
    }
}
