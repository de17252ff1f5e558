/*
 * Moves a boss with coroutine jumps. Start records the home position. Hit_Start jumps to a random
 * spot up to 40 units right of home. Hit_Die, guarded by isDead, jumps back home, plays a random
 * celebration and ends the boss phase through InputMove.
 */
using System;
using System.Collections;
using DG.Tweening;
using MoreMountains.NiceVibrations;
using UnityEngine;
using Random = UnityEngine.Random;

public class Lego_Boss_1 : Lego_Boss
{
    [SerializeField] private Animator anim;
    
    private bool isDead;
    Vector3 _posStart;

    private void Start()
    {
        _posStart = transform.position;
    }

    private void Update()
    {
    }

    public override void Hit_Start()
    {
        Jump(true);
    }
    
    IEnumerator IE_Jump(Vector3 _StartPos, Vector3 _EndPos, bool isStart = false)
    {
        yield return new WaitForSeconds(0.8f);
        
        MMVibrationManager.Haptic(HapticTypes.MediumImpact, true, true, this);
        
        // The passed start is replaced by the position after the wait, so the arc begins wherever
        // the boss is then.
        _StartPos = transform.position;

        float _t = 0, _speedJump = 15;
        
        while (_t < 1)
        {
            yield return 0;

            // Each frame adds 15 × deltaTime; at 60 fps that is 0.25 per frame, so the jump takes
            // 4 frames.
            _t = Mathf.Min(_t + _speedJump * Time.deltaTime, 1);

            Vector3 Vec3Pos = Vector3.Lerp(_StartPos, _EndPos, _t);

            // The added height follows a sine arc that peaks at 3 units when t reaches 0.5 and
            // drops back to 0 at the end.
            Vec3Pos.y += Mathf.Sin(_t * Mathf.PI) * 3F;
            transform.position = Vec3Pos;
        }
    }
    
    [ContextMenu("Jump")]
    public void Jump(bool isStart = false)
    {
        StartCoroutine(IE_Jump(transform.position,
            new Vector3(_posStart.x + Random.Range(0, 40f), _posStart.y, _posStart.z), isStart));
    }
    
    [ContextMenu("IE_Die")]
    public override void Hit_Die()
    {
        Debug.Log(77);
        
        // Later hits are ignored, so the death sequence runs once.
        if (isDead)
            return;

        isDead = true;
        
        anim.SetTrigger("Jump");
        
        StartCoroutine(IE_Die());
    }

    IEnumerator IE_Die()
    {
        yield return new WaitForSeconds(0.8f);
        
        Vector3 _StartPos = transform.position, _EndPos = _posStart;
        
        MMVibrationManager.Haptic(HapticTypes.MediumImpact, true, true, this);
        
        float _t = 0, _speedJump = 15;
        
        while (_t < 1)
        {
            yield return 0;

            _t = Mathf.Min(_t + _speedJump * Time.deltaTime, 1);

            Vector3 Vec3Pos = Vector3.Lerp(_StartPos, _EndPos, _t);

            Vec3Pos.y += Mathf.Sin(_t * Mathf.PI) * 3F;
            transform.position = Vec3Pos;
        }
        
        // The integer Random.Range excludes its maximum, giving 0 or 1, so each animation has an
        // even chance.
        anim.SetTrigger(Random.Range(0, 2) == 0 ? "Back_Flip" : "Dance");

        // The boss's death ends the boss phase, and with it the level.
        InputMove.instance.Character_Boss_End(GameManager.Instance.Show_Game_End);
    }
}
