/*
 * Enum of character skin properties; None comes first, with the default value 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public enum Property_CharSkin
{
        None,
        Move_Speed,
        Range,
        Gold,
}
