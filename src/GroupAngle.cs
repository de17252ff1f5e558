/*
 * Enumerates angle groups: None, A_15_U and A_15_D.
 */
using UnityEngine;

public enum GroupAngle
{
    None, A_15_U, A_15_D
}
