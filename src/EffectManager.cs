/*
 * Keeps one persistent instance that holds the effect prefabs. Static CreateEffect overloads map
 * an EffectEnum to its prefab and instantiate it. The position and rotation overloads create an
 * unparented copy through the parent overload and then set its transform. An enum value with no
 * mapping, or whose prefab field is unassigned, makes creation throw.
 */
using System;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public static EffectManager Instance;

    public GameObject DeathEffect;
    public GameObject FireExplosionEffect;
    public GameObject ImpactEffect;
    public GameObject ImpactFireEffect;
    public GameObject ImpactLeavesEffect;
    public GameObject ShieldedEffect;


    // Use this for initialization
    private void Awake()
    {
        // The first instance becomes the shared one and survives scene loads; later copies remove
        // themselves at once, so the prefab references stay with the first.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Returns null for unmapped values and for mapped fields left empty, which CreateEffect turns
    /// into an exception.
    /// </summary>
    private static GameObject GetEnumValue(EffectEnum effect)
    {
        switch (effect)
        {
            case EffectEnum.DeathEffect:
                return Instance.DeathEffect;
            case EffectEnum.ImpactEffect:
                return Instance.ImpactEffect;
            case EffectEnum.ImpactFireEffect:
                return Instance.ImpactFireEffect;
            case EffectEnum.FireExplosionEffect:
                return Instance.FireExplosionEffect;
            case EffectEnum.ShieldedEffect:
                return Instance.ShieldedEffect;
            case EffectEnum.ImpactLeavesEffect:
                return Instance.ImpactLeavesEffect;
            default:
                return null;
        }
    }

    public static GameObject CreateEffect(EffectEnum effect, Vector2 position)
    {
        var gameObject = CreateEffect(effect, null);

        gameObject.transform.position = position;

        return gameObject;
    }

    public static GameObject CreateEffect(EffectEnum effect, Vector2 position, Quaternion rotation)
    {
        var gameObject = CreateEffect(effect, null);

        gameObject.transform.position = position;
        gameObject.transform.rotation = rotation;

        return gameObject;
    }

    public static GameObject CreateEffect(EffectEnum effect, Transform parent = null)
    {
        var value = GetEnumValue(effect);
        if (value != null)
        {
            // Without a parent the copy lands in the scene root; with one it is attached under
            // that transform.
            return parent == null ? Instantiate(value) : Instantiate(value, parent);
        }

        throw new ArgumentOutOfRangeException("effect", effect, null);
    }
}
