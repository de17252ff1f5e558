using UnityEngine;

public class WeaponChange : MonoBehaviour
{
	public void SetWeapon(Weapon_Type type)
	{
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
}
