/*
 * On the first mouse press on this collider, it turns the parent to angleTarget and hides the pull
 * prompt; isRotate makes it ignore later presses.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using PathCreation;
using UnityEngine;

public class LegoTapToPull : MonoBehaviour
{
    private void OnMouseDown()
    {
        if (!this.isRotate)
        {
            this.isRotate = true;
            // With distance at 0 the parent snaps to the angle at once and Game_Start is not
            // called from here. Otherwise a 0.5-second tween calls Game_Start when it finishes.
            if (this.distance == 0f)
            {
                base.transform.parent.localEulerAngles = this.angleTarget;
            }
            else
            {
                base.transform.parent.DOLocalRotate(this.angleTarget, 0.5f, RotateMode.Fast).OnComplete(delegate
                {
                    UIControl.Instance.Game_Start();
                });
            }
            UIControl.Instance.Show_TapToPull(false);
        }
    }

    private bool isRotate;

    [SerializeField]
    private Vector3 angleTarget;

    public float distance = 0f;
}
