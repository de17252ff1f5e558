/*
 * Base for puzzles: a hit flag and a Hit method that subclasses override.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle : MonoBehaviour
{
    public bool isHit = false;

    public virtual void Hit(System.Action _action = null, bool _isVideo = false)
    {
    }
}
