using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UI_Build : MonoBehaviour
{
    public static UI_Build Instance;

    [SerializeField] private GameObject ui_build;
    [SerializeField] private Catapult catapult;

    [SerializeField] private MyIsland myIsland;
    [SerializeField] private EnemyIsland enemyIsland;

    /// <summary>
    /// Gold that building the island's next item costs.
    /// </summary>
    [SerializeField] private int costBuild = 500;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        Show_Home(false);
    }

    private void Show_Home(bool _active)
    {
        ui_build.SetActive(_active);
    }

    /// <summary>
    /// The short delay lets the state change settle before the camera moves; both camera changes
    /// run back to back and the view ends on cam_Follow_3. The island's next item is paid for first
    /// (nothing happens with too little gold or nothing left to build); the chest builds it, then the
    /// camera flies back.
    /// </summary>
    public void Button_Build_Show()
    {
        if (DataManager.Instance.playerData.gold < costBuild || !myIsland.Has_Next())
        {
            return;
        }
        UIControl.Instance.Update_Gold(-costBuild);
        GameManager.Instance.IsBuild = true;
        GameManager.Instance.GameState = GameState.Play;
        GameManager.Instance.UIState = UIState.PlayUI;
        DOVirtual.DelayedCall(0.025f, () =>
        {
            CameraManager.instance.Change(CameraManager.instance.cam_Follow_2);
            CameraManager.instance.Change(CameraManager.instance.cam_Follow_3);

            myIsland.SetStarFall(true);
            Show_Home(false);
            myIsland.chest.AutoBuilder(() => myIsland.Build_Next(Button_Build_Hide));
        });
    }

    public void Button_Build_Hide()
    {
        // The reverse path nests callbacks so the home state is restored only after both camera
        // moves finish.
        CameraManager.instance.Change(CameraManager.instance.cam_Follow_3, delegate
        {
            CameraManager.instance.Change(CameraManager.instance.cam_Follow_2, delegate
            {
                myIsland.SetStarFall(false);
                GameManager.Instance.IsBuild = false;
                GameManager.Instance.GameState = GameState.Home;
                GameManager.Instance.UIState = UIState.HomeUI;
                UI_Build.Instance.Show_Home(true);
                UIManager.Ins.ShowHome(true);
            });
        });
    }

    /// <summary>
    /// Starting an attack resets the win streak and moves the game into the Boom state before
    /// rockets are added and listeners are notified.
    /// </summary>
    public void Button_Build_Attack()
    {
        DataManager.Instance.playerData.WinStreak = 0;
        CameraManager.instance.CheckCam = false;
        Show_Home(false);
        GameManager.Instance.IsBuild = false;
        GameManager.Instance.GameState = GameState.Boom;
        GameManager.Instance.UIState = UIState.PlayUI;
        UIManager.Ins.ShowButtonBuild(false);

        enemyIsland.Show(true);
        enemyIsland.AddRocket();
        enemyIsland.RestartHealthBarEnemy();
        GameManager.Instance.OnAttack?.Invoke();
    }

    private void Attack_Done()
    {
        // The rockets turn physical and fire after a 1.2 second delay.
        DOVirtual.DelayedCall(1.2f, delegate
        {
            foreach (var item in myIsland.rocketList)
            {
                item.rb.useGravity = true;
                item.rb.isKinematic = false;
                item.Shoot();
            }
        });
    }

    public void Button_Shoot(Transform _transTarget)
    {
        catapult.Attack(_transTarget);
        enemyIsland.Rocket_Use();
    }

    /// <summary>
    /// The complete panel shows what the attack won (won when every target is down), at the level's
    /// gold rate; its Continue comes back through Attack_Home.
    /// </summary>
    public void Attack_End()
    {
        Show_Continue();
        var rate = UIControl.Instance.LevelComplete_GoldRate;
        UIManager.Ins.completePanel.Init(enemyIsland.isAllDead, DataManager.Instance.playerData.BuildComplete_Get()?.ratio ?? 0, enemyIsland.Reward(rate[GameManager.Instance.level % rate.Count]));
        UIManager.Ins.ShowComplete();
        GameManager.Instance.GameState = GameState.AttackAds;
    }

    /// <summary>
    /// After the attack: the enemy island hides and the home shows again; the level stays.
    /// </summary>
    public void Attack_Home()
    {
        enemyIsland.Show(false);
        UIManager.Ins.HideEndgame();
        GameManager.Instance.GameState = GameState.Home;
        GameManager.Instance.UIState = UIState.HomeUI;
        Show_Home(true);
        UIManager.Ins.ShowHome(true);
        UIManager.Ins.ShowButtonBuild(true);
    }

    /// <summary>
    /// After a rewarded ad, TNT is added before the attack starts, so the extra rocket is part of this
    /// attack; the ending panel closes one second later. The ad is offered once per level.
    /// </summary>
    public void Button_Ads_Attack()
    {
        MaxSdkManager.ins.ShowVideo(delegate
        {
            PlayerPrefs.SetInt("Continute_Attack_Enemy_" + GameManager.Instance.level, 1);
            Add_TNT();
            Button_Build_Attack();
            DOVirtual.DelayedCall(1f, delegate
            {
                UIManager.Ins.HideEndgame();
            });
        }, null, "TNT");
    }

    private void Add_TNT()
    {
        enemyIsland.AddRocketAds();
    }

    public void Show_Continue()
    {
        enemyIsland.Show_Continue();
    }
}
