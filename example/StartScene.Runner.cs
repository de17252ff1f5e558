/*
 * Builds the runner and the camera that follows it. The runner is a root holding InputMove, its
 * physics, and a model child with the animator and the animation-event relay. The camera is a root
 * with a CameraManager aimed at the runner. The emoji panel goes on the canvas and is handed to
 * GameManager.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class StartScene
{
	/// <summary>
	/// The runner (InputMove with its Rigidbody, its model with the Animator, the animation-event relay and the hand),
	/// the camera rig that follows it and the emoji.
	/// </summary>
	static partial void Runner(List<GameObject> roots, GameObject canvas)
	{
		// Created inactive and added to roots, so it starts only when Build activates every root.
		var player = Make("Player", null);
		roots.Add(player);
		player.tag = Tag.Player;
		// No ground collides in this engine, so the runner is not pulled under the track.
		Add<Rigidbody>(player).useGravity = false;
		Add<CapsuleCollider>(player);
		var move = Add<InputMove>(player);
		var model = Make("Model", player, true);
		// The relay on the model gets the InputMove to forward animation events to.
		EngineHost.SetField(Add<MinecraftController>(model), "player", move);
		EngineHost.SetField(move, "anim", Add<Animator>(model));
		EngineHost.SetField(move, "matPlayer", Art<Material>("Skins/Player"));
		EngineHost.SetField(move, "animEye", Make("Eye", model));
		EngineHost.SetField(move, "fx_spin", Make("Fx_Spin", model));
		var woods = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			woods.Add(Make("Wood" + i, model));
		}
		EngineHost.SetField(move, "woods", woods);
		// The turning and hand anchors belong to the model child, not to the root the Rigidbody
		// moves.
		move.trans = model.transform;
		move.obj_RHand = Make("RHand", model, true).transform;
		move.objFly = Make("Flyer", player);
		move.speed = 10f;
		move.speedMove = 6f;
		move.limitMove = 3f;
		move.speedRota = 2f;
		move.velocityY = 4f;
		move.sizePlus = new Vector3(0.1f, 0.1f, 0.1f);

		var cam = Make("Main Camera", null);
		roots.Add(cam);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 6f, -8f);
		cam.transform.eulerAngles = new Vector3(20f, 0f, 0f);
		Add<Camera>(cam);
		var rig = Add<CameraManager>(cam);
		rig.player = player.transform;
		// The running offset doubles as the starting offset, so the camera begins in its run
		// position.
		rig.distance = rig.distanceRun = new Vector3(0f, 6f, -8f);
		rig.distanceStart = new Vector3(0f, 4f, -6f);
		rig.distanceEnd = new Vector3(0f, 4f, 6f);
		rig.rotaRun = new Vector3(20f, 0f, 0f);
		rig.rotaEnd = new Vector3(20f, 180f, 0f);
		rig.speed = 5f;
		EngineHost.SetField(rig, "envi_fx_Fly", Make("Envi_Fx_Fly", cam));
		EngineHost.SetField(rig, "envi_fx_Fly_Booster", Make("Envi_Fx_Fly_Booster", cam));
		// Wired last, so the player, offsets and effect objects set above are kept and only empty
		// engine fields get filled.
		Wire(rig);

		var emoji = Panel<Emoji>(canvas, "Emoji");
		EngineHost.SetField(emoji, "sprEmoji", new[] { Art<Sprite>("Emoji/Happy"), Art<Sprite>("Emoji/Wow"), Art<Sprite>("Emoji/Sad") });
		Find<GameManager>(roots).emoji = emoji;
	}
}
