using UnityEngine;

public class MinecraftController : MonoBehaviour
{
	[SerializeField]
	private InputMove player;
	/// <summary>
	/// Animation clips call these methods by name, so renaming any of them silently breaks those
	/// events.
	/// </summary>
	public void Attack_Start()
	{
	}

	public void Attack()
	{
	}

	public void Event_Revive()
	{
	}

	public void Event_Eye()
	{
	}

	public void Foot()
	{
	}

	public void Fly_Start()
	{
	}

	public void Event_Weapon()
	{
	}

	public void Event_WeaponChange()
	{
	}

	public void Event_Slow()
	{
	}
}
