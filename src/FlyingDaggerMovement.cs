/*
 * Gives each dagger a random animation playback speed between 1 and 4, since Random.value lies in
 * 0 to 1.
 */
using UnityEngine;

public class FlyingDaggerMovement : MonoBehaviour

{
    private void Start()
    {
        var daggerAnimator = GetComponent<Animator>();
        daggerAnimator.speed = Random.value * 3 + 1;
    }
}
