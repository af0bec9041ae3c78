/*
 * Holds references to a star's background and sprite objects, used by StarScript.
 */
using UnityEngine;

public class StarObject : MonoBehaviour {

    public GameObject Background;
    public GameObject Sprite;
}
