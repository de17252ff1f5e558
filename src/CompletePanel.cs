using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End-of-level panel showing win or loss, the level, building progress and the normal coin reward,
/// plus a moving pointer that picks a reward multiplier.
/// </summary>
public class CompletePanel : MonoBehaviour
{
	private void OnEnable()
	{
		this.onClicked = (this.isShowReward = false);
		this.isMove = true;
		this.ShowRatio(true);
		this.continueBtn.SetActive(false);
		this.fx1.SetActive(this._isVictory);
		this.fx2.SetActive(this._isVictory);
		this.fx3.SetActive(this._isVictory);
	}

	/// <summary>
	/// The pointer swings from -r to r along its bar; the button shows what it would pay.
	/// </summary>
	private void FixedUpdate()
	{
		if (this.isMove)
		{
			float pos = this.r * Mathf.Sin(Time.time * this.speed);
			this.IPoint.localPosition = new Vector3(pos, this.IPoint.localPosition.y, 0f);
			this.txtMultiValue.text = this.OnRollClickDone().ToString();
		}
	}

	/// <summary>
	/// isVictory chooses between the win and loss states.
	/// </summary>
	public void Init(bool isVictory, int processBuilding, int rewardNormal)
	{
		this._isVictory = isVictory;
		this._processBuilding = processBuilding;
		this._rewardNormal = rewardNormal;
		this.title.sprite = isVictory ? this.sprWin : this.sprLose;
		this.txtLevel.text = "LEVEL " + (DataManager.Instance.playerData.level + 1).ToString();
		this.txtRewardNormal.text = rewardNormal.ToString();
		this.SetBuilding();
	}

	/// <summary>
	/// The reward is paid: only continue is left.
	/// </summary>
	public void Complete()
	{
		this.isShowReward = true;
		this.ShowRatio(false);
		this.continueBtn.SetActive(true);
	}

	public void SetBuilding()
	{
		this.txtBuildingProcess.text = this._processBuilding.ToString() + "%";
	}

	/// <summary>
	/// Stops the pointer and pays its multiple of the reward after a rewarded ad; a failed ad lets
	/// the pointer swing on.
	/// </summary>
	public void OnRollClick()
	{
		if (this.onClicked)
		{
			return;
		}
		this.onClicked = true;
		this.StopRool();
		MaxSdkManager.ins.ShowVideo(this.ViewAdsDone, delegate
		{
			this.onClicked = false;
			this.isMove = true;
		}, "x_reward");
	}

	public void ViewAdsDone()
	{
		GameManager.Instance.Update_Gold(this.OnRollClickDone());
		this.Complete();
	}

	public void ShowRatio(bool isShow)
	{
		this.IPointRoot.gameObject.SetActive(isShow);
		this.StopBtn.gameObject.SetActive(isShow);
		this.noThanks.gameObject.SetActive(isShow);
	}

	public void Continue()
	{
		// An island attack's end goes back home; the level stays.
		if (GameManager.Instance.GameState == GameState.AttackAds)
		{
			UI_Build.Instance.Attack_Home();
			return;
		}
		base.gameObject.SetActive(false);
		GameManager.Instance.Button_Continue();
	}

	/// <summary>
	/// The reward multiplied at the pointer's position.
	/// </summary>
	public int OnRollClickDone()
	{
		return this._rewardNormal * this.GetMultiply(this.IPoint.localPosition.x);
	}

	public void StopRool()
	{
		this.isMove = false;
	}

	public void NoThanks()
	{
		if (this.onClicked)
		{
			return;
		}
		this.onClicked = true;
		this.StopRool();
		GameManager.Instance.Update_Gold(this._rewardNormal);
		this.Complete();
	}

	/// <summary>
	/// The bar holds seven equal parts from -r to r: x5 in the middle, then x4, x3 and x2 at the ends.
	/// </summary>
	public int GetMultiply(float curPos)
	{
		return 5 - Mathf.Min((int)(Mathf.Abs(curPos) / this.r * 3.5f), 3);
	}

	public Animator anim;

	public GameObject fx1;

	public GameObject fx2;

	public GameObject fx3;

	public Text txtLevel;

	public Image title;

	public Sprite sprWin;

	public Sprite sprLose;

	public Text txtBuildingProcess;

	public RawImage building;

	public GameObject buildingObj;

	public Transform IPoint;

	public Transform IPointRoot;

	public float r;

	public float speed;

	public Text txtMultiValue;

	public Text txtRewardNormal;

	public Button noThanks;

	public Button StopBtn;

	public Image StopBtnImg;

	public GameObject continueBtn;

	public Transform CoinFake;

	public Transform coinBoard;

	private bool _isVictory;

	private int _processBuilding;

	private int _rewardNormal;

	private bool isMove;

	private bool onClicked;

	private bool isShowReward;
}
