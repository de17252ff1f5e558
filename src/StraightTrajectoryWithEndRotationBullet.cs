using System.Collections;
using UnityEngine;

public static class StraightTrajectoryWithEndRotationBullet
{
    /// <summary>
    /// The hit target spins for half a second, then is hidden.
    /// </summary>
    public static IEnumerator ShowCor(GameObject target)
    {
        float _timeStart = Time.time;
        while (Time.time < _timeStart + 0.5f)
        {
            target.transform.Rotate(0f, 720f * Time.deltaTime, 0f);
            yield return null;
        }
        target.SetActive(false);
    }
}
