/*
 * Links one goal row on the win screen to its star display and its label text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoalObject : MonoBehaviour
{
    public StarObject star;
    public Text GoalText;
}
