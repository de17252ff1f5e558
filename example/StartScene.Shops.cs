using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shops' part of the start scene: the hat rows (SkinManager), the skin, weapon and dance shops (ShopManager) with
/// their tabs and the face popup.
/// </summary>
public static partial class StartScene
{
	static partial void Shops(List<GameObject> roots, GameObject canvas)
	{
		var data = Find<DataManager>(roots);
		// The weapon and dance rows as the shops' inspector holds them: the index is the type, and each tab gets its own tile.
		foreach (var w in data.weapons)
		{
			w.indexSkm = (int)w.type;
			w.iconLocked = w.IconSkm = w.sprAvatar;
			w.IconTexture_Required = Art<Texture>("Weapons/" + w.type);
		}
		foreach (var d in data.dances)
		{
			d.indexInListSkm = (int)d.type;
			d.iconLocked = d.IconSkm = d.sprAvatar;
			d.IconTexture_Required = Art<Texture>("Dances/" + d.type);
		}


		var skinManager = Add<SkinManager>(Make("HatShop", canvas, true));
		var hatRow = EngineHost.Asset(new GameObject("HatItem"));
		Wire(Add<HatItem>(hatRow));
		EngineHost.SetField(skinManager, "hatItem", hatRow);
		Wire(skinManager);

		var shop = Add<ShopManager>(Make("ShopManager", canvas, true));
		var views = Make("Shop", shop.gameObject);
		var tile = EngineHost.Asset(new GameObject("SkinItem"));
		var item = Add<SkinItem>(tile);
		item.tick = Make("TickIcon", tile, true);
		for (int i = 0; i < 4; i++)
		{
			item.spr.Add(Art<Sprite>("Shop/Tab" + i));
		}
		Wire(item);
		shop.skinShop = ShopView<UIShop>(views, "SkinShop", tile, data.skins.FindAll(x => x.skinType != Skin_Type.None));
		shop.weaponShop = ShopView<UIShopWeapon>(views, "WeaponShop", tile, Tabs(data.weapons));
		shop.animShop = ShopView<UIShopAnim>(views, "AnimShop", tile, Tabs(data.dances));
		shop.skinPanel = shop.skinShop.gameObject;
		shop.weaponPanel = shop.weaponShop.gameObject;
		shop.animPanel = shop.animShop.gameObject;
		Wire(shop);

		// The face popup the dance shop reads, hidden until a dance with a face is picked.
		var popup = Object.Instantiate(Resources.Load<GameObject>("CanvasFaceSkin"));
		popup.SetActive(false);
		Find<GameManager>(roots).SkinPopupObj = popup;
		// The last unlock stage, whose price reads MAX.
		Find<GameManager>(roots).unlockStageMax = 10;
	}

	/// <summary>The four tabs of a weapon or dance shop, each with its own copy of every row, as each inspector list holds.</summary>
	static List<ShopTab<T>> Tabs<T>(List<T> rows)
	{
		var tabs = new List<ShopTab<T>>();
		var copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int i = 0; i < 4; i++)
		{
			tabs.Add(new ShopTab<T> { m_listDance = rows.ConvertAll(x => (T)copy.Invoke(x, null)) });
		}
		return tabs;
	}

	/// <summary>A shop page: its rows, four tab containers (scroll views) and their dots.</summary>
	static T ShopView<T>(GameObject parent, string name, GameObject tile, object rows) where T : Component
	{
		var view = Add<T>(Make(name, parent, true));
		var containers = new List<Transform>();
		var dots = new List<GameObject>();
		for (int i = 0; i < 4; i++)
		{
			var tab = Make("Tab" + i, view.gameObject, true);
			tab.AddComponent<ScrollRect>().content = Make("Content" + i, view.gameObject, true).AddComponent<RectTransform>();
			containers.Add(tab.transform);
			dots.Add(Make("Dot" + i, view.gameObject, true));
			dots[i].AddComponent<Image>();
		}
		EngineHost.SetField(view, "texturePlayer", rows);
		EngineHost.SetField(view, "skinContainers", containers);
		EngineHost.SetField(view, "listDots", dots);
		EngineHost.SetField(view, "skinItem", tile);
		Wire(view);
		// The ad button's Button and CanvasGroup, which the weapon and dance shops switch on.
		var ads = view.transform.Find("btnAdsUnlock").gameObject;
		ads.AddComponent<Button>();
		ads.AddComponent<CanvasGroup>();
		return view;
	}
}
