using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class StartScene
{
	/// <summary>
	/// The pool's rows, a blank template for each kind of pooled object; the player's bow, hidden until the boss, shoots the arrow prefab from posArrow,
	/// ahead of the runner where the arrow's box is clear of his collider.
	/// </summary>
	static partial void Enemies(List<GameObject> roots, GameObject canvas)
	{
		var pool = Find<PoolingSystem>(roots);
		foreach (EnumPrefab kind in Enum.GetValues(typeof(EnumPrefab)))
		{
			pool.Prefabs.Add(new ObjPrefab { prefab = kind, originalPrfab = Model(kind.ToString()) });
		}
		Wire(pool);
		var player = Find<InputMove>(roots);
		player.arrowObj = Resources.Load<GameObject>("Prefabs/Bullet/Arrow");
		player.bowObj = Make("Bow", player.trans.gameObject);
		player.posArrow = Make("PosArrow", player.trans.gameObject, true).transform;
		player.posArrow.localPosition = new Vector3(0, 0, 1.5f);
		player.velocityArrow = new Vector3(0, 0, 20);
		player.attackSpeed = 1f;
	}
}
