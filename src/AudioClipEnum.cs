/*
 * Lists the sound clips the game can name, one constant per sound.
 */
using UnityEngine;

public enum AudioClipEnum
{
    BalloonPopAndDeath,
    Jump,
    Win,
    Pickup,
    RabbitBlast
}
