using UnityEngine;

/// <summary>
/// A Lego enemy of the shoot phase. Stop_Raise is the event parameter that stops its rise.
/// </summary>
public class LegoEnemy : MonoBehaviour
{
	public int typeLego;

	public EventParam Stop_Raise = new EventParam(null);

	public int GetTypeLego()
	{
		return this.typeLego;
	}

	public void Die()
	{
		base.gameObject.SetActive(false);
	}
}
