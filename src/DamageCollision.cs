/*
 * Damages units tagged Player or Mob that touch this trigger. Entering gives a single hit and also
 * scales the unit's velocity. While a living Player stays inside, it takes damage at a per-second
 * rate unless onEnterOnly is set. Each hit spawns an impact effect chosen by this object's own
 * tag, and the object can destroy itself once no camera renders it.
 */
using UnityEngine;

public class DamageCollision : MonoBehaviour
{
    public int damage = 1;
    public bool removeOnHidden;

    public bool
        onEnterOnly;

    /// <summary>
    /// Multiplier applied to both velocity components on each entering hit; 0.5 halves speed, 1
    /// leaves it unchanged and 0 stops the unit.
    /// </summary>
    public float movementFractionPenatlyPerHit;

    private void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player") || other.gameObject.tag.Equals("Mob"))
        {
            other.GetComponent<UnitStats>().DealDamage(damage);
            PlayHitEffect(other);
            
            var v = other.GetComponent<Rigidbody2D>().velocity;
            v.x = v.x * movementFractionPenatlyPerHit;
            v.y = v.y * movementFractionPenatlyPerHit;
            other.GetComponent<Rigidbody2D>().velocity = v;
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player") && other.GetComponent<UnitStats>().HpCurrent > 0 && !onEnterOnly)
        {
            // Scaling by deltaTime turns damage into a per-second rate, so damage 1 removes about
            // 1 HP per second of contact at any frame rate.
            other.GetComponent<UnitStats>().DealDamage(damage*Time.deltaTime);
            
            // True on the frame that passes a whole second, so the effect plays once a second.
            if (Time.time % 1 < Time.deltaTime)
            {
                PlayHitEffect(other);
            }
        }
    }

    private void PlayHitEffect(Collider2D other)
    {
        GameObject effect;
        if (tag == "Projectile")
        {
            effect = EffectManager.CreateEffect(EffectEnum.ImpactFireEffect);
            // Parenting to the hit unit keeps the effect following it; the leaves effect is left
            // unparented in world space.
            effect.transform.parent = other.transform;
        }
        else if (tag == "tree")
        {
            effect = EffectManager.CreateEffect(EffectEnum.ImpactLeavesEffect);
        }
        else
        {
            effect = EffectManager.CreateEffect(EffectEnum.ImpactEffect);
            effect.transform.parent = other.transform;
        }

        // Places the effect on the edge of the hit collider nearest this object's center.
        effect.transform.position = other.bounds.ClosestPoint(transform.position);
        effect.transform.rotation = Quaternion.identity;
    }

    private void OnBecameInvisible()
    {
        if (removeOnHidden)
        {
            Destroy(gameObject);
        }
    }
}
