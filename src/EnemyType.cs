/*
 * Enumerates enemy kinds: Walk, Archer and Boss.
 */
using UnityEngine;

public enum EnemyType
{
    Walk, Archer, Boss
}
