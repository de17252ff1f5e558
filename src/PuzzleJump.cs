/*
 * Behavior-free component exposing a jump force vector and a buff flag.
 */
using UnityEngine;

public class PuzzleJump : MonoBehaviour
{
    public Vector3 forceJump;
    public bool isBuff;
}
