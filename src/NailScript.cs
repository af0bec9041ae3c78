/*
 * Trigger hazard. A living Player that touches it is destroyed unless god mode is on or the player
 * has an active Shielded behavior. The kill plays a pop sound and a death effect, switches the
 * nail to its death sprite and shows the end screen. A Mob that touches it has its HP set to 0.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class NailScript : MonoBehaviour
{
    public Sprite death_by_NAIL;

    private SpriteRenderer m_Renderer;

    // Use this for initialization
    private void Start()
    {
        m_Renderer = GetComponent<SpriteRenderer>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            if (other.GetComponent<UnitStats>().HpCurrent > 0
                && other.gameObject != null
                && !GameManager.Instance.ops.godMode
                && other.GetComponent<UnitStats>().getBehaviorCount(Behaviors.Shielded) == 0)
            {
                SoundManager.SoundAt(AudioClipEnum.BalloonPopAndDeath, transform.position);
                Destroy(other.gameObject);
                var deathEffect = EffectManager.CreateEffect(EffectEnum.DeathEffect, transform.position);
                // Moves the effect up by 1.2 times the nail's vertical scale.
                deathEffect.transform.Translate(Vector3.up * transform.localScale.y * 1.2f);
                m_Renderer.sprite = death_by_NAIL;
                GuiManager.ShowEndScreen("You deflated");
            }
        }
        else if (other.gameObject.tag.Equals("Mob"))
        {
            other.GetComponent<UnitStats>().HpCurrent = 0;
        }
    }
}
