using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Lego enemies of the shoot phase.
/// </summary>
public class CreatLego : MonoBehaviour
{
	public static CreatLego Instance;

	public List<LegoEnemy> listLegoEnemies = new List<LegoEnemy>();

	private void Awake()
	{
		CreatLego.Instance = this;
	}
}
