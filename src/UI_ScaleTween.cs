using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opens a panel by scaling it up from nothing and closes it by scaling it down, in 0.25 s.
/// </summary>
public class UI_ScaleTween : MonoBehaviour
{
    public void Canvas_Active()
    {
        gameObject.SetActive(true);
        transform.DOKill(false);
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, 0.25f);
    }

    public void Canvas_UnActive()
    {
        transform.DOKill(false);
        transform.DOScale(Vector3.zero, 0.25f).OnComplete(() => gameObject.SetActive(false));
    }
}
