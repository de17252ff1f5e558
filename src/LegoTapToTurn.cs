/*
 * On the first mouse press, it hides the turn prompt at once and tweens this object to angleTarget
 * over 0.5 seconds. When the turn ends it shows the pull prompt and calls Game_Start; isRotate
 * makes it ignore later presses.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using PathCreation;
using UnityEngine;

public class LegoTapToTurn : MonoBehaviour
{
    private void OnMouseDown()
    {
        if (!this.isRotate)
        {
            this.isRotate = true;
            base.transform.DOLocalRotate(this.angleTarget, 0.5f, RotateMode.Fast).OnComplete(delegate
            {
                UIControl.Instance.Show_TapToPull(true);
                UIControl.Instance.Game_Start();
            });
            UIControl.Instance.Show_TapToTurn(false);
        }
    }

    private bool isRotate;

    [SerializeField]
    private Vector3 angleTarget;
}
