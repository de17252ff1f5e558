using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The face popup of the dance shop (prefab "CanvasFaceSkin"): it shows the chosen face.
/// </summary>
public class PopupFaceSkin : MonoBehaviour
{
    public Sprite currentSprite;
    public bool isFaceSequence;
    public Image imgFace;

    public void RefreshContent()
    {
        imgFace.sprite = currentSprite;
    }
}
