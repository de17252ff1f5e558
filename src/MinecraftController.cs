/*
 * Each public method passes straight through to the serialized InputMove player, so this object
 * holds no state of its own; Foot is the only method that forwards nothing.
 */
using UnityEngine;

public class MinecraftController : MonoBehaviour
{
	[SerializeField]
	private InputMove player;
	public void Attack_Start()
	{
		this.player.Attack_Start();
	}

	/// <summary>
	/// Attack forwards to Tree_Cut on the player.
	/// </summary>
	public void Attack()
	{
		this.player.Tree_Cut();
	}

	public void Event_Revive()
	{
		this.player.Revive();
	}

	public void Event_Eye()
	{
		this.player.Anim_Eye();
	}

	public void Foot()
	{
	}

	public void Fly_Start()
	{
		this.player.Anim_Fly();
	}

	public void Event_Weapon()
	{
		this.player.Anim_Weapon();
	}

	public void Event_WeaponChange()
	{
		this.player.Anim_Weapon_Change();
	}

	public void Event_Slow()
	{
		this.player.Anim_Slow_Start();
	}
}
