using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The Lego level: the character with its path, camera rig and farm pieces, the tap pieces that start it, the star,
/// next-level and shoot-phase managers, and the bridge the bricks are dragged onto.
/// </summary>
public static partial class StartScene
{
	/// <summary>Layers of the bricks and of the bridge slots (DragDrop's ray masks).</summary>
	public const int BrickLayer = 8, SlotLayer = 9;

	static partial void Lego(List<GameObject> roots, GameObject canvas)
	{
		var level = Make("LegoLevel", null);
		roots.Add(level);
		GameObject Piece(string name, string tag, Vector3 position)
		{
			var go = Make(name, level, true);
			go.tag = tag;
			go.transform.position = position;
			Add<BoxCollider>(go).isTrigger = true;
			return go;
		}

		// The camera rig: the camera is its first child and holds a lens child of its own.
		var rig = Make("LegoCameraRig", level, true);
		rig.transform.position = new Vector3(-3.85f, 4.55f, -6.25f);
		rig.transform.rotation = Quaternion.Euler(32f, -45.5f, 0f);
		var cam = Add<Camera>(Make("LegoCamera", rig, true));
		cam.orthographic = true;
		cam.orthographicSize = 11f;
		Make("Lens", cam.gameObject, true);
		Add<EventSystem>(Make("EventSystem", level, true));

		// The character: its model (first child) carries the animator, the animation-event relay and the hat.
		var body = Make("CharacterLego", level, true);
		body.tag = "Player";
		Add<Rigidbody>(body).isKinematic = true;
		Add<BoxCollider>(body);
		var model = Make("Model", body, true);
		var character = Add<CharacterLego>(body);
		Add<CharacterAnimator>(model).player = character;
		character.anim = Add<Animator>(model);
		character.transCharacter = model.transform;
		character.transCam = cam;
		character.speed = 8f;
		character.path = new List<Transform>();
		foreach (var point in new[] { new Vector3(0, 0, 6), new Vector3(6, 0, 6), new Vector3(6, 0, 12), new Vector3(12, 0, 12) })
		{
			var waypoint = Make("Path" + character.path.Count, level, true);
			waypoint.transform.position = point;
			character.path.Add(waypoint.transform);
		}
		var princess = Add<Lego_Princess>(Make("Princess", level, true));
		princess.anim = Add<Animator>(princess.gameObject);
		character.legoPrincess = princess.anim;
		var carrot = EngineHost.Asset(new GameObject("B_Carrot"));
		Add<BoxCollider>(carrot).isTrigger = true;
		var falling = Add<B_Carrot>(carrot);
		falling.speedMove = 5f;
		falling.speedRota = 180f;
		EngineHost.SetField(character, "prefabCarrot", carrot);
		EngineHost.SetField(character, "transHat", Make("Hat", model, true).transform);
		EngineHost.SetField(character, "objCarrot", Make("Carrot", body));
		Wire(character);

		// The track: stars, the finish, the breakable cubes and the farm pieces.
		for (int i = 0; i < 3; i++)
		{
			Piece(i.ToString(), "StarTrigger", new Vector3(0, 0, 2 + 2 * i));
		}
		Piece("Finish", "Finish", new Vector3(12, 0, 12));
		Piece("FinishWin", "FinishWin", new Vector3(12, 0, 12));
		Add<BoxCube>(Piece("Cube", "Cube", new Vector3(6, 0, 8)));
		var glassCube = Add<CubeChild>(Make("GlassCube", level, true));
		Piece("Glass", "CubeGlass", new Vector3(6, 0, 10)).transform.SetParent(glassCube.transform, true);

		var farm = Add<Lego_Carrot>(Piece("LegoCarrot", Tag.Lego_Carrot, new Vector3(3, 0, 6)));
		farm.type = CarrotType.Carrot;
		EngineHost.SetField(farm, "life", 2);
		EngineHost.SetField(farm, "hitBox", farm.GetComponent<BoxCollider>());
		EngineHost.SetField(farm, "objOFF", Make("Pulled", farm.gameObject));
		Wire(farm);
		var gate = Add<Lego_CanGat>(Piece("LegoCanGat", Tag.Lego_CanGat, new Vector3(6, 0, 9)));
		EngineHost.SetField(gate, "moveY", 2f);
		EngineHost.SetField(gate, "hitBox", gate.GetComponent<BoxCollider>());
		EngineHost.SetField(gate, "objON", Make("Open", gate.gameObject));
		Wire(gate);
		var portal = Add<Lego_Portal>(Piece("LegoPortal", Tag.Lego_Portal, new Vector3(9, 0, 12)));
		portal.transIn = Make("In", portal.gameObject, true).transform;
		portal.transOut = Make("Out", portal.gameObject, true).transform;
		portal.transOut.localPosition = new Vector3(2, 0, 0);

		// The tap pieces: turning the first one starts the run and shows the pull prompt; the lever starts it too.
		var turn = Add<LegoTapToTurn>(Piece("TapToTurn", "Untagged", new Vector3(-2, 0, 0)));
		EngineHost.SetField(turn, "angleTarget", new Vector3(0, 90, 0));
		var lever = Make("Lever", level, true);
		var pull = Add<LegoTapToPull>(Piece("TapToPull", "Untagged", new Vector3(-4, 0, 0)));
		pull.transform.SetParent(lever.transform, true);
		pull.distance = 1f;
		EngineHost.SetField(pull, "angleTarget", new Vector3(0, 0, -45));

		// The managers the character calls.
		var stars = Add<StarManager>(Make("StarManager", canvas, true));
		Wire(stars);
		var next = Add<NextLvHandle>(Make("NextLvHandle", canvas, true));
		next.handles = new List<GameObject>();
		for (int i = 0; i < 4; i++)
		{
			next.handles.Add(Make("Handle" + i, next.gameObject));
		}
		Add<ActiveHandlePool>(Make("ActiveHandlePool", level, true));
		Add<ShootAround>(Make("ShootAround", body, true));
		Add<BallManager>(Make("BallManager", level, true));
		Add<HelicopterManager>(Make("Helicopters", level, true));
		var enemies = Make("LegoEnemies", level, true);
		var creat = Add<CreatLego>(enemies);
		for (int i = 0; i < 3; i++)
		{
			var enemy = Add<LegoEnemy>(Make("LegoEnemy" + i, enemies, true));
			enemy.typeLego = 3;
			enemy.transform.position = new Vector3(14 + 2 * i, 0, 14);
			creat.listLegoEnemies.Add(enemy);
		}
		Add<FireWorkManager>(enemies).fireWorks = Make("FireWorks", level);
		var resource = Add<ResourceManager>(Make("ResourceManager", level, true));
		resource.pl0 = Add<LegoPlacement>(Make("Placement0", level, true));
		resource.pl1 = Add<LegoPlacement>(Make("Placement1", level, true));
		resource.pl2 = Add<LegoPlacement>(Make("Placement2", level, true));
		resource.pl3 = Add<LegoPlacement>(Make("Placement3", level, true));
		resource.pl1.id = 7;

		var game = Find<GameManager>(roots);
		game.starPrefab = Model("StarEnd");
		game.pos_StarEnd = Make("StarEndPos", level, true).transform;
		game.listHard = new List<int>();
		for (int i = 0; i < 100; i++)
		{
			game.listHard.Add(i);
		}

		// The bridge: the inventory (an Area) the bricks are stocked in, and the slots they are dropped into.
		var brick = EngineHost.Asset(new GameObject("Brick"));
		brick.layer = BrickLayer;
		var item = Add<LegoItem>(brick);
		item.coll = Add<BoxCollider>(brick);
		Make("Look", brick, true);
		var drag = Add<DragDrop>(Make("DragDrop", level, true));
		drag.ITEM_LAYER = 1 << BrickLayer;
		drag.ITEM_LAYER_HIDE = 1 << SlotLayer;
		EngineHost.SetField(drag, "prefabBridge", brick);
		var inventory = Make("Inventory", level, true);
		inventory.transform.position = new Vector3(0, -4, 8);
		var area = Add<Area>(inventory);
		area.board = Make("Board", level, true);
		EngineHost.SetField(drag, "inventoryTrans", inventory.transform);
		for (int i = 0; i < 3; i++)
		{
			var slot = Add<LegoHide>(Make("Slot" + i, level, true));
			slot.gameObject.layer = SlotLayer;
			slot.transform.position = new Vector3(2 * i, -4, 0);
			Add<BoxCollider>(slot.gameObject);
			Wire(slot);
		}
	}
}
