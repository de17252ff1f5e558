/*
 * Builds the island part of the start scene. One plan with house, animal and statue rows goes to
 * DataManager, and a place is made on the player's island for each row. It then makes the enemy
 * island, the catapult and the build UI that holds all three, the camera's island view points, and
 * the minigame spinner with three modes. Everything hangs under one inactive "Island" root that is
 * added to roots, so the final loop in Build activates it. IslandPlace makes each place, either as
 * a prefab asset or as a child object; an animal place also gets a walker.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class StartScene
{
	/// <summary>
	/// The island scene: the island data, the player's island with its build places and chest, the enemy island with
	/// its countries and targets, the catapult, the build/attack UI, the camera's island views and the minigame spinner.
	/// </summary>
	static partial void Island(List<GameObject> roots, GameObject canvas)
	{
		var data = Find<DataManager>(roots);
		var game = Find<GameManager>(roots);
		var plan = ScriptableObject.CreateInstance<IslandDataScriptable>();
		plan.island = new List<IslandData>
		{
			new IslandData { type = IslandType.House, id = new List<ID> { ID.House_1, ID.House_2 } },
			new IslandData { type = IslandType.Animal, id = new List<ID> { ID.Animal_Chicken } },
			new IslandData { type = IslandType.Statue, id = new List<ID> { ID.Statue_1 } },
		};
		data.island = new List<IslandDataScriptable> { plan };
		// The pig and second statue are built as prefab assets (parent null), so they stay out of
		// the scene.
		game.animals = new List<Prefab> { new Prefab { id = ID.Animal_Pig, prefab = IslandPlace("Island/Animal_Pig", null, true) } };
		game.statues = new List<Prefab> { new Prefab { id = ID.Statue_2, prefab = IslandPlace("Island/Statue_2", null, false) } };

		var world = Make("Island", null);
		// Make leaves the root inactive; adding it to roots is what gets it switched on at the end
		// of Build.
		roots.Add(world);
		var mine = Add<MyIsland>(Make("MyIsland", world, true));
		Wire(mine);
		mine.chest = Add<Chest>(Make("Chest", mine.gameObject, true));
		Wire(mine.chest);
		for (int i = 0; i < plan.island.Count; i++)
		{
			// There is one place per plan row, and the animal flag follows the row type: Place0 is
			// a house, Place1 an animal and Place2 a statue.
			mine.items.Add(IslandPlace("Place" + i, mine.gameObject, plan.island[i].type == IslandType.Animal).GetComponent<IslandItem>());
		}

		var enemy = Add<EnemyIsland>(Make("EnemyIsland", world));
		Wire(enemy);
		foreach (string name in new[] { "Vietnam", "Brazil", "Japan" })
		{
			// Each country has its flag, a single name and one House_3 prefab made from that
			// country's name.
			enemy.countrys.Add(new Country { icon = Art<Texture>("Flags/" + name), names = new List<string> { name }, House = new List<Prefab> { new Prefab { id = ID.House_3, prefab = IslandPlace("Island/House_" + name, null, false) } } });
		}
		var bubbles = new List<BubbleChat>();
		for (int i = 0; i < 3; i++)
		{
			var bubble = Add<BubbleChat>(Make("Bubble" + i, enemy.gameObject, true));
			Wire(bubble);
			bubbles.Add(bubble);
		}
		// The three chat bubbles are wired first and then handed over as one list.
		EngineHost.SetField(enemy, "bubbleAtk", bubbles);

		var catapult = Add<Catapult>(Make("Catapult", world, true));
		Wire(catapult);
		EngineHost.SetField(catapult, "tnts", new List<GameObject> { Make("Fx_Boom0", catapult.gameObject), Make("Fx_Boom1", catapult.gameObject) });
		game.catapult = catapult;

		var build = Add<UI_Build>(Make("UI_Build", canvas, true));
		Wire(build);
		EngineHost.SetField(build, "catapult", catapult);
		EngineHost.SetField(build, "myIsland", mine);
		EngineHost.SetField(build, "enemyIsland", enemy);

		var camera = Find<CameraManager>(roots);
		camera.cam_Follow_2 = Make("cam_Follow_2", world, true).transform;
		camera.cam_Follow_3 = Make("cam_Follow_3", world, true).transform;
		// Wire only fills null fields, so these follow points, set before Wire, are kept.
		camera.cam_Follow_2.position = new Vector3(0f, 20f, -20f);
		camera.cam_Follow_3.position = new Vector3(0f, 10f, -10f);
		Wire(camera);

		var spinner = Add<MiniGameManager>(Make("MiniGame", canvas, true));
		EngineHost.SetField(spinner, "sprMode", new List<Sprite> { Art<Sprite>("Minigame/Mode0"), Art<Sprite>("Minigame/Mode1"), Art<Sprite>("Minigame/Mode2") });
		Wire(spinner);
		var spin = Art<AnimationClip>("Anim/animSpin");
		EngineHost.SetField(spin, "m_Length", 2f);
		// "animSpin" is found by name because Wire names each child it makes after its field;
		// calling Find before Wire would return null.
		spinner.transform.Find("animSpin").GetComponent<Animation>().clip = spin;
		var group = spinner.transform.Find("groupSpin").gameObject;
		Add<UI_ScaleTween>(group);
		group.SetActive(false);
		var modes = new List<MinigameItem>();
		for (int i = 0; i < 3; i++)
		{
			var mode = Add<MinigameItem>(Make("Mode" + i, spinner.gameObject, true));
			mode.objEff = Model("Minigame/Eff" + i);
			// Each of the three modes unlocks at level 5 and is named Mode 1 to Mode 3.
			EngineHost.SetField(mode, "lvUnlock", 5);
			EngineHost.SetField(mode, "nameLevel", "Mode " + (i + 1));
			Wire(mode);
			modes.Add(mode);
		}
		EngineHost.SetField(spinner, "minigame", modes);
	}

	/// <summary>
	/// An IslandItem with its house, animal, statue and fly holders: a prefab asset when parent is null. With an animal
	/// its animal holder has a walker going out and back along its path, whose gold bubble pays when claimed.
	/// </summary>
	static GameObject IslandPlace(string name, GameObject parent, bool animal)
	{
		// With no parent this is a prefab asset; with a parent it is an active child.
		var go = parent == null ? Model(name) : Make(name, parent, true);
		var item = Add<IslandItem>(go);
		Wire(item);
		if (animal)
		{
			// The walker is the animal place's: hidden until the animal is built there.
			var place = go.transform.Find("transAnimal").gameObject;
			place.SetActive(false);
			var walker = Add<AnimalMove>(Make("Walker", place, true));
			var bubble = Make("bubbleGold", walker.gameObject);
			// The Claim child's BubbleGold points back to the walker, and the walker holds the
			// bubble object.
			EngineHost.SetField(Add<BubbleGold>(Make("Claim", bubble, true)), "animalMove", walker);
			EngineHost.SetField(walker, "bubbleGold", bubble);
			var path = new List<Transform> { Make("P0", go, true).transform, Make("P1", go, true).transform, Make("P2", go, true).transform };
			// P0 and P2 keep the local origin and only P1 moves to x = 4, so the path goes out 4
			// units and back to where it started.
			path[1].localPosition = new Vector3(4f, 0f, 0f);
			EngineHost.SetField(walker, "path", path);
			Wire(walker);
			EngineHost.SetField(item, "animalMove", walker);
		}
		return go;
	}
}
