/*
 * Enum naming six visual effects, such as death, impact, fire and shield effects.
 */
using UnityEngine;

public enum EffectEnum
{
    DeathEffect,
    ImpactEffect,
    ImpactFireEffect,
    FireExplosionEffect,
    ShieldedEffect,
    ImpactLeavesEffect
}
