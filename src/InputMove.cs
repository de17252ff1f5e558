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

	public void ShootArrow()
	{
	}

	private IEnumerator Ie_Shot()
	{
		return null;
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
	}

	public bool isStartGame()
	{
		return default(bool);
	}

	public void State_Run()
	{
	}

	public void SetPlayer(PlayMode mode, float speed)
	{
	}

	/// <summary>
	/// Update runs once per rendered frame, the place where touch and mouse input is read without
	/// missing a press.
	/// </summary>
	private void Update()
	{
	}

	/// <summary>
	/// FixedUpdate runs on the fixed physics step rather than once per rendered frame, so forces on
	/// the Rigidbody stay frame-rate independent here.
	/// </summary>
	private void FixedUpdate()
	{
	}

	public void Attack_Start()
	{
	}

	public void Tree_Cut()
	{
	}

	public Vector3 GetWorldPosition()
	{
		return default(Vector3);
	}

	private void Size_Add()
	{
	}

	private void Size_Reduce()
	{
	}

	public void ShowWood()
	{
	}

	/// <summary>
	/// Unity raises this only when one of the two colliders is a trigger and at least one side has
	/// a Rigidbody.
	/// </summary>
	private void OnTriggerEnter(Collider collision)
	{
	}

	private void Booster_Speed(float _value)
	{
	}

	private IEnumerator IE_BoosterSpeed(float _value)
	{
		return null;
	}

	private void Character_Video()
	{
	}

	public void Character_Die()
	{
		if (this.isEndGame)
		{
			return;
		}
		this.isEndGame = true;
		this.isStart = false;
		this.anim.SetTrigger("die");
		UIManager.Ins.ShowLose();
	}

	public void RevivePlayer()
	{
	}

	private IEnumerator IE_Revive()
	{
		return null;
	}

	public void Revive()
	{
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
	}

	public void Anim_Fly()
	{
	}

	private IEnumerator IE_fly()
	{
		return null;
	}

	public void Anim_Slow_Start()
	{
	}

	/// <summary>
	/// Unity raises this only for non-trigger contacts where at least one side has a non-kinematic
	/// Rigidbody.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{
	}

	public void Character_Kinematic(bool _b)
	{
	}

	private void Character_Win()
	{
	}

	private void Character_Push()
	{
	}

	public void Character_Run()
	{
	}

	public void Character_Take()
	{
	}

	public void Character_Boss_Start(Transform _trans)
	{
	}

	public void Character_Boss_End(Action _action)
	{
	}

	public void Anim_Attack(Transform _transTartget)
	{
	}

	public void Puzzle_End()
	{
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
	}

	public void Default_Face()
	{
	}

	/// <summary>
	/// Coroutine; Unity only advances it when it is passed to StartCoroutine.
	/// </summary>
	private IEnumerator IE_Shot(Vector3 _StartPos, Transform _transTarget)
	{
		return null;
	}
}
