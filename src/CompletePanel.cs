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
	}

	private void FixedUpdate()
	{
	}

	/// <summary>
	/// isVictory chooses between the win and loss states.
	/// </summary>
	public void Init(bool isVictory, int processBuilding, int rewardNormal)
	{
	}

	public void Complete()
	{
	}

	public void SetBuilding()
	{
	}

	public void OnRollClick()
	{
	}

	public void ViewAdsDone()
	{
	}

	public void ShowRatio(bool isShow)
	{
	}

	public void Continue()
	{
	}

	/// <summary>
	/// Returns 0 on every call as shown.
	/// </summary>
	public int OnRollClickDone()
	{
		return 0;
	}

	public void StopRool()
	{
	}

	public void NoThanks()
	{
	}

	/// <summary>
	/// Returns 0 for every curPos as shown, so any caller gets no multiplier from it.
	/// </summary>
	public int GetMultiply(float curPos)
	{
		return 0;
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
