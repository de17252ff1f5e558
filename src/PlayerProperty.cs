/*
 * Two enums: zombie kinds with None fixed at 0, and four property names.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ZombieType
{
    None = 0,
    Zombie,
    Zombie_Hat,
    Dog,
    Boss
}

public enum Property
{
    ShieldTime,
    MoveSpeed,
    AttackRange,
    BulletCap
}
