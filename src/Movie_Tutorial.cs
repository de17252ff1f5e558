/*
 * Two public callbacks: one switches the UI to the in-tutorial layout through Game_Tut_On, the
 * other plays the jump sound. Each does nothing while its singleton is null.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

public class Movie_Tutorial : MonoBehaviour
{
    public void Event_End()
    {
        if (UIControl.Instance != null)
        {
            UIControl.Instance.Game_Tut_On();
        }
    }

    public void Event_Sound_Jump()
    {
        if (SoundController.Instance != null)
        {
            SoundController.PlaySoundEffect(SoundController.Instance.Boss_Jump);
        }
    }
}
