/*
 * Enumerates character states: None, OutGame, Free, Attack and Dead.
 */
using UnityEngine;

public enum Char_State
{
    None, OutGame, Free, Attack, Dead
}
