/*
 * Health and timed behaviours for a unit. Each frame it handles the first drop to zero or below
 * once and otherwise clamps health to HpMax. It also ages every behaviour by the frame time, drops
 * the expired ones, and shows or removes a shield effect to match. DealDamage lowers health only
 * outside god mode and while no Shielded behaviour is held, then reports the damage and plays the
 * hurt animation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UnitStats : MonoBehaviour
{
    public bool dead = false;
	public int Highscore;

    public List<Behavior> behaviorList = new List<Behavior>();

    public float HpCurrent = 100;
    public float HpMax = 100;

    GameObject shieldeffect;
    [SerializeField] AudioSource levelAudio;

    void Update() {
        if (HpCurrent <= 0 && !dead) {
            if (HpCurrent < 0) {
                if (levelAudio != null) levelAudio.Stop();
                HpCurrent = 0;
			}
			// The player is destroyed two seconds after the death trigger; other units are
			// destroyed at once with an explosion effect.
			if (tag == "Player")
			{
				if (!GameManager.Instance.ops.godMode)
				{
					gameObject.GetComponent<Animator>().SetTrigger("Dead");
					EffectManager.CreateEffect(EffectEnum.DeathEffect, transform.position);
					SoundManager.SoundAt(AudioClipEnum.BalloonPopAndDeath, transform.position);
					Destroy(gameObject, 2f);
				}
			}
			else
			{
				EffectManager.CreateEffect(EffectEnum.FireExplosionEffect, transform.position);
				Destroy(gameObject);
			}
			// Set even in god mode, so this block runs at most once per unit.
			dead = true;
		}
        else if (HpCurrent > HpMax){
            HpCurrent = HpMax;
        }

        // Each behaviour's timer drops by the frame time, e.g. a shield created with 30 is removed
        // on the frame its time falls to 0 or below.
        behaviorList = behaviorList.Where(e => e.UpdateGetTimeLeft(Time.deltaTime) > 0).ToList();

        if(getBehaviorCount(Behaviors.Shielded) > 0) {
            if(shieldeffect == null){
                // Created only when none exists, and destroyed once no shield remains.
                shieldeffect = EffectManager.CreateEffect(EffectEnum.ShieldedEffect, this.transform);
            }
        } else if(shieldeffect != null){
            Destroy(shieldeffect);
        }
    }

    public int getBehaviorCount(Behaviors type){
        return behaviorList.Count(e => e.returnBehaviorID() == type);
    }

    public void DealDamage(float damageAmount)
    {
        if (!GameManager.Instance.ops.godMode)
        {
            if (behaviorList.All(e => e.returnBehaviorID() != Behaviors.Shielded))
            {
                HpCurrent = HpCurrent - damageAmount;
                GetComponent<WielieListener>().OnDamage(damageAmount);
                GetComponent<Animator>().SetTrigger("Hurt");
			}
        }
    } 
}
