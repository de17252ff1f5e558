/*
 * Enumerates enemy phases: Start, Attack, End and Up.
 */
using UnityEngine;

public enum EnemyState
{
    Start, Attack, End, Up
}
