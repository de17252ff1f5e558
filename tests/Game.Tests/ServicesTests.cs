/*
 * Covers ads, purchases, analytics and reminders through the records each service keeps: ads shown
 * in MaxSdkManager.ins.shown, events in FirebaseAnalytics.Events, store results set on
 * UnityPurchasing, and pending notifications in GameNotificationsManager.Pending. LevelEnd posts
 * the level event the ad code answers with an interstitial.
 */
using System;
using System.Linq;
using System.Threading;
using Firebase.Analytics;
using NotificationSamples;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests : GameTest
{
	static void LevelEnd() => EventDispatcher.Post(EventID.Level, new EventParam(TypeAds.InterLevelEnd));

	[Fact]
	public void AnUnpaidNoAdsPurchaseFailsAndLeavesAdsOn()
	{
		Start();
		GameManager.Instance.Buy_NO_ADS();
		// Without purchaseSucceedsForTest the purchase fails, and Restore with nothing owned
		// leaves ads on and the warning showing.
		GameManager.Instance.Restore();

		Assert.False(Data.isNoAds);
		Assert.True(UIManager.Ins.warning.gameObject.activeSelf);
		Assert.True(MaxSdkManager.ins.bannerShown);

		Restart();
		// After a restart the app-open ad is shown again.
		Assert.Contains("open", MaxSdkManager.ins.shown);
		NoException();
	}

	[Fact]
	public void APaidNoAdsPurchaseTurnsOffTheOpenBannerAndLevelEndAds()
	{
		Start();
		// Makes the next store purchase succeed.
		UnityPurchasing.purchaseSucceedsForTest = true;
		GameManager.Instance.Buy_NO_ADS();

		Assert.True(Data.isNoAds);
		Assert.False(MaxSdkManager.ins.bannerShown);
		Assert.False(UIManager.Ins.warning.gameObject.activeSelf);
		// Restore asks the store, which hands the owned product back.
		Data.isNoAds = false;
		GameManager.Instance.Restore();
		Assert.True(Data.isNoAds);

		Restart();
		Assert.True(Data.isNoAds);
		EngineHost.Pause(true);
		EngineHost.Pause(false);
		LevelEnd();
		// With No Ads saved, neither the resume nor the level end shows anything.
		Assert.Empty(MaxSdkManager.ins.shown);
		NoException();
	}

	[Fact]
	public void ARestoreGrantsTheNoAdsTheStoreAccountOwns()
	{
		// A reinstall: nothing bought here, the account owns No Ads.
		Start();
		// The store account owns the No Ads product although nothing was bought in this run.
		UnityPurchasing.ownedForTest.Add(G.NO_ADS);
		GameManager.Instance.Restore();

		Assert.True(Data.isNoAds);
		Assert.False(MaxSdkManager.ins.bannerShown);
		NoException();
	}

	[Fact]
	public void AdsShowOnStartOnResumeAndAtTheLevelEnd()
	{
		Start();
		Assert.Equal(new[] { "open", "banner" }, MaxSdkManager.ins.shown);

		EngineHost.Pause(true);
		EngineHost.Pause(false);
		LevelEnd();

		// The resume adds one open ad and the level end one interstitial; the banner is not shown
		// a second time.
		Assert.Equal(new[] { "open", "banner", "open", "interstitial InterLevelEnd" }, MaxSdkManager.ins.shown);
		Assert.Contains(FirebaseAnalytics.Events, e => e.Name == "callback_inter_network" && (string)e.Parameters[0].Value == "show");
		NoException();
	}

	[Fact]
	public void FirebaseStartsAndAnAnalyticsCallReachesItWithItsParameters()
	{
		Start();
		// Firebase starts asynchronously, so this polls for about a second in 5 ms steps, pumping
		// frames, until the device token event appears.
		for (int i = 0; i < 200 && !FirebaseAnalytics.Events.Exists(e => e.Name == "devicetoken"); i++)
		{
			Thread.Sleep(5);
			EngineHost.Frame();
		}
		Assert.Contains(FirebaseAnalytics.Events, e => e.Name == "devicetoken");

		Data.skins[0].isWearing = true;
		UIManager.Ins.claimPanel.Close();

		var outfit = FirebaseAnalytics.Events.Find(e => e.Name == "view_outfit_home");
		// Closing the claim panel with skin1 worn logs the outfit view with that one parameter.
		Assert.Equal("skin=skin1", outfit.Parameters.Single().ToString());

		// A runner level's start, a death and gold earned reach it too.
		GameManager.Instance.Button_TapToStart();
		InputMove.instance.Character_Die();
		GameManager.Instance.Update_Gold(50);
		// One death on level 1 logs level_fail with failcount 1.
		Assert.Equal("level=1, failcount=1", string.Join<Parameter>(", ", FirebaseAnalytics.Events.Find(e => e.Name == "level_fail").Parameters));
		Assert.Contains(FirebaseAnalytics.Events, e => e.Name == FirebaseAnalytics.EventEarnVirtualCurrency && e.Parameters.Any(p => p.ToString() == "source=level"));
		// So does a rewarded ad: the revive's ad is shown and completed.
		UIManager.Ins.losePanel.Revive();
		// Revive shows and completes a rewarded ad, which logs the credited callback twice for
		// revive.
		Assert.Equal(2, FirebaseAnalytics.Events.Count(e => e.Name == "rv_network_credited_callback" && e.Parameters.Any(p => p.ToString() == "level_name=revive")));
		NoException();
	}

	[Fact]
	public void RemindersAreScheduledOnStartAndQuitAndReplacedOnTheNextStart()
	{
		Start();
		Assert.True(GameNotificationsManager.Channels.ContainsKey("move_stop_move"));
		var pending = GameNotificationsManager.Pending;
		// There are 75 repeating reminders; the first one-off fires ten days out and mentions
		// lumber, and the last fires fourteen days out.
		Assert.Equal(75, pending.Count(n => n.RepeatInterval.HasValue));
		var day10 = pending.First(n => !n.RepeatInterval.HasValue);
		Assert.Equal(DateTime.Today.AddDays(10), day10.FireTime.Date);
		Assert.Contains("lumber", day10.Text);
		Assert.Equal(DateTime.Today.AddDays(14), pending.Last().FireTime.Date);

		NotificationManager.Instance.SendDayNotification(13);
		// SendDayNotification(13) brings the list to 77; the quit then adds one more at least 23
		// hours out.
		Assert.Equal(77, pending.Count);

		EngineHost.Quit();
		Assert.Equal(78, pending.Count);
		Assert.True(pending[77].FireTime > DateTime.Now.AddHours(23));

		// The device keeps what was scheduled while the game is closed.
		var kept = pending.ToList();
		EngineHost.Reset(dataPath);
		pending.AddRange(kept);
		Start();
		Assert.Equal(77, pending.Count);
		// Start cancels every kept reminder and schedules a fresh 77.
		Assert.DoesNotContain(pending, kept.Contains);
		NoException();
	}

	[Fact]
	public void NotificationSupportSchedulesAndCancelsItsOwn()
	{
		Start();
		int before = GameNotificationsManager.Pending.Count;
		var support = new GameObject("NotificationSupport").AddComponent<NotificationSupport>();
		Assert.True(GameNotificationsManager.Channels.ContainsKey("Craft Runner"));

		// CreateNotifycation returns the id that later cancels it.
		int once = NotificationSupport.CreateNotifycation("once", 10);
		NotificationSupport.CreateNotificationDayZ("daily", 2);
		var daily = GameNotificationsManager.Pending.Last();
		// CreateNotificationDayZ fires at 21:30 on the given day ahead and repeats daily.
		Assert.Equal(DateTime.Today.AddDays(2).AddHours(21.5), daily.FireTime);
		Assert.Equal(TimeSpan.FromDays(1), daily.RepeatInterval);

		NotificationSupport.CancelScheduleNotification(once);
		Assert.Equal(new[] { "daily" }, GameNotificationsManager.Pending.Skip(before).Select(n => n.Text));
		support.CancelAllScheduledNotifications();
		// Cancelling all removes only its own reminders, leaving the earlier ones.
		Assert.Equal(before, GameNotificationsManager.Pending.Count);
	}
}
