/*
 * Enum of behavior identifiers, with Shielded as its single member.
 */
using UnityEngine;

public enum Behaviors{
    Shielded,
    
}
