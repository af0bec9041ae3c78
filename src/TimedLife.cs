/*
 * Destroys the object LifeTime seconds after start, and half a second earlier fires the Dead
 * trigger on its Animator, if it has one.
 */
using System.Collections;
using UnityEngine;

public class TimedLife : MonoBehaviour {
    public float LifeTime = 0.7f;
    public bool DeathAnimation = false;

    void Start() {
        Destroy(gameObject, LifeTime);
        StartCoroutine(TimedDeathAnimation());
    }

    IEnumerator TimedDeathAnimation()
    {
        yield return new WaitForSeconds(LifeTime - 0.5f);
        if (GetComponent<Animator>() != null) GetComponent<Animator>().SetTrigger("Dead");
    }
}
