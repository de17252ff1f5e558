/*
 * Aims and fires the catapult at a target in two stages. Attack stores the target and turns the
 * arm toward it over half a second, then plays the attack animation and sound. Event_Attack flies
 * the TNT along a Bezier arc for one second to the stored target, hides it and shows one random
 * hit effect, and Event_AttackEnd clears isShoot and returns to idle. BubbleChat sets isShoot and
 * refuses to shoot while it is set, so one shot runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Catapult : MonoBehaviour
{
    [SerializeField] Animator anim;
    [SerializeField] Transform transTnt;
    [SerializeField] Transform transAtk;
    [SerializeField] List<GameObject> tnts;
    public bool isShoot = false;
    /// <summary>
    /// Keeps the target between Attack and Event_Attack, which takes no argument.
    /// </summary>
    Transform transtarget;
    public void Event_Attack()
    {
        StartCoroutine(IE_Shot(transTnt.position, transtarget));
    }
    public void Event_AttackEnd()
    {
        isShoot = false;
        anim.Play("idle", 0);
    }
    public void Attack(Transform _transTarget)
    {
        transtarget = _transTarget;
        StartCoroutine(IE_Rotate(_transTarget));
    }
    IEnumerator IE_Rotate(Transform _transTarget)
    {
        Quaternion startRotation = transAtk.rotation;
        // LookAt only yields the final rotation; the arm is put back so the turn can be blended.
        transAtk.LookAt(_transTarget.position);
        Quaternion facing = transAtk.rotation;
        transAtk.rotation = startRotation;

        float _timeStart = Time.time;
        while (Time.time < _timeStart + 0.5f)
        {
            // Elapsed time is doubled so the blend reaches 1 at 0.5 s; at 0.25 s the arm is
            // halfway round.
            transAtk.rotation = Quaternion.Lerp(startRotation, facing, (Time.time - _timeStart) * 2);
            yield return null;
        }
        // Snaps to the exact facing, as the last frame can end short of a full blend.
        transAtk.rotation = facing;
        anim.Play("atk", 0);

        SoundController.PlaySoundEffect(SoundController.Instance.Lego_Shoot);
    }
    IEnumerator IE_Shot(Vector3 _StartPos, Transform _transTarget)
    {
        float controlZ = 0f;
        // The second control point sits 40 units past the launcher in z, or 40 units short of the
        // target: launcher z 0 and target z 100 give 60.
        if (_transTarget.position.z < _StartPos.z)
        {
            controlZ = _StartPos.z + 40;
        }
        else
        {
            controlZ = _transTarget.position.z - 40;
        }
        Vector3 endPointPos = new Vector3(_transTarget.position.x, _StartPos.y, controlZ);
        float time_bullet = 1f;
        float _timeStart = Time.time;
        while (Time.time < _timeStart + time_bullet)
        {
            transTnt.position = BezierCurves.CalculatePointForRocket(_StartPos
               , _StartPos + new Vector3(0, 40, 0)
               , endPointPos + new Vector3(0, 10, 0)
               , _transTarget.position
               , (Time.time - _timeStart) / time_bullet);
            transTnt.LookAt(_transTarget.position);
            yield return null;
        }
        transTnt.position = _transTarget.position;

        SoundController.PlaySoundEffect(SoundController.Instance.Fx_Boom);
        transTnt.gameObject.SetActive(false);
        // The integer overload excludes its upper bound, so any effect in the list can be picked.
        tnts[Random.RandomRange(0, tnts.Count)].SetActive(true);
        StartCoroutine(StraightTrajectoryWithEndRotationBullet.ShowCor(_transTarget.gameObject));
    }
}
