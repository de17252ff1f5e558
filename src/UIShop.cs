using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class UIShop : MonoBehaviour
{
    [SerializeField] private Text txtPrice;
    [SerializeField] private GameObject btnUnlock;
    [SerializeField] private GameObject btnAdsUnlock;
    [SerializeField] private GameObject uiSkin;
    [SerializeField] private GameObject uiHome;
    [SerializeField] private GameObject txt;
    /// <summary>
    /// Public so other scripts can fade or block the unlock controls through its alpha and
    /// interactable flags.
    /// </summary>
    public CanvasGroup grUnlock;

    [SerializeField] private List<PlayerSkin> texturePlayer;
    [SerializeField] private List<Transform> skinContainers;
    [SerializeField] private List<GameObject> listDots;
    [SerializeField] private GameObject skinItem;

    /// <summary>
    /// Holds at most one SkinItem per Skin_Type; Dictionary.Add with a key already present throws,
    /// while the indexer overwrites.
    /// </summary>
    private Dictionary<Skin_Type, SkinItem> dicSkin;
    private SkinItem skinPicked;
    private SkinItem skinPickedDefault;
    private PlayerSkin skinDefault;

    public List<int> priceRandom;
    public int curTab = 0;

    public GameObject btnNext;
    public GameObject btnPrev;
    public RectTransform contentContainer;

    private bool _isFistShow;

    public void StartShop()
    {
    }

    public void Refresh()
    {
    }

    public void GetCurTab()
    {
    }

    public void Show_Skin(SkinItem _skinItem, bool showTick = true, bool isUse = false, bool isRoll = false)
    {
    }

    public void Button_Skins_Show()
    {
    }

    public void Button_Skins_Hide()
    {
    }

    public void Button_Buy_Gold()
    {
    }

    public void Button_Buy_Ads()
    {
    }

    public void AddCoin()
    {
    }

    public void UnLockRandom()
    {
    }

    private void SetBtnUnlockRandomStage()
    {
    }

    /// <summary>
    /// As an iterator this does nothing when called directly and must be started with
    /// StartCoroutine; it waits one frame, then ends.
    /// </summary>
    private IEnumerator ChooseRandom()
    {
        yield return null;
    }

    private void Skin_Unlock()
    {
    }

    /// <summary>
    /// The ContextMenu attribute lets Next be run from this component's context menu in the Unity
    /// Editor without entering Play mode.
    /// </summary>
    [ContextMenu("Next")]
    public void Next()
    {
    }

    public void NextTab()
    {
    }

    public void PrevTab()
    {
    }

    public void SetTab(int tab)
    {
    }

    private void OpenFirstTabSkin()
    {
    }

    public void OnRefreshBoard()
    {
    }

    public void RefreshShop()
    {
    }

    public void RefreshShopOpen()
    {
    }
}
