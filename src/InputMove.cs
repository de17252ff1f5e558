using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InputMove : MonoBehaviour
{
	public PlayMode mode;

	/// <summary>
	/// Static, so every InputMove in the scene shares this one reference; only one player can be
	/// addressed through it at a time.
	/// </summary>
	public static InputMove instance;

	public Vector3 lastMousePosition;

	public float touchSpeed;

	public float touchOld;

	public float dragHold;

	private float dragHoldCurr;

	public float speedVerti;

	public float velocityY;

	public float speedHori;

	private float speedVertiTemp;

	private float speedHoriTemp;

	private float maxX;

	public Vector3 curVel;

	public Vector3 sizePlus;

	public float smoothTime;

	public bool isStart;

	/// <summary>
	/// SerializeField lets the private animator be assigned and saved in the Unity inspector.
	/// </summary>
	[SerializeField]
	private Animator anim;

	private Rigidbody rig;

	private int stickmanSum;

	public Transform trans;

	private bool isJump;

	public float forceJump;

	[SerializeField]
	private List<GameObject> woods;

	public bool isEndGame;

	[SerializeField]
	private GameObject fx_spin;

	private bool isMove;

	private float velocityX;

	private PuzzleCube tree;

	[SerializeField]
	private List<PlayerSkin> texturePlayer;

	[SerializeField]
	private Material matPlayer;

	[SerializeField]
	private GameObject animEye;

	private int numberTexture;

	public bool isEye;

	public bool isVideo;

	private bool isMouseDown;

	private string hAxis;

	private string vAxis;

	/// <summary>
	/// Touch is a struct, so this field holds a copy taken when it is read, not a live handle.
	/// </summary>
	private Touch touch;

	private float oldTouch;

	private Vector3 vMove;

	public float speedMove;

	public float limitMove;

	public float speedRota;

	public GameObject weapons_Current;

	public Transform obj_RHand;

	private float speedTemp;

	public GameObject objTnt;

	[SerializeField]
	private Transform transTnt;

	[SerializeField]
	private Transform transLego;

	[Header("[ VU KHI ]")]
	private GameObject weaponDrop;

	public PlayerWeapon weaponOffer;

	private string state_swim;

	private string state_Run;

	private string state_Curr;

	private GameObject fx_Swim;

	[Header("[ DONG VAT ]")]
	public GameObject objFly;

	[Header("[ ARCHER ]")]
	public GameObject animalPig;

	public GameObject animalSheep;

	[Header("[ UNDER_WATER ]")]
	public GameObject bowObj;

	public Transform posArrow;

	public Vector3 velocityArrow;

	public float attackSpeed;

	public float cdShoot;

	public GameObject arrowObj;

	public bool isShoot;

	private Vector3 transVector;

	private Vector3 mousePosition;

	private Vector3 startPos;

	private Vector3 endPos;

	private Vector3 diff;

	public float angel;

	public float speed;

	public float forwardSpeed;

	private Vector3 forwardForce;

	public float speedTest;

	private RaycastHit hit;

	private IEnumerator IE_Temp;

	private Action action;

	private Transform transBoss;

	/// <summary>
	/// One arrow leaves the bow at posArrow with velocityArrow; it hurts the enemy it hits.
	/// </summary>
	public void ShootArrow()
	{
		GameObject arrow = UnityEngine.Object.Instantiate<GameObject>(this.arrowObj, this.posArrow.position, Quaternion.identity);
		arrow.SetActive(true);
		arrow.GetComponent<BulletPlayer>().Shoot(this.velocityArrow);
	}

	/// <summary>
	/// While isShoot holds, the player shoots at the boss every attackSpeed seconds.
	/// </summary>
	private IEnumerator Ie_Shot()
	{
		while (this.isShoot)
		{
			this.Anim_Attack(this.transBoss);
			yield return new WaitForSeconds(this.attackSpeed);
		}
	}

	/// <summary>
	/// Unity calls Awake before any Start in the scene, so work that other objects read in their
	/// Start belongs here.
	/// </summary>
	private void Awake()
	{
		InputMove.instance = this;
		this.rig = base.GetComponent<Rigidbody>();
	}

	private void Start()
	{
		this.state_Run = "Run";
		this.state_swim = "Swim";
		this.state_Curr = this.state_Run;
	}

	public bool isStartGame()
	{
		return this.isStart;
	}

	public void State_Run()
	{
		bool swim = this.mode == PlayMode.Swimning;
		this.state_Curr = swim ? this.state_swim : this.state_Run;
		this.anim.SetTrigger(swim ? "swim" : "run");
	}

	/// <summary>
	/// Readies the player at the start of a level: its mode and speed, standing still.
	/// </summary>
	public void SetPlayer(PlayMode mode, float speed)
	{
		this.mode = mode;
		this.speed = speed;
		this.isStart = (this.isEndGame = false);
		this.rig.velocity = Vector3.zero;
		this.anim.SetTrigger("idle");
		if (this.isVideo)
		{
			this.Character_Video();
		}
	}

	/// <summary>
	/// Update runs once per rendered frame, the place where touch and mouse input is read without
	/// missing a press.
	/// </summary>
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.isMouseDown = true;
			this.lastMousePosition = Input.mousePosition;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			this.isMouseDown = false;
		}
		if (this.isMouseDown)
		{
			// The drag since the last frame, as a share of the screen width, steers by speedMove.
			this.diff = Input.mousePosition - this.lastMousePosition;
			this.lastMousePosition = Input.mousePosition;
			this.speedHori += this.diff.x / Screen.width * this.speedMove;
		}
	}

	/// <summary>
	/// FixedUpdate runs on the fixed physics step rather than once per rendered frame, so forces on
	/// the Rigidbody stay frame-rate independent here.
	/// </summary>
	private void FixedUpdate()
	{
		if (!this.isStart || this.isEndGame)
		{
			this.speedHori = 0f;
			return;
		}
		Vector3 position = this.rig.position;
		this.velocityX = (Mathf.Clamp(position.x + this.speedHori, -this.limitMove, this.limitMove) - position.x) / Time.fixedDeltaTime;
		this.speedHori = 0f;
		this.rig.velocity = new Vector3(this.velocityX, this.rig.velocity.y, this.speed);
		this.trans.localRotation = Quaternion.Euler(0f, Mathf.Clamp(this.velocityX * this.speedRota, -45f, 45f), 0f);
	}

	public void Attack_Start()
	{
		this.fx_spin.SetActive(true);
	}

	/// <summary>
	/// The attack's hit on the tree being cut: it jumps away and the run goes on once it lands, or it
	/// breaks on its last life and the puzzle ends.
	/// </summary>
	public void Tree_Cut()
	{
		this.fx_spin.SetActive(false);
		if (this.tree == null)
		{
			return;
		}
		CameraManager.instance.ShakeCamera(0.2f);
		if (this.tree.life > 0)
		{
			this.tree.Life_Reduce(new Action(this.Character_Run));
			return;
		}
		this.tree.Life_Reduce();
		this.tree = null;
		this.Puzzle_End();
	}

	/// <summary>
	/// The pointer's point in the world at the runner's depth from the camera.
	/// </summary>
	public Vector3 GetWorldPosition()
	{
		this.mousePosition = Input.mousePosition;
		this.mousePosition.z = Camera.main.WorldToScreenPoint(base.transform.position).z;
		return Camera.main.ScreenToWorldPoint(this.mousePosition);
	}

	private void Size_Add()
	{
		this.trans.localScale += this.sizePlus;
	}

	private void Size_Reduce()
	{
		this.trans.localScale -= this.sizePlus;
	}

	public void ShowWood()
	{
		for (int i = 0; i < this.woods.Count; i++)
		{
			this.woods[i].SetActive(i < GameManager.Instance.valueWood);
		}
	}

	/// <summary>
	/// Unity raises this only when one of the two colliders is a trigger and at least one side has
	/// a Rigidbody.
	/// </summary>
	private void OnTriggerEnter(Collider collision)
	{
		if (this.isEndGame)
		{
			return;
		}
		if (collision.CompareTag(Tag.Booster_Speed))
		{
			this.Booster_Speed(1.5f);
		}
		else if (collision.CompareTag(Tag.Puzzle_Swim))
		{
			// Water is entered and left through the same tag.
			bool swim = this.mode != PlayMode.Swimning;
			this.mode = swim ? PlayMode.Swimning : PlayMode.Normal;
			this.state_Curr = swim ? this.state_swim : this.state_Run;
			this.anim.Play(this.state_Curr);
			if (swim)
			{
				this.fx_Swim = PoolingSystem.instance.SpawnOnNewPooling(EnumPrefab.fx_Swim, base.transform.position);
				this.fx_Swim.transform.SetParent(base.transform);
			}
			else if (this.fx_Swim != null)
			{
				this.fx_Swim.SetActive(false);
			}
		}
		else if (collision.CompareTag(Tag.Puzzle_Fly))
		{
			this.anim.SetTrigger("fly");
		}
		else if (collision.CompareTag(Tag.Puzzle_Jump))
		{
			PuzzleJump jump = collision.GetComponent<PuzzleJump>();
			this.isJump = true;
			this.rig.AddForce(jump.forceJump, ForceMode.VelocityChange);
			this.anim.SetTrigger("jump");
			if (jump.isBuff)
			{
				this.Booster_Speed(1.5f);
			}
		}
		else if (collision.CompareTag(Tag.Puzzle))
		{
			Puzzle puzzle = collision.GetComponentInParent<Puzzle>();
			if (!puzzle.isHit)
			{
				this.Character_Push();
				puzzle.Hit(new Action(this.Puzzle_End), this.isVideo);
			}
		}
		else if (collision.CompareTag(Tag.Puzzle_Cube))
		{
			this.tree = collision.GetComponentInParent<PuzzleCube>();
			this.Character_Push();
			this.anim.SetTrigger("attack");
		}
		else if (collision.CompareTag(Tag.Puzzle_Complete))
		{
			this.Character_Win();
		}
		else if (collision.CompareTag(Tag.Puzzle_Key))
		{
			collision.gameObject.SetActive(false);
			KeyManager.Ins.AddKey();
		}
		else if (collision.CompareTag(Tag.Enemy) || collision.CompareTag(Tag.Puzzle_Lava))
		{
			this.Character_Die();
		}
		else if (this.isStart && collision.GetComponentInParent<Lego_Boss>() != null)
		{
			// The boss's colliders carry no tag: the runner stops before it, and the boss phase starts after its screen.
			Transform boss = collision.GetComponentInParent<Lego_Boss>().transform;
			this.isStart = false;
			this.rig.velocity = Vector3.zero;
			GameManager.Instance.Screen_AttackBoss(delegate
			{
				this.Character_Boss_Start(boss);
			});
		}
	}

	/// <summary>
	/// Runs _value times faster for two seconds; a new boost replaces the running one.
	/// </summary>
	private void Booster_Speed(float _value)
	{
		if (this.IE_Temp != null)
		{
			base.StopCoroutine(this.IE_Temp);
			this.speed = this.speedTemp;
		}
		this.IE_Temp = this.IE_BoosterSpeed(_value);
		base.StartCoroutine(this.IE_Temp);
	}

	private IEnumerator IE_BoosterSpeed(float _value)
	{
		this.speedTemp = this.speed;
		this.speed *= _value;
		CameraManager.instance.Envi_Fly_Booster(true);
		yield return new WaitForSeconds(2f);
		this.speed = this.speedTemp;
		CameraManager.instance.Envi_Fly_Booster(false, this.isEndGame);
		this.IE_Temp = null;
		yield break;
	}

	/// <summary>
	/// A recorded run (isVideo) shows the player's skins (texturePlayer) in turn, the next one at each level.
	/// </summary>
	private void Character_Video()
	{
		this.Skin_Load(this.texturePlayer[this.numberTexture].texture);
		this.numberTexture = (this.numberTexture + 1) % this.texturePlayer.Count;
	}

	public void Character_Die()
	{
		if (this.isEndGame)
		{
			return;
		}
		this.isEndGame = true;
		this.isStart = false;
		this.rig.velocity = Vector3.zero;
		this.anim.SetTrigger("die");
		UIManager.Ins.ShowLose();
		FirebaseManager.Instance.Event_Level_Fail(GameManager.Instance.level + 1, ++GameManager.Instance.failCount);
	}

	public void RevivePlayer()
	{
		base.StartCoroutine(this.IE_Revive());
	}

	private IEnumerator IE_Revive()
	{
		this.anim.SetTrigger("revive");
		yield return new WaitForSeconds(1f);
		this.Revive();
	}

	/// <summary>
	/// Play goes on from where the player fell.
	/// </summary>
	public void Revive()
	{
		this.isEndGame = false;
		this.Game_Start();
	}

	/// <summary>
	/// Takes the offered weapon (weaponOffer, from a weapon-change gate): the take animation, then the change.
	/// </summary>
	public void Anim_Weapon()
	{
		this.anim.SetTrigger("weapon");
		base.StartCoroutine(this.IE_Weapon());
	}

	/// <summary>
	/// The offered weapon goes into the hand and is kept among the player's weapons.
	/// </summary>
	public void Anim_Weapon_Change()
	{
		this.Weapon_Load_New(this.weaponOffer.obj);
		DataManager.Instance.Game_Add_Weapon(this.weaponOffer);
	}

	private IEnumerator IE_Weapon()
	{
		yield return new WaitForSeconds(0.2f);
		this.Anim_Weapon_Change();
	}

	public void Anim_Eye()
	{
		this.isEye = true;
		this.animEye.SetActive(true);
		base.Invoke("Default_Face", 1f);
	}

	/// <summary>
	/// The take-off: the runner mounts its flyer, rises at velocityY for a second, glides for three and
	/// comes down running.
	/// </summary>
	public void Anim_Fly()
	{
		this.mode = PlayMode.Fly;
		this.objFly.SetActive(true);
		CameraManager.instance.Envi_Fly(true);
		base.StartCoroutine(this.IE_fly());
	}

	private IEnumerator IE_fly()
	{
		this.rig.useGravity = false;
		this.rig.velocity = new Vector3(0f, this.velocityY, this.speed);
		yield return new WaitForSeconds(1f);
		this.rig.velocity = new Vector3(0f, 0f, this.speed);
		yield return new WaitForSeconds(3f);
		this.rig.useGravity = true;
		this.objFly.SetActive(false);
		CameraManager.instance.Envi_Fly(false);
		this.mode = PlayMode.Normal;
		this.anim.Play(this.state_Curr);
		yield break;
	}

	/// <summary>
	/// Slow motion for one second of real time.
	/// </summary>
	public void Anim_Slow_Start()
	{
		Time.timeScale = 0.3f;
		DG.Tweening.DOVirtual.DelayedCall(1f, delegate
		{
			Time.timeScale = 1f;
		}, true);
	}

	/// <summary>
	/// Unity raises this only for non-trigger contacts where at least one side has a non-kinematic
	/// Rigidbody.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag(Tag.Enemy) || collision.gameObject.CompareTag(Tag.Puzzle_Lava))
		{
			this.Character_Die();
		}
		else if (this.isJump)
		{
			// Back on the ground after a jump pad.
			this.isJump = false;
			this.anim.Play(this.state_Curr);
		}
	}

	public void Character_Kinematic(bool _b)
	{
		this.rig.isKinematic = _b;
		this.rig.velocity = Vector3.zero;
	}

	private void Character_Win()
	{
		if (this.isEndGame)
		{
			return;
		}
		this.isEndGame = true;
		this.isStart = false;
		this.rig.velocity = Vector3.zero;
		this.anim.SetTrigger("win");
		this.Player_Dance_Equiped();
		GameManager.Instance.Show_Game_End();
	}

	/// <summary>
	/// Stops the runner against a puzzle.
	/// </summary>
	private void Character_Push()
	{
		this.isStart = false;
		this.Character_Kinematic(true);
	}

	public void Character_Run()
	{
		this.Character_Kinematic(false);
		this.isStart = true;
		this.anim.Play(this.state_Curr);
	}

	public void Character_Take()
	{
		this.anim.SetTrigger("take");
	}

	/// <summary>
	/// The bow comes out and the player keeps shooting at the boss until Character_Boss_End.
	/// </summary>
	public void Character_Boss_Start(Transform _trans)
	{
		this.transBoss = _trans;
		this.bowObj.SetActive(true);
		this.isShoot = true;
		base.StartCoroutine(this.Ie_Shot());
	}

	/// <summary>
	/// The shooting stops, the bow is put away and the phase's callback runs.
	/// </summary>
	public void Character_Boss_End(Action _action)
	{
		this.isShoot = false;
		this.bowObj.SetActive(false);
		_action?.Invoke();
	}

	public void Anim_Attack(Transform _transTartget)
	{
		this.anim.SetTrigger("attack");
		base.StartCoroutine(this.IE_Shot(this.posArrow.position, _transTartget));
	}

	public void Puzzle_End()
	{
		this.Character_Run();
	}

	public void Skin_Load(Texture _te)
	{
		this.matPlayer.mainTexture = _te;
	}

	/// <summary>
	/// Replaces the weapon in the right hand with a copy of obj; a null obj leaves the hand empty.
	/// </summary>
	public void Weapon_Load_New(GameObject obj)
	{
		if (this.weapons_Current != null)
		{
			UnityEngine.Object.Destroy(this.weapons_Current);
		}
		this.weapons_Current = (obj == null) ? null : UnityEngine.Object.Instantiate<GameObject>(obj, this.obj_RHand);
	}

	public void Play_Dance(string dance)
	{
		this.anim.Play(dance);
	}

	public void RefreshDance(Dance_Type type)
	{
		this.Play_Dance(type.ToString());
	}

	/// <summary>
	/// The weapon's model comes from the catalog, since saved records do not keep it.
	/// </summary>
	public void RefreshWeapon(Weapon_Type type)
	{
		PlayerWeapon weapon = DataManager.Instance.weapons.Find((PlayerWeapon x) => x.weaponType == type);
		this.Weapon_Load_New((weapon != null) ? weapon.obj : null);
	}

	public void RefreshPlayerAnim(bool fight)
	{
		this.anim.SetBool("fight", fight);
	}

	public void Player_Dance_Equiped()
	{
		this.RefreshDance(DataManager.Instance.playerData.dance.curType);
	}

	public void Weapon_Load_Default()
	{
		this.Weapon_Load_New(DataManager.Instance.Weapon_Default().obj);
	}

	public void Game_Start()
	{
		this.isStart = true;
		this.State_Run();
	}

	public void Default_Face()
	{
		this.isEye = false;
		this.animEye.SetActive(false);
	}

	/// <summary>
	/// Coroutine; Unity only advances it when it is passed to StartCoroutine.
	/// </summary>
	private IEnumerator IE_Shot(Vector3 _StartPos, Transform _transTarget)
	{
		// The arrow flies straight at the target at the speed of velocityArrow; the target's trigger
		// takes the hit, and the arrow is gone once it arrives.
		GameObject arrow = UnityEngine.Object.Instantiate<GameObject>(this.arrowObj, _StartPos, Quaternion.identity);
		arrow.SetActive(true);
		arrow.GetComponent<Rigidbody>().useGravity = false;
		while (arrow != null && arrow.transform.position != _transTarget.position)
		{
			arrow.transform.LookAt(_transTarget);
			arrow.transform.position = Vector3.MoveTowards(arrow.transform.position, _transTarget.position, this.velocityArrow.magnitude * Time.deltaTime);
			yield return null;
		}
		UnityEngine.Object.Destroy(arrow);
	}
}
