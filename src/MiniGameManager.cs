using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hub behind the minigame spin button: the button is locked below level lvUnlock, spins once per
/// opening, and toggles the spin panel through its UI_ScaleTween.
/// </summary>
public class MiniGameManager : MonoBehaviour
{
    [SerializeField]
    private List<Sprite> sprMode;
    [SerializeField]
    private Animation animSpin;
    [SerializeField]
    private Image imgModeCur;
    [SerializeField]
    private CanvasGroup groupSpin;
    [SerializeField]
    private Image imgModeBtn;
    [SerializeField]
    private GameObject objLock;
    [SerializeField]
    private Text txtLv;

    private int lvUnlock = 5;
    private bool isSpin;
    private bool isShow;
    private bool isLock;
    private int modeCur;

    public static MiniGameManager Instance;

    [SerializeField]
    private List<MinigameItem> minigame;

    [ContextMenu("Random")]
    public void Button_Spin()
    {
        // A spin already in progress or a level below lvUnlock ignores the press; IE_Start clears
        // isSpin when the picked mode opens.
        if (isSpin || GameManager.Instance.level + 1 < lvUnlock)
        {
            return;
        }
        isSpin = true;
        // The icon cycling stops, so the spun mode's icon stays shown.
        StopAllCoroutines();
        // The roll draws from sprMode.Count, but the switch reads only indices 0 to 2. Roll 0
        // shows mode 1, roll 1 shows mode 2, and any other roll shows mode 0. sprMode and minigame
        // need at least three entries each.
        switch (UnityEngine.Random.Range(0, sprMode.Count))
        {
            case 0:
                imgModeCur.sprite = sprMode[1];
                modeCur = 1;
                UnityEngine.Object.Instantiate<GameObject>(minigame[1].objEff);
                break;
            case 1:
                imgModeCur.sprite = sprMode[2];
                modeCur = 2;
                UnityEngine.Object.Instantiate<GameObject>(minigame[2].objEff);
                break;
            default:
                imgModeCur.sprite = sprMode[0];
                modeCur = 0;
                UnityEngine.Object.Instantiate<GameObject>(minigame[0].objEff);
                break;
        }
        FirebaseManager.Instance.LogEvent("screen_view", "screen_name", "RotationMinigameFullScreen");
        this.animSpin.Play();
        // Randomly mirrors the spin animation on X. Rolls 0 to 5 keep scale 1 and rolls 6 to 9
        // flip it, so about 60% of spins are not mirrored.
        this.animSpin.transform.localScale = new Vector3((UnityEngine.Random.Range(0, 10) <= 5) ? 1 : -1, 1f, 1f);
        UI_ScaleTween scaleTween = this.groupSpin.GetComponent<UI_ScaleTween>();
        // A spin started while the panel is open closes the panel, which keeps isShow in step with
        // the canvas.
        if (isShow)
        {
            isShow = false;
            scaleTween.Canvas_UnActive();
        }
        StartCoroutine(IE_Start());
    }

    private void Awake()
    {
        Instance = this;
    }

    public void Close()
    {
        // The hub is hidden before the home screen is shown.
        gameObject.SetActive(false);
        UIManager.Ins.ShowHome(true);
        UIManager.Ins.ShowTopBar(true);
        FirebaseManager.Instance.LogEvent("screen_view", "screen_name", "RotationMinigameFullScreen");
    }

    /// <summary>
    /// Refreshes the lock visuals only when the lock state changes, then toggles the spin panel
    /// once the level is reached.
    /// </summary>
    public void Open_Mode()
    {
        UI_ScaleTween scaleTween = groupSpin.GetComponent<UI_ScaleTween>();
        minigame.ForEach(x => x.LoadData(GameManager.Instance.level + 1));
        if (GameManager.Instance.level + 1 < lvUnlock)
        {
            if (!isLock)
            {
                isLock = true;
                imgModeBtn.color = Color.gray;
                imgModeBtn.GetComponent<RectTransform>().localScale = new Vector3(0.93f, 0.93f, 1f);
                objLock.SetActive(true);
                txtLv.text = string.Format("Level {0}", lvUnlock);
            }
        }
        else
        {
            if (isLock)
            {
                isLock = false;
                imgModeBtn.color = Color.white;
                imgModeBtn.GetComponent<RectTransform>().localScale = new Vector3(1.1f, 1.1f, 1f);
                objLock.SetActive(false);
                // Icon cycling starts only when the button goes from locked to unlocked. isLock
                // starts false, so a player already at lvUnlock on the first call never starts it.
                StartCoroutine(IE_RandomIcon());
            }
            // While a spin runs, the panel toggle is disabled.
            if (!isSpin)
            {
                if (!isShow)
                {
                    isShow = true;
                    scaleTween.Canvas_Active();
                }
                else
                {
                    isShow = false;
                    scaleTween.Canvas_UnActive();
                }
            }
        }
    }

    /// <summary>
    /// Runs until a spin, or until the component is disabled or destroyed, swapping the icon every
    /// 0.5 s with the same index mapping as Button_Spin.
    /// </summary>
    private IEnumerator IE_RandomIcon()
    {
        while (true)
        {
            switch (UnityEngine.Random.Range(0, sprMode.Count))
            {
                case 0:
                    imgModeCur.sprite = sprMode[1];
                    break;
                case 1:
                    imgModeCur.sprite = sprMode[2];
                    break;
                default:
                    imgModeCur.sprite = sprMode[0];
                    break;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    public void Button_Close()
    {
        UI_ScaleTween scaleTween = this.groupSpin.GetComponent<UI_ScaleTween>();
        if (isShow)
        {
            isShow = false;
            scaleTween.Canvas_UnActive();
        }
    }

    /// <summary>
    /// When the spin stops, the picked mode opens and the spinner can spin again. The minigames are
    /// the play modes after Normal, so mode 0 starts PlayMode 1.
    /// </summary>
    private IEnumerator IE_Start()
    {
        yield return new WaitUntil(() => !animSpin.isPlaying);
        isSpin = false;
        minigame[modeCur].Button_Start(modeCur + 1);
    }
}
