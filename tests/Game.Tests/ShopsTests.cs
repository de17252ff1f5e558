/*
 * Each test drives the shop, hat, upgrade and unlock-panel code through its public buttons, as a
 * player would. Each test calls Start first, then reads the saved state through Data and the
 * managers' singletons. EngineHost.Frame and EngineHost.Run advance time so delayed effects such
 * as random unlocks and progress bars finish. Restart reloads the game from the saved data, which
 * shows whether a choice survives a reload.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopsTests : GameTest
{
	static InputMove Player => GameManager.Instance.player;

	/// <summary>
	/// Gives the name of the current weapon object, or null when none is held. The tests compare it
	/// with names of the form "Weapons/skin3(Clone)".
	/// </summary>
	static string Weapon => Player.weapons_Current == null ? null : Player.weapons_Current.name;

	/// <summary>
	/// Reads the player's private Animator and checks the current state on layer 0, the base layer.
	/// </summary>
	static bool Dancing(string dance) => Field<Animator>(Player, "anim").GetCurrentAnimatorStateInfo(0).IsName(dance);

	/// <summary>
	/// Searches every tab for the tile with this name. First throws when no tile matches, so a
	/// missing name fails the test at this point.
	/// </summary>
	static SkinItem Tile(List<UITab> tabs, string name) => tabs.SelectMany(t => t.skins).First(x => x.name == name);

	[Fact]
	public void AHatBoughtWithGoldIsPaidEquippedAndWornByTheCharacter()
	{
		Start();
		Assert.Equal(LegoData.Instance.hats.Count, SkinManager.Instance.dicHat.Count);
		HatItem thor = SkinManager.Instance.dicHat[EnumHat.Hat_Thor];

		thor.Button_Buy_Gold();

		// The starting gold is 1000, as the ad test below confirms, so 800 means Thor cost 200.
		Assert.Equal(800, Data.gold);
		Assert.False(thor.hatData.isLock);
		Assert.Same(thor, SkinManager.Instance.hatEquip);
		Assert.Equal((int)EnumHat.Hat_Thor, ResourceManager.Instance.HatIndex);
		NoException();
	}

	[Fact]
	public void AHatUnlocksAtTheTenthAdWatched()
	{
		Start();
		HatItem hat = SkinManager.Instance.dicHat[EnumHat.Hat_Ninja];
		// While no ad is available, this first tap must not count, so only the nine taps below add
		// to the count.
		MaxSdkManager.ins.isAvailable = false;
		hat.Button_Buy_Ads();
		MaxSdkManager.ins.isAvailable = true;
		for (int i = 0; i < 9; i++)
		{
			hat.Button_Buy_Ads();
		}
		Assert.True(hat.hatData.isLock);
		Assert.Equal(9, hat.hatData.adsWatched);

		hat.Button_Buy_Ads();

		Assert.False(hat.hatData.isLock);
		Assert.True(hat.hatData.isEquip);
		// Unlocking by ads leaves the starting 1000 gold untouched.
		Assert.Equal(1000, Data.gold);
	}

	[Fact]
	public void TheSkinShopWearsBuysAndUnlocksSkinsOnItsTabs()
	{
		Start();
		ShopManager.Ins.ShowShop();
		UIShop shop = ShopManager.Ins.skinShop;
		List<UITab> tabs = shop.uiTabs;
		Assert.True(shop.gameObject.activeInHierarchy);
		Assert.Equal(36, tabs.Sum(t => t.skins.Count));
		// The skin texture is read from the player's material, so this checks what is really drawn
		// and not just the saved data.
		Material mat = Field<Material>(Player, "matPlayer");

		Tile(tabs, "skin1").Button_Click();
		Assert.Same(DataManager.Instance.Get_Skin(Skin_Type.skin1), mat.mainTexture);

		Tile(tabs, "skin5").Button_Click();
		shop.Button_Buy_Gold();
		// 1000 - 600 means skin5 costs 400, and buying it also puts it on.
		Assert.Equal(600, Data.gold);
		Assert.Equal("skin5", DataManager.Instance.GetSkinItem());
		Assert.Same(DataManager.Instance.Get_Skin(Skin_Type.skin5), mat.mainTexture);

		Tile(tabs, "skin30").Button_Click();
		shop.Button_Buy_Ads();
		shop.UnLockRandom();
		Assert.Equal(600, Data.gold);
		// The count is the one starting skin plus skin5, the ad unlock and the random unlock,
		// which makes 4. The unchanged 600 gold shows that neither the ad nor the random unlock
		// charged anything.
		Assert.Equal(4, Data.skins.Select(x => x.skinType).Distinct().Count());

		shop.NextTab();
		Assert.True(shop.uiTabs[1].container.gameObject.activeSelf);
		Assert.False(shop.uiTabs[0].container.gameObject.activeSelf);
		ShopManager.Ins.HideShop();
		Assert.False(shop.gameObject.activeInHierarchy);

		Skin_Type worn = Data.skins.Find(x => x.isWearing).skinType;
		// After the reload the material must show the skin marked as worn, which proves the choice
		// was saved.
		Restart();
		Assert.Same(DataManager.Instance.Get_Skin(worn), Field<Material>(Player, "matPlayer").mainTexture);
		NoException();
	}

	[Fact]
	public void TooLittleGoldBuysNothing()
	{
		Start();
		// 150 gold is below Thor's 200 and skin5's 400, and coinNeed is set to 200, so all three
		// purchases must be refused.
		Data.gold = 150;
		HatItem hat = SkinManager.Instance.dicHat[EnumHat.Hat_Thor];
		hat.Button_Buy_Gold();
		Assert.True(hat.hatData.isLock);

		ShopManager.Ins.ShowShop();
		Tile(ShopManager.Ins.skinShop.uiTabs, "skin5").Button_Click();
		ShopManager.Ins.skinShop.Button_Buy_Gold();
		// Only the starting skin stays owned.
		Assert.Single(Data.skins);

		GameManager.Instance.coinNeed = 200;
		ShopManager.Ins.weaponShop.Button_Buy_Gold();
		Assert.Equal(150, Data.gold);
	}

	[Fact]
	public void OnlyOneHatAndOneSkinAreWornAtATime()
	{
		Start();
		Dictionary<EnumHat, HatItem> hats = SkinManager.Instance.dicHat;
		hats[EnumHat.Hat_Chicken].Button_Buy_Gold();
		hats[EnumHat.Hat_Thor].Button_Buy_Gold();
		// Buying a second hat must take the first one off.
		Assert.Single(hats.Values, x => x.hatData.isEquip);
		// A tap on a locked hat, then on another owned one.
		hats[EnumHat.Hat_Ninja].Pick();
		hats[EnumHat.Hat_Chicken].Pick();
		Assert.Single(hats.Values, x => x.hatData.isEquip);
		Assert.Equal((int)EnumHat.Hat_Chicken, ResourceManager.Instance.HatIndex);

		ShopManager.Ins.ShowShop();
		List<UITab> tabs = ShopManager.Ins.skinShop.uiTabs;
		Tile(tabs, "skin1").Button_Click();
		Tile(tabs, "skin2").Button_Click();
		ShopManager.Ins.skinShop.Button_Buy_Gold();
		// Tapping skin1 and then skin2 before buying must leave only skin2 worn, with exactly one
		// tick mark showing across all tabs.
		Assert.Equal("skin2", Assert.Single(Data.skins, x => x.isWearing).namePrefab);
		Assert.Single(tabs.SelectMany(t => t.skins), x => x.tick.activeSelf);
	}

	[Fact]
	public void TheWeaponShopEquipsBuysAndUnlocksAtRandom()
	{
		Start();
		ShopManager.Ins.OpenWeaponShop();
		EngineHost.Frame();
		UIShopWeapon shop = ShopManager.Ins.weaponShop;
		Assert.Equal(29, shop.uiTabs[0].skins.Count);

		Tile(shop.uiTabs, "skin3").Button_Click();
		Assert.Equal("Weapons/skin3(Clone)", Weapon);
		// A weapon picked before can be picked again after another one.
		foreach (string name in new[] { "skin5", "skin3", "skin3" })
		{
			Tile(shop.uiTabs, name).Button_Click();
		}
		// Tapping a weapon that is already equipped must keep it equipped and not toggle it off.
		Assert.Equal(Weapon_Type.skin3, Data.gun.curType);

		shop.UnLockRandom();
		EngineHost.Run(0.3f);
		// listUnLock is empty after Start, so the random unlock leaves exactly one entry, and that
		// weapon is equipped.
		Weapon_Type unlocked = (Weapon_Type)Assert.Single(Data.gun.listUnLock);
		Assert.Equal(unlocked, Data.gun.curType);
		Assert.Equal("Weapons/" + unlocked + "(Clone)", Weapon);

		shop.Button_Buy_Ads();
		EngineHost.Run(0.3f);
		// The ad purchase adds a second, different weapon and spends no gold.
		Assert.Equal(2, Data.gun.listUnLock.Distinct().Count());
		Assert.Equal(1000, Data.gold);
		NoException();
	}

	[Fact]
	public void AWeaponBoughtWithGoldIsPaidAndShowsUnlockedWhenTheShopReopens()
	{
		Start();
		// The odd weapons are free, so each purchase draws one that was locked.
		Data.gun.listUnLock.AddRange(Enumerable.Range(1, 27).Where(i => i % 2 == 1));
		Data.gold = 5000;
		Restart();
		ShopManager.Ins.OpenWeaponShop();
		UIShopWeapon shop = ShopManager.Ins.weaponShop;
		int paid = 0;
		for (int i = 0; i < 2; i++)
		{
			// The price is read before each purchase because a purchase may change coinNeed.
			paid += GameManager.Instance.coinNeed;
			shop.Button_Buy_Gold();
			EngineHost.Run(0.3f);
		}
		Assert.Equal(5000 - paid, Data.gold);
		Assert.True(paid >= Cons.Price_IAPTimesUse);
		// The 14 odd numbers from 1 to 27 fill the first entries, so Skip(14) keeps only the two
		// weapons bought here.
		List<int> bought = Data.gun.listUnLock.Skip(14).ToList();
		Assert.Equal(2, bought.Distinct().Count());

		ShopManager.Ins.HideShop();
		ShopManager.Ins.ShowShop();
		ShopManager.Ins.OpenWeaponShop();
		EngineHost.Frame();
		List<SkinItem> tiles = shop.uiTabs.SelectMany(t => t.skins).ToList();
		Assert.All(tiles.FindAll(x => bought.Contains((int)x.skinWeapon.type)), x => Assert.False(x.isLocked));
		// After the shop is reopened, 44 tiles across all tabs are still locked, and none of them
		// is one of the two weapons bought.
		Assert.Equal(4 * 11, tiles.Count(x => x.isLocked));
		NoException();
	}

	[Fact]
	public void AWeaponChangeGateHandsItsWeaponToThePlayer()
	{
		Start();
		var gate = StartScene.Make("Gate", null);
		var change = StartScene.Add<WeaponChange>(gate);
		change.type = Weapon_Type.skin7;
		StartScene.Wire(change);
		gate.SetActive(true);
		EngineHost.Frame();

		// The player's collider entering the gate hands over skin7. The gate then disables its hit
		// box so it cannot fire twice.
		EngineHost.Trigger(gate, Player.GetComponent<Collider>());
		EngineHost.Run(0.3f);

		Assert.Equal("Weapons/skin7(Clone)", Weapon);
		Assert.Contains(Data.weapons, x => x.type == Weapon_Type.skin7);
		Assert.False(change.hitBox.enabled);
		NoException();
	}

	[Fact]
	public void TheWeaponIsOfferedWhenFourAreOwnedAndNoneIsEquipped()
	{
		Start();
		UnlockPanel panel = UIManager.Ins.unlockPanel;
		// Skips the first weapon and adds the next three, so the player owns 4 weapons and none of
		// them is equipped.
		DataManager.Instance.weapons.Skip(1).Take(3).ToList().ForEach(DataManager.Instance.Game_Add_Weapon);
		Assert.Equal(4, Data.weapons.Count);

		UIManager.Ins.ShowUnlockPanel();
		Assert.True(panel.weaponObj.activeSelf);
		panel.Claim();

		Assert.Equal(5, Data.weapons.Count);
		Assert.Equal("Weapons/" + Data.weapons[4].type + "(Clone)", Weapon);
		Assert.Equal(Data.weapons[4].type, Data.gun.curType);
		// Once the fifth weapon is claimed, the weapon offer stops and the panel shows the skin
		// offer instead.
		Assert.False(Data.ShowWeaponOffer());
		UIManager.Ins.ShowUnlockPanel();
		Assert.True(panel.skinObj.activeSelf);
		Assert.False(panel.weaponObj.activeSelf);
		NoException();
	}

	[Fact]
	public void TheDanceShopPlaysTheChosenDanceAndShowsAFacePopup()
	{
		Start();
		Data.dance.listUnLock.Add((int)Dance_Type.Win1);
		Restart();
		ShopManager.Ins.OpenAnimShop();
		EngineHost.Frame();
		List<UITab> tabs = ShopManager.Ins.animShop.uiTabs;

		Tile(tabs, "Win").Button_Click();
		Assert.True(Dancing("Win"));
		Assert.Equal(Dance_Type.Win, Data.dance.curType);
		// A dance picked before can be picked again after another one.
		foreach (string name in new[] { "Win2", "Win", "Win" })
		{
			Tile(tabs, name).Button_Click();
		}
		Assert.Equal(Dance_Type.Win, Data.dance.curType);

		Tile(tabs, "Win1").Button_Click();
		Assert.True(Dancing("Win1"));
		// Passing true also counts inactive objects, and two popups are expected.
		Assert.Equal(2, Object.FindObjectsOfType<PopupFaceSkin>(true).Length);
		Assert.NotNull(GameManager.Instance.SkinPopupObj.GetComponent<PopupFaceSkin>());

		ShopManager.Ins.animShop.UnLockRandom();
		EngineHost.Run(0.3f);
		// The randomly unlocked dance is the last one added and becomes the current dance. The
		// animator must then be playing the state of that name.
		Assert.Equal((Dance_Type)Data.dance.LastUnlock(), Data.dance.curType);
		Assert.True(Dancing(Data.dance.curType.ToString()));
		NoException();
	}

	[Fact]
	public void TheOutfitProgressFillsThenTheOutfitIsClaimedOrLost()
	{
		Start();
		UnlockPanel panel = UIManager.Ins.unlockPanel;
		UIManager.Ins.ShowUnlockPanel();
		// Each showing of the panel adds 25% once its 1.1 s fill finishes. Four showings reach
		// 100%, and then the Get It button appears.
		EngineHost.Run(1.1f);
		Assert.Equal("25%", panel.txtProgress.text);
		Assert.True(panel.btnContinue.activeSelf);
		panel.Continue();
		for (int i = 0; i < 3; i++)
		{
			UIManager.Ins.ShowUnlockPanel();
			EngineHost.Run(1.1f);
		}
		Assert.True(panel.btnGetIt.activeSelf);
		Skin_Type outfit = Data.unlockItem.outfitId;

		panel.Claim();

		Assert.Contains(Data.skins, x => x.skinType == outfit && x.isClaim);
		Assert.True(UIManager.Ins.claimPanel.gameObject.activeSelf);
		// Claiming resets progress to 0 and picks a new outfit that the player does not own yet.
		Assert.Equal(0f, Data.unlockItem.progress);
		Assert.DoesNotContain(Data.skins, x => x.skinType == Data.unlockItem.outfitId);
		UIManager.Ins.claimPanel.Close();
		Assert.False(UIManager.Ins.claimPanel.gameObject.activeSelf);

		UIManager.Ins.ShowUnlockPanel();
		// Losing the outfit also resets progress and closes the panel.
		panel.LoseIt();
		Assert.Equal(0f, Data.unlockItem.progress);
		Assert.False(panel.gameObject.activeSelf);
		NoException();
	}

	[Fact]
	public void TheFourthClaimedSkinGetsRankFiveAndAClaimIsAddedOnce()
	{
		Start();
		foreach (Skin_Type type in new[] { Skin_Type.skin2, Skin_Type.skin3, Skin_Type.skin3, Skin_Type.skin4, Skin_Type.skin5 })
		{
			DataManager.Instance.Game_Add_Skin_Claim(type);
		}
		Assert.Equal(5, Data.skins.Count);
		// The duplicate skin3 claim is ignored, which gives five entries. The fourth claimed skin,
		// skin5, is the only one given rank 5.
		Assert.Equal(new[] { 0, 0, 0, 0, 5 }, Data.skins.Select(x => x.rank));
	}

	[Fact]
	public void UpgradesSpendGoldOrAKeyAndShowTheNextCost()
	{
		Start();
		UIManager ui = UIManager.Ins;
		ui.BtnUpgradeWeapon();
		ui.BtnUpgradeEarning();
		// The weapon and earning upgrades together cost 250, and the next costs shown are 200 and
		// 300.
		Assert.Equal(750, Data.gold);
		Assert.Equal("Lv.1", ui.txt_LevelWeapon.text);
		Assert.Equal("200", ui.txt_CostWeapon.text);
		Assert.Equal("300", ui.txt_CostEarning.text);

		Data.gold = 100;
		ui.BtnUpgradeEarning();
		ui.BtnUpgradeWeapon();
		Assert.Equal(1, Data.level_Earning);
		Assert.Equal(1, Data.level_Weapon);
		Data.key = 1;
		// With too little gold, the weapon upgrade uses the key instead, and the gold stays at
		// 100.
		ui.BtnUpgradeWeapon();
		Assert.Equal(2, Data.level_Weapon);
		Assert.Equal(0, Data.key);
		Assert.Equal(100, Data.gold);
		Assert.Equal("0/3", ui.txtKey.text);
		Assert.Same(ui.BGUpgradeOff, ui.img_BGWeapon.sprite);

		// Earnings level 1 pays a tenth more for the level; back home the weapon button shows the gold now enough.
		Data.gold = 200;
		GameManager.Instance.Button_TapToStart();
		RunIntoTheFinishLine();
		EngineHost.Run(2.1f);
		CompletePanel complete = ui.completePanel;
		// The level reward is 110, a tenth more than 100 because earnings are at level 1.
		// Declining and continuing brings the game back home, where 200 gold can now pay the
		// weapon upgrade, so its background sprite shows as on.
		Assert.Equal("110", complete.txtRewardNormal.text);
		complete.NoThanks();
		complete.Continue();
		Assert.Same(ui.BGUpgradeOn, ui.img_BGWeapon.sprite);
		NoException();
	}
}
