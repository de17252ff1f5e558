/*
 * Calls designer tools and path example components directly on hand-built hierarchies, then checks
 * the children, names, positions and saved camera values they leave. Child adds a child at a given
 * x and Names lists the child names in sibling order for comparison.
 */
using System.Collections.Generic;
using PathCreation;
using PathCreation.Examples;
using UnityEngine;
using Xunit;

/// <summary>The designer's inspector commands (ContextMenu) and the path examples, called as the editor calls them.</summary>
public class EditorTests : GameTest
{
	static GameObject Child(GameObject parent, string name, float x = 0f)
	{
		var go = StartScene.Make(name, parent, true);
		go.transform.localPosition = new Vector3(x, 0f, 0f);
		return go;
	}

	static string Names(GameObject go)
	{
		var names = new List<string>();
		foreach (Transform child in go.transform)
		{
			names.Add(child.name);
		}
		return string.Join(",", names);
	}

	[Fact]
	public void TheLayoutCommandsRenameNumberReplaceAndKeepTheCameras()
	{
		var root = new GameObject("Map");
		foreach (string name in new[] { "Tree", "Rock", "Tree" })
		{
			// Each child's x is twice the number of children before it (0, 2, 4), so the replaced
			// third child must still sit at 4.
			Child(root, name, root.transform.childCount * 2f);
		}
		var tool = root.AddComponent<RePos>();
		tool.oldName = "Tree";
		tool.newName = "Pine";
		tool.newObj = EngineHost.Asset(new GameObject("PinePrefab"));
		// The test expects every child named oldName to be swapped for a copy of newObj, named
		// newName, in the same place.
		tool.RePrefab();
		Assert.Equal("Pine,Rock,Pine", Names(root));
		Assert.Equal(4f, root.transform.GetChild(2).localPosition.x);
		Child(tool.newObj, "Cone");
		// After a Cone is added to the prefab, reload rebuilds the copies so that they carry it
		// too.
		tool.reload();
		Assert.NotNull(root.transform.GetChild(0).Find("Cone"));
		tool.oldName = "Rock";
		tool.ReName();
		Assert.Equal("Pine,Pine,Pine", Names(root));

		var numbers = root.AddComponent<SetName>();
		numbers.x = 5;
		// Numbering starts at x and goes up by one per child in order, giving 5, 6, 7.
		numbers.ChildCount();
		Assert.Equal("5,6,7", Names(root));

		// LoadCam rebuilds the camera list from the saved path points with the values SaveCam kept.
		var map = root.AddComponent<BridgeMap>();
		map.path = new List<Transform>();
		map.cam = new List<CamData>();
		for (int i = 0; i < 3; i++)
		{
			Child(root.transform.GetChild(i).gameObject, "Point");
			// For i = 2 this stores rota (2,0,0), size 12 and distance 4, the values checked after
			// LoadCam.
			map.cam.Add(new CamData { cam = root.transform.GetChild(i), rota = new Vector3(i, 0f, 0f), size = 10 + i, height = i, distance = 2 * i });
		}
		// SaveCam is expected to hide the path points; the list is then cleared so that LoadCam
		// must rebuild it.
		map.SaveCam();
		Assert.False(map.path[1].gameObject.activeSelf);
		map.cam.Clear();
		map.LoadCam();
		Assert.Equal(3, map.cam.Count);
		Assert.Same(root.transform.GetChild(2), map.cam[2].cam);
		Assert.Equal(new Vector3(2f, 0f, 0f), map.cam[2].rota);
		Assert.Equal(12f, map.cam[2].size);
		Assert.Equal(4f, map.cam[2].distance);
	}

	[Fact]
	public void TheHatPreviewsAreLaidOutOnceInThreeHundredSlots()
	{
		var parent = new GameObject("Previews");
		Child(parent, "First");
		var tree = parent.AddComponent<SetPosTree>();
		EngineHost.SetField(tree, "parent", parent.transform);
		// Expected: 300 children named Hat{i}_{i}, at x = i × 350 and z 530, so the last one sits
		// at 299 × 350 = 104650.
		tree.RePos();
		tree.resize();
		Assert.Equal(300, parent.transform.childCount);
		Assert.Equal("Hat0_0", parent.transform.GetChild(0).name);
		Transform last = parent.transform.Find("Hat299_299");
		Assert.Equal(new Vector3(299 * 350f, 0f, 530f), last.localPosition);
		NoException();
	}

	[Fact]
	public void AClearedInventoryIsStockedWithOneToSevenBricks()
	{
		Start();
		var seen = new HashSet<int>();
		// Two hundred clears make it all but certain that every count from 1 to 7 appears; any
		// count outside that range fails the set comparison.
		for (int i = 0; i < 200; i++)
		{
			DragDrop.Instance.Inventory_Clear();
			seen.Add(Field<List<GameObject>>(DragDrop.Instance, "inventory").Count);
		}
		Assert.Equal(new HashSet<int> { 1, 2, 3, 4, 5, 6, 7 }, seen);
	}

	[Fact]
	public void ThePathExamplesBuildAPathFollowItAndPlaceAlongIt()
	{
		var road = new GameObject("Road");
		// Both objects stay inactive until every field is set, and are then activated together.
		road.SetActive(false);
		var creator = road.AddComponent<PathCreator>();
		var generate = road.AddComponent<GeneratePathExample>();
		generate.waypoints = new[] { Child(road, "A").transform, Child(road, "B", 10f).transform };
		var rider = new GameObject("Rider");
		rider.SetActive(false);
		var follower = rider.AddComponent<PathFollower>();
		follower.pathCreator = creator;
		follower.speed = 6f;
		follower.endOfPathInstruction = EndOfPathInstruction.Stop;
		road.SetActive(true);
		rider.SetActive(true);
		// The path runs 10 units along x. At speed 6 the rider is near x 6 after one second, and
		// with Stop it rests at the end, x 10, after three.
		EngineHost.Run(1f);
		Assert.Equal(10f, creator.path.length, 3);
		Assert.InRange(rider.transform.position.x, 5.8f, 6.2f);
		EngineHost.Run(2f);
		Assert.Equal(10f, rider.transform.position.x, 3);

		var placer = new GameObject("Placer").AddComponent<PathPlacer>();
		placer.pathCreator = creator;
		placer.prefab = EngineHost.Asset(new GameObject("Post"));
		placer.holder = new GameObject("Posts");
		placer.spacing = 3f;
		placer.TriggerUpdate();
		// A second call still leaves four posts, at 0, 3, 6 and 9 along the 10-unit path, so an
		// update replaces the old posts rather than adding to them.
		placer.TriggerUpdate();
		Assert.Equal(4, placer.holder.transform.childCount);
		Assert.Equal(9f, placer.holder.transform.GetChild(3).position.x, 3);

		// A new path: the follower goes on from its nearest point of it.
		creator.bezierPath = new BezierPath(new[] { new Vector3(10f, 0f, 0f), new Vector3(10f, 0f, 20f) });
		EngineHost.Frame();
		// The new path starts at the rider's spot, x 10, so one frame moves it only a little along
		// z.
		Assert.InRange(rider.transform.position.z, 0.05f, 0.2f);
		NoException();
	}
}
