/*
 * Enumerates dance kinds: DEFAULT, Idle and nine Win variants.
 */
using UnityEngine;

public enum Dance_Type
{
    DEFAULT, Win, Win1, Win2, Win3, Win4, Win5, Win6, Win7, Win8, Idle
}
