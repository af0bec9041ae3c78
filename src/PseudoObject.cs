/*
 * Serializable placement record with a local position, rotation and scale, plus the index of the
 * prefab to spawn; the default scale of 1,1 keeps the prefab's size.
 */
using System;
using UnityEngine;

[Serializable]
public class PseudoObject
{
    public Vector2 position;
    public Quaternion rotation;
    public Vector2 scale = new Vector2(1, 1);
    public int prefabIndex;
}
