using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Puzzle_Gate : Puzzle
{
    [SerializeField] Animation animTNT;
    [SerializeField] Transform transTnt;
    [SerializeField] Collider hitBox;
    [SerializeField] Transform gateL;
    [SerializeField] Transform gateR;
    System.Action action;


    void OnEnable()
    {
    }

    /// <summary>
    /// _action and _isVideo are ignored here; a hit only starts the dynamite animation.
    /// </summary>
    public override void Hit(System.Action _action, bool _isVideo)
    {
        StartCoroutine(IE_TNT_start());
    }

    IEnumerator IE_TNT_start()
    {
        animTNT.Play("anim_tnt_01");
        WaitForSeconds _seconds = new WaitForSeconds(0.5f);
        // Polls every half second until the animation ends, then waits one more half second.
        while (animTNT.isPlaying)
        {
            yield return _seconds;
        }
        yield return _seconds;
        yield break;
    }
}
