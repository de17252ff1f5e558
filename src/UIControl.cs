/*
 * Switches the game's UI between the home, tutorial, gameplay and complete states, and keeps the
 * gold and level labels up to date. Game_Start starts a level only once: it moves to the gameplay
 * panels and starts CharacterLego. Game_Complete raises the saved level, pays gold through
 * Gold_Earn and shows the complete panel. Update_Gold adds to the player's gold and redraws the
 * label. Loading_Hide fades out the loading overlay, and Button_TapToStart clears it at once.
 */
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class UIControl : MonoBehaviour
{
    public static UIControl Instance;

    [SerializeField]
    private Text txtGold;

    [SerializeField]
    private GameObject panelLose;

    [SerializeField]
    private Text txtLevel;

    public GameObject uiComplete;

    public GameObject uiTut;

    public GameObject uiGameplay;

    public GameObject uiGo;

    public CanvasGroup imgLoading;

    public GameObject uiHome;

    public GameObject uiTapToTurn;

    public GameObject uiTapToPull;

    [SerializeField]
    private Animation animGold;

    private void Awake()
    {
        UIControl.Instance = this;
        // The Lego level's win (CharacterLego posts it at the finish) is this panel's complete.
        EventDispatcher.CacheEvent[EventID.ShowPopupWin.ToString()] = p => this.Game_Complete();
    }

    public void Update_level(int _lv)
    {
        if (this.txtLevel != null)
        {
            this.txtLevel.text = "LEVEL " + _lv.ToString();
        }
    }

    public void Update_Gold(int _value)
    {
        // The value is added before the redraw, so Update_Gold(0) only refreshes the label. Only a
        // positive value restarts the gold animation and logs an earn event.
        DataManager.Instance.playerData.gold += _value;
        if (this.txtGold != null)
        {
            this.txtGold.text = DataManager.Instance.playerData.gold.ToString();
        }
        if (_value > 0)
        {
            if (this.animGold != null)
            {
                if (this.animGold.isPlaying)
                {
                    this.animGold.Stop();
                }
                this.animGold.Play();
            }
            FirebaseManager.Instance.Event_Earn_Virtual_Currency(_value, "reward");
        }
    }

    public void Game_Lose(bool _b = true)
    {
        // Shows the lose panel by default; passing false hides it.
        this.panelLose.SetActive(_b);
    }

    public void Game_Tut()
    {
        // Unlike Game_Tut_On, this shows the go panel and both tap prompts, hides gameplay, and
        // sets the loading overlay's alpha to zero.
        this.uiHome.SetActive(false);
        this.uiTut.SetActive(true);
        this.uiGameplay.SetActive(false);
        this.uiGo.SetActive(true);
        this.uiComplete.SetActive(false);
        this.uiTapToTurn.SetActive(true);
        this.uiTapToPull.SetActive(true);
        // Levels are shown 1-based, so level 0 (the first) displays "LEVEL 1".
        this.Update_level(DataManager.Instance.playerData.level + 1);
        this.imgLoading.alpha = 0f;
    }

    public void Game_Tut_On()
    {
        this.uiHome.SetActive(false);
        this.uiTut.SetActive(true);
        this.uiGameplay.SetActive(true);
        this.uiGo.SetActive(false);
        this.uiComplete.SetActive(false);
        this.uiTapToTurn.SetActive(false);
        this.uiTapToPull.SetActive(false);
        this.Update_level(DataManager.Instance.playerData.level + 1);
    }

    // A level starts once: the lever the turn piece prompts (or a turn after the lever) only turns.
    private bool isStarted;

    public void Game_Start()
    {
        if (this.isStarted)
        {
            return;
        }
        this.isStarted = true;
        // Logs the level start with the 1-based level and the current gold, then switches the
        // panels and starts CharacterLego.
        FirebaseManager.Instance.Event_Level_Start(DataManager.Instance.playerData.level + 1, DataManager.Instance.playerData.gold);
        this.Game_Play();
        CharacterLego.Instance.Game_Start();
    }

    public void Game_Play()
    {
        this.uiHome.SetActive(false);
        this.uiTut.SetActive(false);
        this.uiGameplay.SetActive(true);
        this.uiGo.SetActive(false);
        this.uiComplete.SetActive(false);
        this.Update_level(DataManager.Instance.playerData.level + 1);
    }

    public void Game_Shop(bool _b)
    {
        PlayerPrefs.SetInt("Tut", 1);
        // Opening the shop fades the home panel to 0 over 0.5 seconds and stops it from taking
        // raycasts. Closing fades it back to 1 and lets it take raycasts again. The Tut flag is
        // saved either way.
        this.uiHome.GetComponent<CanvasGroup>().DOFade(_b ? 0f : 1f, 0.5f);
        this.uiHome.GetComponent<CanvasGroup>().blocksRaycasts = !_b;
    }

    public void Game_Complete()
    {
        // The win that reaches here (CharacterLego's, DragDrop's) has logged its game_complete.
        DataManager.Instance.playerData.level++;
        // Gold_Earn reads the level after the increment. With 5 rates, finishing level 4 raises
        // the level to 5, and the reward comes from entry 0.
        this.uiHome.GetComponent<CanvasGroup>().alpha = 0f;
        FirebaseManager.Instance.LogEvent("end_level");
        this.Gold_Earn();
        SoundController.PlaySoundEffect(SoundController.Instance.Game_Win);
        this.uiHome.SetActive(false);
        this.uiTut.SetActive(false);
        this.uiGameplay.SetActive(false);
        this.uiGo.SetActive(false);
        this.uiComplete.SetActive(true);
        // Play_Complete runs as a coroutine owned by this component, so it stops if this object is
        // disabled or destroyed.
        base.StartCoroutine(GameManager.Instance.Play_Complete());
    }

    public void Loading_Hide()
    {
        base.StartCoroutine(this.IE_Loading_Hide());
    }

    private IEnumerator IE_Loading_Hide()
    {
        float delay = 0f;
        // With delay at 0, the first check goes negative whenever Time.deltaTime is positive, so
        // the fade starts without waiting a frame.
        while ((delay -= Time.deltaTime) >= 0f)
        {
            yield return null;
        }
        this.imgLoading.DOFade(0f, 0.5f).OnComplete(delegate
        {
            // After the 0.5-second fade, the overlay is deactivated, TrackingComplete is saved as
            // 1 and the level label is redrawn.
            this.imgLoading.gameObject.SetActive(false);
            PlayerPrefs.SetInt("TrackingComplete", 1);
            this.Update_level(DataManager.Instance.playerData.level + 1);
        });
        yield return null;
    }

    public void Button_TapToStart()
    {
        PlayerPrefs.SetInt("Tut", 1);
        // This only makes the overlay invisible; unlike after Loading_Hide, its GameObject stays
        // active.
        this.imgLoading.alpha = 0f;
    }

    public void Gold_Earn()
    {
        // The modulo cycles the rate list. With 5 entries, level 7 uses index 2. An empty
        // list throws DivideByZeroException.
        this.Update_Gold(DataManager.Instance.EarningReward(this.LevelComplete_GoldRate[DataManager.Instance.playerData.level % this.LevelComplete_GoldRate.Count]));
    }

    public void Show_TapToTurn(bool _b)
    {
        this.uiTapToTurn.SetActive(_b);
    }

    public void Show_TapToPull(bool _b)
    {
        this.uiTapToPull.SetActive(_b);
    }

    public void Button_Show_Debug_Ads()
    {
        MaxSdk.ShowMediationDebugger();
    }
}
