using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

public class Movie_Tutorial : MonoBehaviour
{
    public void Event_End()
    {
        // These are called as animation events. UIControl.Instance is set in Awake and may be
        // missing here.
        bool flag = UIControl.Instance != null;
        if (flag)
        {
            UIControl.Instance.Game_Tut_On();
        }
    }

    public void Event_Sound_Jump()
    {
        bool flag = SoundController.Instance != null;
        if (flag)
        {
            SoundController.PlaySoundEffect(SoundController.Instance.Boss_Jump);
        }
    }
}
