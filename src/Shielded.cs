/// <summary>
/// Timed shield. UnitStats subtracts each frame's delta time through UpdateGetTimeLeft and drops
/// the entry once the result is no longer positive, so Shielded(30) lasts about 30 seconds, and
/// DealDamage ignores damage while one is held.
/// </summary>
public class Shielded : Behavior {
    public Shielded(float timeduration) {
        this.timeleft = timeduration;
    }


    public bool active = false;
    public float timeleft;

    public Behaviors returnBehaviorID() {
        return Behaviors.Shielded;
    }

    public float UpdateGetTimeLeft(float timeReduce) {
        timeleft -= timeReduce;
        return timeleft;
    }

    public void setActive(bool t) {
        this.active = t;
    }

    public bool getActive() {
        return this.active;
    }
}
