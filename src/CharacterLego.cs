/*
 * Runs the character in a level. Once Game_Start sets isMove, Update steps it from waypoint to
 * waypoint along path and loops back to the first, while trigger and collision callbacks react to
 * stars, wind, obstacles, farm pieces and the finish. The shared speed field sets the pace, and
 * Game_Start, Character_Carrot and the wind and wing exits all change it. Camera coroutines tween
 * the parent rig of transCam between scripted poses and camHome, which IE_CameraStart records
 * during Start, so Cam_Home and IE_CameraMove rely on Start having run. Reaching Finish reports
 * the level and starts IE_CameraEnd, which stops the character and shows the win popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using PathCreation;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class CharacterLego : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so if more than one instance exists, the last one to wake is the one kept.
	/// </summary>
	public static CharacterLego Instance;

	public List<Transform> path;

	/// <summary>
	/// Index of the waypoint being walked toward. It is read from PlayerPrefs, so the stored value
	/// must be below path.Count or Move fails on its first frame.
	/// </summary>
	private int pathValue;

	public float speed;

	public bool isMove;

	public Animator anim;

	public Camera transCam;

	public Transform transCharacter;

	private BridgeMap bridgeMap;

	/// <summary>
	/// Finish progress: 0 while running, 1 once Finish is hit, and 2 after Move passes x 143.5 and
	/// posts the end-of-level ad event, so that event fires once.
	/// </summary>
	private int wave;

	private bool isComplete;

	public GameObject fx;

	public Animator legoPrincess;

	private int level;

	private Rigidbody rig;

	[SerializeField]
	private float forceJump;

	private bool isDead;

	[SerializeField]
	private GameObject fx_Heart;

	[SerializeField]
	private GameObject cuocchim;

	[SerializeField]
	private GameObject objCarrot;

	[SerializeField]
	private GameObject prefabCarrot;

	private Lego_Carrot legoCarrot;

	private string nameAnim;

	private float speedTrans;

	private bool moveLeft;

	[SerializeField]
	private Transform transHat;

	private GameObject objHat;

	private Vector3 camHome;

	private Vector3 camSkin;

	private CarrotType carrotType;

	private Lego_CanGat lego_Cangat;

	private float _timeEnd;

	private void Awake()
	{
		CharacterLego.Instance = this;
		// The saved index lets a run resume at a stored waypoint instead of always at the first.
		this.pathValue = PlayerPrefs.GetInt("PathRunnerEveryLevel", 0);
		this.isMove = false;
		this.level = DataManager.Instance.playerData.level;
	}

	public void Start()
	{
		this.rig = base.GetComponent<Rigidbody>();
		this.isMove = false;
		this.moveLeft = false;
		this.Hat_Default();
		base.StartCoroutine(this.IE_CameraStart());
		// The saved hat is only put on from level 6 or when a skin camera is owned; otherwise the
		// default hat from Hat_Default stays.
		if (this.level > 5 || ResourceManager.Instance.HasSkinCamera)
		{
			base.StartCoroutine(this.IE_Skin());
		}
	}

	private IEnumerator IE_Skin()
	{
		// Polls once per frame until a hat index has been chosen, since a negative index means
		// none is set yet.
		while (ResourceManager.Instance.HatIndex < 0)
		{
			yield return null;
		}
		this.Hat_Show((EnumHat)ResourceManager.Instance.HatIndex);
		yield break;
	}

	public void Game_Start()
	{
		this.isMove = true;
		this.isComplete = false;
		// The base pace: Move adds 1.5, so the character covers 9.5 units per second.
		this.speed = 8f;
		this.wave = 0;
		if (this.cuocchim != null)
		{
			this.cuocchim.SetActive(false);
		}
		// Stops any tween still moving transCharacter so it cannot fight the waypoint movement.
		DOTween.Kill(this.transCharacter, false);
		this.anim.SetTrigger("run");
		if (UIControl.Instance != null)
		{
			UIControl.Instance.uiTut.SetActive(true);
		}
		if (StarManager.Instance != null)
		{
			StarManager.Instance.isStartStar = true;
			StarManager.Instance.Start_Star();
		}
		if (base.StartCoroutine(this.IE_CameraMove()) != null)
		{
			// Posted right after the camera routine is started, together with the run.
			EventDispatcher.Post(EventID.UIGameplay, new EventParam(3));
		}
	}

	private void Update()
	{
		if (!this.isMove)
		{
			return;
		}
		this.Move();
	}

	private void Move()
	{
		Vector3 point = this.path[this.pathValue].position;
		// speedTrans follows speed, so its changes (Game_Start, Character_Carrot, wind halving) set the pace.
		this.speedTrans = this.speed + 1.5f;
		// MoveTowards never overshoots, so position lands exactly on the waypoint and the equality
		// test below can succeed.
		base.transform.position = Vector3.MoveTowards(base.transform.position, point, Time.deltaTime * this.speedTrans);
		if (base.transform.position == point)
		{
			this.pathValue++;
			// Wraps to the first waypoint, so the path is walked as a loop.
			if (this.pathValue >= this.path.Count)
			{
				this.pathValue = 0;
			}
		}
		// The direction is taken after the step and flattened to the ground plane; the fixed 0.45
		// on x skews where the model looks.
		Vector3 facing = (point - base.transform.position).normalized;
		facing.y = 0f;
		facing += new Vector3(0.45f, 0f, 0f);
		if (facing != Vector3.zero)
		{
			// Only the first child turns, smoothly at a rate of 10 per second, so the root
			// transform keeps its rotation.
			base.transform.GetChild(0).rotation = Quaternion.Slerp(base.transform.GetChild(0).rotation, Quaternion.LookRotation(facing), Time.deltaTime * 10f);
		}
		if (this.wave == 1 && base.transform.position.x >= 143.5f)
		{
			this.wave = 2;
			EventDispatcher.Post(EventID.Level, new EventParam(TypeAds.InterLevelEnd));
		}
	}

	[ContextMenu("RUN")]
	public void RUN()
	{
		base.StartCoroutine(this.IE_CameraMove());
	}

	private IEnumerator IE_CameraMove()
	{
		// Snaps the rig to a fixed pose first, then tweens it. Over about 2.6 s it slides along z,
		// tilts at 1.35 s, swings back to camHome at 2.35 s and zooms out to size 11.
		this.transCam.transform.parent.transform.rotation = Quaternion.Euler(32f, -45.5f, 0f);
		this.transCam.orthographicSize = 6.7f;
		this.transCam.transform.parent.position = new Vector3(-3.85f, 4.55f, -6.25f);
		this.transCam.transform.parent.DOMoveZ(0.3f, 2f, false).SetDelay(0.25f);
		yield return new WaitForSeconds(1.35f);
		this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(42f, -34f, 0f), 1f);
		this.transCam.orthographicSize = 10f;
		yield return new WaitForSeconds(1f);
		this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(this.camHome), 1f);
		yield return new WaitForSeconds(0.25f);
		this.transCam.DOOrthoSize(11f, 0.75f);
		yield break;
	}

	private IEnumerator IE_CameraEnd()
	{
		// The half-second pause only happens while wave is still 1.
		if (this.wave == 1)
		{
			yield return new WaitForSeconds(0.5f);
		}
		base.transform.Rotate(new Vector3(0f, -1f, 0f));
		if (GameManager.Instance != null)
		{
			EventDispatcher.Post(EventID.UIGameplay, new EventParam(4));
		}
		if (FirebaseManager.Instance != null)
		{
			FirebaseManager.Instance.LogEvent("win_game");
		}
		// Reports the win to outside services, shows the win popup, then stops the character
		// through Character_Idle.
		MIVONEXPlayServices.SetPlayerLevel();
		EventDispatcher.Post(EventID.ShowPopupWin, new EventParam(3F));
		Character_Idle();
		EventDispatcher.Post(EventID.ActiHorseDancing, null);
		yield break;
	}

	private IEnumerator IE_CameraStart()
	{
		// camHome stores the starting rig rotation with yaw brought into -180..180 and every axis
		// rounded to whole degrees; a yaw of 314.5 becomes -45.5 then rounds to -46.
		this.camHome = this.transCam.transform.parent.transform.rotation.eulerAngles;
		if (this.camHome.y > 180f)
		{
			this.camHome.y -= 360f;
		}
		this.camHome.y = Mathf.RoundToInt(this.camHome.y);
		this.camHome.z = Mathf.RoundToInt(this.camHome.z);
		this.camHome.x = Mathf.RoundToInt(this.camHome.x);
		this.transCam.orthographicSize = 10f;
		yield return new WaitUntil(() => GameManager.Instance != null);
		// Three paths: a long fly-in for the first play of level 0, a similar fly-in on every 25th
		// level above 25 (50, 75 and so on, but not 25), and otherwise a one-second turn to
		// camHome.
		if (GameManager.Instance.firstPlay && GameManager.Instance.level == 0)
		{
			// CameraManager is turned off during the scripted fly-in so it does not fight the
			// tweens, and turned back on before the rig swings toward home.
			CameraManager cameraManager = this.transCam.GetComponent<CameraManager>();
			if (cameraManager != null)
			{
				cameraManager.enabled = false;
			}
			this.transCam.transform.parent.rotation = Quaternion.Euler(-66f, -221.5f, 0f);
			this.transCam.transform.parent.GetChild(0).rotation = Quaternion.Euler(36.31f, 355f, 0f);
			this.transCam.transform.parent.position = new Vector3(119f, 18.3f, -103.5f);
			this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(38f, 180f, 0f), 2f);
			this.transCam.transform.GetChild(0).DOLocalMove(new Vector3(0f, 0f, -10f), 2f, false);
			yield return new WaitForSeconds(1.5f);
			yield return new WaitForSeconds(0.25f);
			if (cameraManager != null)
			{
				cameraManager.enabled = true;
			}
			if (this.camHome.y < 180f)
			{
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(32f, -45.5f, 0f), 1.35f);
			}
			else
			{
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(32f, -225.5f, 0f), 1f);
			}
			// Pulls the child camera back to z -20 while the rig swings, then brings it in to -10
			// and 0 as the rig settles on camHome.
			this.transCam.transform.GetChild(0).DOLocalMove(new Vector3(0f, 0f, -20f), 1f, false);
			yield return new WaitForSeconds(1f);
			if (this.camHome.y < 180f)
			{
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(42f, -34f, 0f), 1f);
			}
			else
			{
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(42f, -214f, 0f), 1f);
			}
			this.transCam.orthographicSize = 10f;
			this.transCam.DOOrthoSize(11f, 1f);
			yield return new WaitForSeconds(1f);
			this.transCam.transform.GetChild(0).DOLocalMove(new Vector3(0f, 0f, -10f), 0.25f, false);
			yield return new WaitForSeconds(0.25f);
			this.transCam.transform.GetChild(0).DOLocalMove(new Vector3(0f, 0f, 0f), 0.25f, false);
			this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(this.camHome), 1f);
			yield return new WaitForSeconds(0.25f);
			this.transCam.orthographicSize = 11f;
			// The tutorial event is sent only after the fly-in has finished.
			if (GameManager.Instance.level == 0)
			{
				EventDispatcher.Post(EventID.StarTutorial);
			}
		}
		else
		{
			// Example: level 50 gives 50 % 25 == 0 and runs the fly-in; level 25 fails the > 25
			// test and just turns home.
			if (GameManager.Instance.level > 25 && GameManager.Instance.level % 25 == 0)
			{
				this.transCam.transform.parent.rotation = Quaternion.Euler(-66f, -221.5f, 0f);
				this.transCam.transform.parent.GetChild(0).rotation = Quaternion.Euler(36.31f, 355f, 0f);
				this.transCam.transform.parent.position = new Vector3(119f, 18.3f, -103.5f);
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(38f, 0f, 0f), 2.85f);
				this.transCam.transform.GetChild(0).DOLocalMove(new Vector3(0f, 0f, -10f), 2.85f, false);
				yield return new WaitForSeconds(1.5f);
				yield return new WaitForSeconds(0.25f);
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(32f, -45.5f, 0f), 1.35f);
				this.transCam.transform.GetChild(0).DOLocalMove(new Vector3(0f, 0f, -20f), 1f, false);
				yield return new WaitForSeconds(1f);
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(42f, -34f, 0f), 1f);
				this.transCam.orthographicSize = 10f;
				this.transCam.DOOrthoSize(11f, 1f);
				yield return new WaitForSeconds(1f);
				this.transCam.transform.GetChild(0).DOLocalMove(new Vector3(0f, 0f, -10f), 0.25f, false);
				yield return new WaitForSeconds(0.25f);
				this.transCam.transform.GetChild(0).DOLocalMove(new Vector3(0f, 0f, 0f), 0.25f, false);
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(this.camHome), 1f);
			}
			else
			{
				this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(this.camHome), 1f);
				yield return new WaitForSeconds(0.25f);
			}
			this.transCam.orthographicSize = 11f;
		}
		yield break;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("StarTrigger"))
		{
			// A star trigger's object name must be a whole number, because int.Parse throws a
			// FormatException on anything else.
			int keyInt = int.Parse(other.name);
			if (StarManager.Instance != null)
			{
				StarManager.Instance.Add_Star(keyInt);
			}
		}
		if (other.CompareTag("HoverBoard"))
		{
			if (GameManager.Instance != null)
			{
				GameManager.Instance.timeShow = 5;
			}
			// The UI state posted is the level plus one, read from DataManager at Awake.
			EventDispatcher.Post(EventID.UIGameplay, new EventParam(this.level + 1));
			EventDispatcher.Post(EventID.CharacterStopShoot, null);
			EventDispatcher.Post(EventID.CharacterFlyHover, null);
		}
		if (other.CompareTag("Finish"))
		{
			StarManager.Instance.isStartStar = false;
			this.carrotType = CarrotStatus.carrotType;
			this.wave = 1;
			// Shrinks the hat holder to 0.9 and enlarges the hat itself to 2.8 for the star
			// animation, and hides the carrot being carried.
			this.transHat.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			this.objCarrot.SetActive(false);
			this.objHat.transform.localScale = new Vector3(2.8f, 2.8f, 2.8f);
			this.objHat.GetComponent<Animation>().Play("HaveStar");
			this.anim.transform.position += new Vector3(0f, 0f, 4f);
			if (null != UIControl.Instance)
			{
				UIControl.Instance.uiTut.SetActive(false);
			}
			StarManager.Instance.ColSart();
			GameManager.Instance.isWin = true;
			// The finish state is saved so it survives outside this scene.
			PlayerPrefs.SetInt("CharacterInFinnishState", 1);
			DOTween.Kill(this.transCharacter, false);
			// reportedLevel is the level number reported to analytics; it is remapped through listHard
			// rather than taken from GameManager directly.
			int reportedLevel = GameManager.Instance.level;
			// With a daily reward pending, the level is advanced and reportedLevel keeps the level
			// read before NextLevel.
			if (ResourceManager.Instance.dailyReward)
			{
				GameManager.Instance.NextLevel();
				EventDispatcher.Post(EventID.CheckDailyReward);
			}
			else
			{
				if (GameManager.Instance.level > 5)
				{
					if (GameManager.Instance != null)
					{
						if (reportedLevel < GameManager.Instance.listHard.Count)
						{
							reportedLevel = GameManager.Instance.listHard[reportedLevel];
						}
						else
						{
							// When the level is past the end of listHard, it is reset to 0, and
							// that reset level is what gets reported.
							GameManager.Instance.SetLevel(0, true);
							reportedLevel = GameManager.Instance.level;
						}
					}
				}
				else
				{
					// Example: level 3 gives reportedLevel 4, which then becomes listHard[5] - 1.
					// Only level 5 reaches 6 and sets the character skin.
					reportedLevel++;
					if (reportedLevel >= 6)
					{
						GameManager.Instance.SetLevelCharacterSkin();
					}
					if (GameManager.Instance != null)
					{
						// Indexes listHard at reportedLevel + 1, so the list must hold at least reportedLevel + 2
						// entries for early levels.
						reportedLevel = GameManager.Instance.listHard[reportedLevel + 1] - 1;
					}
				}
				// Picks a next-level screen: 1 for level 0, 2 for level 5, 3 for level 6 and 0 for
				// every other level.
				if (GameManager.Instance.level == 0)
				{
					NextLvHandle.Instance.Show(1);
				}
				else if (GameManager.Instance.level == 5)
				{
					NextLvHandle.Instance.Show(2);
				}
				else if (GameManager.Instance.level == 6)
				{
					NextLvHandle.Instance.Show(3);
				}
				else
				{
					NextLvHandle.Instance.Show(0);
				}
				// Destroy takes effect at the end of the frame, so StarManager.Instance is still
				// used below, in this same frame.
				UnityEngine.Object.Destroy(StarManager.Instance.gameObject);
				GameManager.Instance.bridgeDest = this.bridgeMap;
				GameManager.Instance.starEnd = UnityEngine.Object.Instantiate<GameObject>(GameManager.Instance.starPrefab, GameManager.Instance.pos_StarEnd.position, Quaternion.identity);
				// worldPositionStays is true, so the star keeps the world position of pos_StarEnd
				// while it moves under the character's parent.
				GameManager.Instance.starEnd.transform.SetParent(base.transform.parent, true);
				GameManager.Instance.starEnd.name = "Starend";
				StarManager.Instance.isStarEnd = false;
				EventDispatcher.Post(EventID.CharacterCanMove);
			}
			if (base.StartCoroutine(this.IE_CameraEnd()) != null)
			{
				EventDispatcher.Post(EventID.UIGameplay, new EventParam(3));
			}
			if (this.fx != null)
			{
				this.fx.SetActive(false);
			}
			// Only removes SlideController when a listener for it is cached.
			if (EventDispatcher.CacheEvent.ContainsKey("SlideController"))
			{
				EventDispatcher.Remove(EventID.SlideController);
			}
			if (this.level == 5)
			{
				GameManager.Instance.SetLevelCharacterSkin();
			}
			// The time reported is whole seconds since the scene loaded, cut down to an int.
			FirebaseManager.Instance.Event_Level_Complete(reportedLevel, (int)Time.timeSinceLevelLoad);
		}
		// The farm pieces on the track: the character stops while it pulls the carrot, works the
		// lever or goes through the portal, then runs on.
		if (other.CompareTag(Tag.Lego_Carrot))
		{
			this.legoCarrot = other.GetComponent<Lego_Carrot>();
			// Kept in the shared CarrotStatus so that Finish can read back which carrot type was
			// picked.
			CarrotStatus.carrotType = this.legoCarrot.type;
			// The carrot piece is given the callbacks that stop, run, drag and start the carrot
			// round, and calls them in the order it needs.
			this.legoCarrot.Character_Farm(this.Character_Idle, this.Character_Run, this.Character_Drag, this.Character_Carrot);
		}
		if (other.CompareTag(Tag.Lego_CanGat))
		{
			this.lego_Cangat = other.GetComponent<Lego_CanGat>();
			this.lego_Cangat.Character_Farm(this.Character_Drag, this.Character_Run);
		}
		if (other.CompareTag(Tag.Lego_Portal))
		{
			// The portal moves this transform and uses the idle and run callbacks around the jump.
			other.GetComponent<Lego_Portal>().Teleport(base.transform, this.Character_Idle, this.Character_Run);
		}
	}

	private void Character_In()
	{
		// Fixed world-space tweens: in over 1.5 s, out over 3 s.
		base.transform.DOMove(new Vector3(301f, 104.3f, -9f), 1.5f, false);
	}

	private void Character_Out()
	{
		base.transform.DOMove(new Vector3(149.77f, 104.3f, -9f), 3f, false);
	}

	public void Character_Idle()
	{
		this.anim.SetTrigger("idle");
		this.isMove = false;
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Wing"))
		{
			// Each exit halves speed again: 8 becomes 4, then 2, so with Move's +1.5 the pace
			// falls from 9.5 to 5.5 to 3.5.
			this.speed /= 2f;
			if (GameManager.Instance != null)
			{
				GameManager.Instance.gameplayTime.x = 1.5f;
			}
			EventDispatcher.Post(EventID.Hit_Wing, null);
		}
		if (other.CompareTag("Wind"))
		{
			this.speed /= 2f;
		}
		if (other.CompareTag("FinishWin"))
		{
			MIVONEXPlayServices.IncrementCommandCenterProgress();
			if (StarManager.Instance != null)
			{
				StarManager.Instance.ActiAnim();
			}
			// Movement stops here, on leaving FinishWin, and not on entering it.
			StarManager.Instance.isStarEnd = false;
			this.isMove = false;
		}
		if (other.CompareTag("Win2") && null != ResourceManager.Instance)
		{
			// The facing is turned into one of four directions. Up goes with pl2, Right with pl1,
			// Down with pl0 and Left with pl3, and only a slot whose id is 7 plays DoYoYo.
			switch (base.transform.rotation.eulerAngles.y.Convert())
			{
			case EnumTurn.TurnPointUp:
				if (ResourceManager.Instance.pl2.id == 7)
				{
					ResourceManager.Instance.pl2.DoYoYo();
				}
				break;
			case EnumTurn.TurnPointRight:
				if (ResourceManager.Instance.pl1.id == 7)
				{
					ResourceManager.Instance.pl1.DoYoYo();
				}
				break;
			case EnumTurn.TurnPointDown:
				if (ResourceManager.Instance.pl0.id == 7)
				{
					ResourceManager.Instance.pl0.DoYoYo();
				}
				break;
			case EnumTurn.TurnPointLeft:
				if (ResourceManager.Instance.pl3.id == 7)
				{
					ResourceManager.Instance.pl3.DoYoYo();
				}
				break;
			}
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag("Cube"))
		{
			// Each branch returns, so one collision is handled as at most one kind. A glass cube
			// is broken through the CubeChild on its parent.
			this.isDead = true;
			collision.gameObject.GetComponent<BoxCube>().BreakCube();
			return;
		}
		if (collision.gameObject.CompareTag("CubeGlass"))
		{
			this.isDead = true;
			collision.gameObject.transform.parent.GetComponent<CubeChild>().BreakCubeGlass();
			return;
		}
		if (collision.gameObject.CompareTag("Excavator"))
		{
			if (GameManager.Instance != null)
			{
				GameManager.Instance.timeShow = 5;
			}
			// An excavator hit posts the same timeShow and UI state as the HoverBoard trigger.
			EventDispatcher.Post(EventID.UIGameplay, new EventParam(this.level + 1));
			return;
		}
	}

	[ContextMenu("Hammer")]
	public void Character_Hammer()
	{
		SoundController.PlaySoundEffect(SoundController.Instance.Get_Hammer_Start);
		this.fx_Heart.SetActive(false);
		this.Hat_Default();
		// Of the three hammer animator bools, only hammershoot is left on.
		this.anim.SetBool("hammershoot", true);
		this.anim.SetBool("hammeridle", false);
		this.anim.SetBool("hammerrun", false);
		this.Cam_Home();
		ActiveHandlePool.Instance.gameObject.SetActive(false);
	}

	public void Character_Hammer_Run()
	{
		SoundController.PlaySoundEffect(SoundController.Instance.Get_Hammer_Run);
		base.StartCoroutine(this.IE_CameraMove());
	}

	public void Character_Carrot()
	{
		// Makes the carrot round much faster: Move walks at 19.5 units per second against 9.5 at
		// start.
		this.speed = 18f;
		PlayerPrefs.SetInt("CarrotShootPoint", 2);
		PlayerPrefs.SetInt("State", 1);
		this.anim.SetBool("hammershoot", false);
		this.anim.SetBool("hammerrun", true);
		this.Hat_Default();
		this.objCarrot.SetActive(true);
		ShootAround.Instance.gameObject.SetActive(true);
		EventDispatcher.Post(EventID.ShowBarrier);
		EventDispatcher.Post(EventID.ActiPropShootism);
		BallManager.Instance.gameObject.SetActive(true);
		PlayerPrefs.SetInt("CarrotShootPoint", 2);
		EventDispatcher.Post(EventID.UIGameplay, new EventParam(2));
		BallManager.Instance.SetCarrotPos();
		SoundController.PlaySoundEffect(SoundController.Instance.NhoCuCarrot);
		// The carrot minigame: a carrot falls from above for the character to catch (B_Carrot).
		UnityEngine.Object.Instantiate<GameObject>(this.prefabCarrot, base.transform.position + Vector3.up * 10f, Quaternion.identity);
	}

	public void Character_Shoot_Start()
	{
		this.fx.SetActive(true);
		this.objCarrot.SetActive(false);
		this.anim.SetBool("hammershoot", false);
		this.anim.SetBool("hammerrun", false);
		this.anim.SetBool("hammeridle", false);
		this.nameAnim = "IdleMove";
		this.anim.Play("IdleMove");
		ShootAround.Instance.gameObject.SetActive(false);
		this.Cam_Home();
	}

	public void Character_Shoot()
	{
		// legoCarrot is only set by a Lego_Carrot trigger, so that trigger must have fired before
		// this call.
		this.legoCarrot.gameObject.SetActive(false);
		SoundController.PlaySoundEffect(SoundController.Instance.Lego_Shoot);
		this.anim.SetTrigger("shootcarrot2");
		this.isMove = false;
		this.nameAnim = "AttackMove";
		this.anim.Play("AttackMove");
		this.objCarrot.SetActive(false);
		this.Cam_Shoot_Init();
		// Random.Range with ints excludes its top, giving 0 to 9. Only 8 or 9 pass, a 20% chance,
		// and only while no helicopter exists.
		bool spawnHelicopter = UnityEngine.Random.Range(0, 10) > 7;
		if (HelicopterManager.Instance.Count == 0 && spawnHelicopter)
		{
			EventDispatcher.Post(EventID.ShowHelicopter, null);
		}
	}

	public void Character_Shoot_End()
	{
		foreach (LegoEnemy legoEnemy in CreatLego.Instance.listLegoEnemies)
		{
			// Only active enemies of type 3 are killed. Each posts Stop_Raise and RaiseDie keyed
			// by its transform's instance id before it dies.
			if (legoEnemy != null && legoEnemy.gameObject.activeSelf && legoEnemy.GetTypeLego() == 3)
			{
				legoEnemy.Stop_Raise.ID = legoEnemy.transform.GetInstanceID();
				EventDispatcher.Post(EventID.Stop_Raise, new EventParam(legoEnemy.Stop_Raise));
				EventDispatcher.Post(EventID.RaiseDie, new EventParam(legoEnemy.transform.GetInstanceID()));
				legoEnemy.Die();
			}
		}
		base.StartCoroutine(this.IE_ShootEnd());
		// The carrot is shown at once, while IE_ShootEnd is still waiting.
		this.objCarrot.SetActive(true);
	}

	private IEnumerator IE_ShootEnd()
	{
		if (BallManager.Instance != null && BallManager.Instance.IEBoom != null)
		{
			// Waits for the ball explosion routine to finish before the character idles and the
			// camera resets.
			yield return BallManager.Instance.IEBoom;
		}
		this.Character_Idle();
		ShootAround.Instance.gameObject.SetActive(true);
		this.Cam_Home();
		// With no fireworks present, the level is won with fireworks and the victory animation.
		// Otherwise, if fewer than 3 shots have been counted the shoot point is set to 3; at 3 or
		// more another carrot round starts and the count is reset to 0.
		if (FireWorkManager.Instance.Count == 0)
		{
			EventDispatcher.Post(EventID.ShowFireWork, null);
			yield return new WaitForEndOfFrame();
			this.Cam_Home();
			this.anim.SetTrigger("victory");
			this.isMove = false;
			this.nameAnim = "WinVictory";
			this.anim.Play(this.nameAnim);
		}
		else if (ShootAround.Count < 3)
		{
			PlayerPrefs.SetInt("CarrotShootPoint", 3);
			yield return new WaitForSeconds(1f);
		}
		else
		{
			this.Character_Carrot();
			EventDispatcher.Post(EventID.ActiPropShootism);
			ShootAround.Count = 0;
		}
		yield break;
	}

	public void Character_Drag()
	{
		this.anim.SetTrigger("drag");
		this.anim.SetBool("hammerrun", false);
		this.anim.SetBool("hammershoot", false);
		this.anim.SetBool("hammeridle", false);
	}

	public void Hat_Show(EnumHat _id)
	{
		// The previous hat is destroyed first, so only one hat sits under transHat at a time.
		if (this.objHat != null)
		{
			UnityEngine.Object.Destroy(this.objHat);
		}
		// The hat prefab is loaded by the hat's name from Resources/Hats.
		GameObject prefab = Resources.Load<GameObject>("Hats/" + _id);
		if (prefab == null)
		{
			// If no prefab has that name, no hat is shown.
			return;
		}
		this.objHat = UnityEngine.Object.Instantiate<GameObject>(prefab);
		this.objHat.SetActive(true);
		this.objHat.transform.parent = this.transHat;
		this.objHat.transform.localScale = new Vector3(1f, 1f, 1f);
		this.objHat.transform.localPosition = Vector3.zero;
	}

	public void Hat_Default()
	{
		if (this.objHat != null)
		{
			UnityEngine.Object.Destroy(this.objHat);
		}
		// Instantiate is called before the null check, so the default prefab must exist in
		// Resources/Hats.
		GameObject prefab = Resources.Load<GameObject>("Hats/Default");
		this.objHat = UnityEngine.Object.Instantiate<GameObject>(prefab);
		if (null != this.objHat)
		{
			this.objHat.SetActive(true);
			this.objHat.transform.parent = this.transHat;
			this.objHat.transform.localScale = new Vector3(1f, 1f, 1f);
			this.objHat.transform.localPosition = Vector3.zero;
		}
	}

	public void Cam_Home()
	{
		// Snaps to camHome at once, without the tween the camera coroutines use.
		this.transCam.transform.parent.rotation = Quaternion.Euler(this.camHome);
	}

	public void Cam_Skin()
	{
		// Faces the rig 180 degrees from the usual -45.5 yaw.
		this.transCam.transform.parent.rotation = Quaternion.Euler(new Vector3(32f, -225.5f, 0f));
		this.Cam_Shoot_Init();
	}
}
