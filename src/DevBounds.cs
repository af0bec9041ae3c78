/*
 * Stores an offset and size pair set in the inspector, with no behavior of its own.
 */
using UnityEngine;

public class DevBounds : MonoBehaviour
{

    public Vector2 offset;
    public Vector2 size;
}
