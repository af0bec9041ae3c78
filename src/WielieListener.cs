/*
 * Forwards player events to the score keeper's counters: jumps, collisions, damage taken and
 * healed, and pickups. Each typed pickup also raises the general pickup count.
 */
using UnityEngine;

public class WielieListener : MonoBehaviour {
    private ScoreKeeper _scoreKeeper;

	void Start () {
        // Cached in Start, so these handlers need Start to have run before they are called.
        _scoreKeeper = ScoreKeeper.Instance;
	}
	
    public void OnPickup() {
        _scoreKeeper.PickupsCollected++;
    }

    public void OnPickupShield() {
        OnPickup();
        _scoreKeeper.ShieldsCollected++;
    }

    public void OnPickupPump() {
        OnPickup();
        _scoreKeeper.PumpsCollected++;
    }

    public void OnPickupClock() {
        OnPickup();
        _scoreKeeper.ClocksCollected++;
    }

    public void OnJump() {
        _scoreKeeper.Jumps++;
    }

    public void OnCollision() {
        _scoreKeeper.Collisions++;
    }

    public void OnDamage(float damage) {
        _scoreKeeper.DamageTaken += damage;
    }

    public void OnHeal(float heal) {
        _scoreKeeper.DamageHealed += heal;
    }
}
