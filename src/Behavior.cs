    /// <summary>
    /// Interface pairing a Behaviors identifier with a float time update and an active flag.
    /// </summary>
    public interface Behavior
    {
        float UpdateGetTimeLeft  (float timeReduce);
        Behaviors returnBehaviorID();
        void setActive(bool t);
    bool getActive();
    
    
}
