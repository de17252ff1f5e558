using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The runner's level flow: the maps GameManager picks from, the counter animations, the lose countdown, the multiplier bar, the tutorial movie and the loading screen (kept across scene loads
/// with DataManager). The Lego HUD's panels start hidden, its home fades through a CanvasGroup.
/// </summary>
public static partial class StartScene
{
	static partial void Flow(List<GameObject> roots, GameObject canvas)
	{
		var game = Find<GameManager>(roots);

		var hud = canvas.GetComponent<UIControl>();
		Add<CanvasGroup>(hud.uiHome);
		foreach (var panel in new[] { hud.uiTut, hud.uiGameplay, hud.uiGo, hud.uiComplete, hud.uiTapToTurn, hud.uiTapToPull })
		{
			panel.SetActive(false);
		}
		Add<Movie_Tutorial>(Make("Movie_Tutorial", hud.uiTut, true));

		EngineHost.SetField(game, "map", new[] { Model("Map 1"), Model("Map 2"), Model("Map 3") });
		EngineHost.SetField(game, "map_swimming", new[] { Model("Map Swimming 1"), Model("Map Swimming 2") });
		EngineHost.SetField(game, "mapBonus", Model("Map Bonus"));
		foreach (var (owner, field) in new (Component, string)[] { (game, "animGold"), (game, "animWood"), (hud, "animGold") })
		{
			var clip = Art<AnimationClip>("Anim/" + field);
			EngineHost.SetField(clip, "m_Length", 0.5f);
			((Animation)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).clip = clip;
		}

		var ui = canvas.GetComponent<UIManager>();
		ui.losePanel.time = 5;
		ui.completePanel.r = 300;
		ui.completePanel.speed = 3;

		var data = Find<DataManager>(roots);
		var loading = Add<LoadingScreen>(Make("LoadingScreen", data.gameObject, true));
		EngineHost.SetField(loading, "loadingPanel", Make("loadingPanel", loading.gameObject));
		Wire(loading);
		data.loadingScreen = loading;
	}
}
