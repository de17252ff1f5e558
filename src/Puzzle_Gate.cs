/*
 * Gate puzzle that plays a dynamite animation when hit, then disables its hit box and swings both
 * gate halves open with DOTween before running the caller's callback. OnEnable resets the hit
 * state, so an object that is shown again, such as a pooled one, can be hit anew.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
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
        isHit = false;
        hitBox.enabled = true;
    }

    /// <summary>
    /// Starts the dynamite animation; once it is over the gate opens and _action runs. _isVideo is
    /// ignored here.
    /// </summary>
    public override void Hit(System.Action _action, bool _isVideo)
    {
        action = _action;
        isHit = true;
        StartCoroutine(IE_TNT_start());
    }

    IEnumerator IE_TNT_start()
    {
        animTNT.Play("anim_tnt_01");
        WaitForSeconds _seconds = new WaitForSeconds(0.5f);
        // Polls every half second, so the wait can outlast the clip by up to 0.5 s, then waits
        // another 0.5 s.
        while (animTNT.isPlaying)
        {
            yield return _seconds;
        }
        yield return _seconds;
        hitBox.enabled = false;
        gateL.DOLocalRotate(new Vector3(0f, -90f, 0f), 0.5f);
        gateR.DOLocalRotate(new Vector3(0f, 90f, 0f), 0.5f);
        // The callback runs as soon as the 0.5 s rotations start, not after they finish.
        action?.Invoke();
        yield break;
    }
}
