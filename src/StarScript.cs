/*
 * Shows the stars earned for three goals plus a special goal. ShowStars reads GoalManager's
 * completion flags and toggles each star's sprite, while Get maps the indices 0 to 3 onto the same
 * four objects.
 */
using UnityEngine;

public class StarScript : MonoBehaviour
{
    public GameObject GoalOne;
    public GameObject GoalTwo;
    public GameObject GoalThree;
    public GameObject SpecialGoal;

    public void ShowStars()
    {
        // Flags are read in order as goal one, two, three, then special; an array with fewer than
        // four entries throws.
        bool[] goal = GoalManager.Instance.GetCompleted();
        // Passing true lets GetComponentInChildren also find StarObject on inactive children.
        GoalOne.GetComponentInChildren<StarObject>(true).Sprite.SetActive(goal[0]);
        GoalTwo.GetComponentInChildren<StarObject>(true).Sprite.SetActive(goal[1]);
        GoalThree.GetComponentInChildren<StarObject>(true).Sprite.SetActive(goal[2]);
        SpecialGoal.GetComponentInChildren<StarObject>(true).Sprite.SetActive(goal[3]);

    }

    public GameObject Get(int i)
    {
        switch (i)
        {
            case 0:
                return GoalOne;
            case 1:
                return GoalTwo;
            case 2:
                return GoalThree;
            case 3:
                return SpecialGoal;
            default:
                // Any index outside 0 to 3 throws, matching the four goal slots.
                throw new System.IndexOutOfRangeException();
        }
    }

}
