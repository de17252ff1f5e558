using UnityEngine;

public class WeaponChange : MonoBehaviour
{
	/// <summary>
	/// The gate offers the catalog weapon of this type and shows its model.
	/// </summary>
	public void SetWeapon(Weapon_Type type)
	{
		this.type = type;
		this.pW = DataManager.Instance.weapons.Find((PlayerWeapon x) => x.weaponType == type);
		if (this.weaponCur != null)
		{
			UnityEngine.Object.Destroy(this.weaponCur);
		}
		this.weaponCur = UnityEngine.Object.Instantiate<GameObject>(this.pW.obj, this.transWe);
	}

	public Collider hitBox;

	[SerializeField]
	private Transform transWe;

	[SerializeField]
	private GameObject fx;

	private GameObject weaponCur;

	/// <summary>
	/// Public for other scripts but hidden in the Inspector, so it cannot be assigned in the
	/// editor.
	/// </summary>
	[HideInInspector]
	public PlayerWeapon pW;

	public Weapon_Type type;

	private void Start()
	{
		this.SetWeapon(this.type);
	}

	/// <summary>
	/// The player running through the gate takes its weapon; the gate closes and plays its effect.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		InputMove player = other.GetComponent<InputMove>();
		if (player == null)
		{
			return;
		}
		this.hitBox.enabled = false;
		this.fx.SetActive(true);
		UnityEngine.Object.Destroy(this.weaponCur);
		player.weaponOffer = this.pW;
		player.Anim_Weapon();
	}
}
