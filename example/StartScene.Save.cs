using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class StartScene
{
	/// <summary>
	/// The animal builds, whose first is the player's first build (DataManager.Complete_Default); the sound clips;
	/// the rate popup's five stars.
	/// </summary>
	static partial void Save(List<GameObject> roots, GameObject canvas)
	{
		var build = ScriptableObject.CreateInstance<BuildScriptable>();
		build.type = IslandType.Animal;
		build.builds = new List<ID>();
		foreach (ID id in Enum.GetValues(typeof(ID)))
		{
			if (id.ToString().StartsWith("Animal_"))
			{
				build.builds.Add(id);
			}
		}
		Find<DataManager>(roots).buildAnimal = build;
		Wire(Find<SoundController>(roots));
		var rate = canvas.GetComponent<UIManager>().rate;
		for (int i = 1; i <= 5; i++)
		{
			rate.starOn.Add(Make("Star" + i, rate.anim.gameObject));
		}
	}
}
