// Stand-in for the project's MAX ad wrapper (MaxSdkManager): an ad loads and shows at once; rewarded ads call their reward callback.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MaxSdkManager
{
	public static readonly MaxSdkManager ins = new MaxSdkManager();

	/// <summary>Test switch: false means no ad is ever loaded, so a rewarded ad calls fail. Back to true when the host resets.</summary>
	public bool isAvailable = true;

	/// <summary>What was shown, in order ("open", "interstitial Placement", "video Placement", "banner"…). Cleared when the host resets.</summary>
	public readonly List<string> shown = new List<string>();

	public bool bannerShown;

	/// <summary>The wrapper's callbacks for analytics: a rewarded ad shown, its reward given, or its failure (placement, error code).</summary>
	public event Action<string> OnRewardShown, OnRewardCompleted;
	public event Action<string, int> OnRewardFailed;

	private MaxSdkManager()
	{
		EngineHost.OnReset += () => { isAvailable = true; shown.Clear(); bannerShown = false; OnRewardShown = OnRewardCompleted = null; OnRewardFailed = null; };
	}

	public void OnPreLoad()
	{
	}

	public bool IsLoaded()
	{
		return isAvailable;
	}

	/// <summary>The app-open ad.</summary>
	public void ShowWithCheckTime()
	{
		Show("open");
	}

	public void ShowInterstitial(string placement)
	{
		Show("interstitial " + placement);
	}

	public void ShowVideo(Action done, Action fail, string placement)
	{
		if (Show("video " + placement))
		{
			OnRewardShown?.Invoke(placement);
			done?.Invoke();
			OnRewardCompleted?.Invoke(placement);
		}
		else
		{
			OnRewardFailed?.Invoke(placement, -1);
			fail?.Invoke();
		}
	}

	public void ShowBanner()
	{
		bannerShown = Show("banner");
	}

	public void HideBanner()
	{
		bannerShown = false;
	}

	private bool Show(string ad)
	{
		Debug.Log("[Ads] " + ad + (isAvailable ? " shown" : " not available"));
		if (isAvailable)
		{
			shown.Add(ad);
		}
		return isAvailable;
	}
}
