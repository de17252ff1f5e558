/*
 * Sends game, economy and ad analytics to Firebase Analytics through a scene-wide instance
 * reachable via the static Instance. Awake starts the asynchronous dependency check, whose
 * continuation sets fireBaseReady. It also hooks the rewarded-ad callbacks of MaxSdkManager.ins to
 * the matching Event_Ads_Reward methods. Start then polls every frame until that flag is up and
 * the network is reachable, and logs the device token once. The other public methods each turn a
 * game happening into one or two LogEvent calls, several sharing an event name and differing only
 * in parameter values; none of them checks fireBaseReady first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Firebase;
using Firebase.Analytics;
using UnityEngine;

public class FirebaseManager : MonoBehaviour
{
	private void Awake()
	{
		// Each Awake overwrites Instance, so with two copies the later one wins.
		FirebaseManager.Instance = this;
		this.stringBuilder = new StringBuilder();
		// The continuation runs off the main thread, so it only raises a flag for Start to poll.
		// It raises it only when the check answers available (a faulted check throws on Result).
		FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(delegate(Task<DependencyStatus> task)
		{
			FirebaseApp.LogLevel = LogLevel.Debug;
			// Reading DefaultInstance creates the default app, so it exists before the ready flag
			// can be seen.
			FirebaseApp firebaseApp = FirebaseApp.DefaultInstance;
			this.fireBaseReady = task.Result == DependencyStatus.Available;
		});
		// Rewarded ads report through the ad wrapper's callbacks.
		MaxSdkManager.ins.OnRewardShown += this.Event_Ads_Reward_Show;
		// MaxSdkManager.ins must already be set here; the fail handler also receives the ad's
		// error code.
		MaxSdkManager.ins.OnRewardCompleted += this.Event_Ads_Reward_Complete;
		MaxSdkManager.ins.OnRewardFailed += this.Event_Ads_Reward_Fail;
	}

	private IEnumerator Start()
	{
		// Checked once per frame; if the dependency check never reports available, the coroutine
		// keeps waiting for as long as the object lives.
		while (!this.fireBaseReady || Application.internetReachability == NetworkReachability.NotReachable)
		{
			yield return null;
		}
		// firebaseIniting guards the one-time token event.
		if (!this.firebaseIniting)
		{
			this.firebaseIniting = true;
			this.isSendABTest = true;
			FirebaseAnalytics.LogEvent("devicetoken", new Parameter[]
			{
				new Parameter("devicetokenfirebase", this.deviceTokenText)
			});
		}
		yield break;
	}

	public void Retent_Type(int day)
	{
		// Uses the single-parameter overload: event user_property with parameter Type equal to
		// day.
		FirebaseAnalytics.LogEvent("user_property", "Type", day);
	}

	public void Days_Played(int day)
	{
		FirebaseAnalytics.LogEvent("user_property", new Parameter[]
		{
			new Parameter("user_property", "Playday"),
			new Parameter("playday", day)
		});
	}

	public void Property_CheckpointPassed(int _maxlevel)
	{
		FirebaseAnalytics.LogEvent("user_property", new Parameter[]
		{
			new Parameter("user_property", "CheckpointPassed"),
			new Parameter("maxlevel", _maxlevel)
		});
	}

	public void Game_Start(int _level, int _current_gold, bool _isCheckPoint)
	{
		// Logs a spend of 1000 GOLD for checkpoint starts, whatever level and gold are passed;
		// nothing is logged otherwise.
		if (_isCheckPoint)
		{
			FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSpendVirtualCurrency, new Parameter[]
			{
				new Parameter(FirebaseAnalytics.ParameterValue, 1000),
				new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "GOLD")
			});
		}
	}

	public void Game_Complete(int _level, int _timeplayed)
	{
		FirebaseAnalytics.LogEvent("game_complete", new Parameter[]
		{
			new Parameter("level", _level),
			new Parameter("timeplayed", _timeplayed)
		});
	}

	public void Event_Checkpoint(string _result, int _lv)
	{
		// _result doubles as the event name, so it must meet Firebase's event-name rules.
		FirebaseAnalytics.LogEvent(_result, new Parameter[]
		{
			new Parameter("result", _result),
			new Parameter("level", _lv)
		});
	}

	public void Event_Level_Start(int _level, int _current_gold)
	{
		// Only levels below 20 count, e.g. 19 logs a 1000 GOLD spend and 20 logs nothing.
		if (_level < 20)
		{
			FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSpendVirtualCurrency, new Parameter[]
			{
				new Parameter(FirebaseAnalytics.ParameterValue, 1000),
				new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "GOLD")
			});
		}
	}

	public void Event_Level_Complete(int _level, int _timeplayed)
	{
		// Same event and parameters as Game_Complete.
		FirebaseAnalytics.LogEvent("game_complete", new Parameter[]
		{
			new Parameter("level", _level),
			new Parameter("timeplayed", _timeplayed)
		});
		// Early levels also log a fixed 1000 GOLD earn.
		if (_level < 20)
		{
			FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEarnVirtualCurrency, new Parameter[]
			{
				new Parameter(FirebaseAnalytics.ParameterValue, 1000),
				new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "GOLD")
			});
		}
	}

	public void Event_Level_Fail(int _level, int _failcount)
	{
		FirebaseAnalytics.LogEvent("level_fail", new Parameter[]
		{
			new Parameter("level", _level),
			new Parameter("failcount", _failcount)
		});
	}

	public void Event_Earn_Virtual_Currency(int _value, string _source)
	{
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEarnVirtualCurrency, new Parameter[]
		{
			new Parameter(FirebaseAnalytics.ParameterValue, _value),
			new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "GOLD"),
			new Parameter("source", _source)
		});
	}

	public void Event_Spend_Virtual_Currency(int _value, string _item_name)
	{
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSpendVirtualCurrency, new Parameter[]
		{
			new Parameter(FirebaseAnalytics.ParameterValue, _value),
			new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, "GOLD"),
			new Parameter(FirebaseAnalytics.ParameterItemName, _item_name)
		});
	}

	public void Event_Ads_Inter_Fail(int _errorCode)
	{
		// The ad error code travels as the value parameter, next to a fixed GOLD currency.
		FirebaseAnalytics.LogEvent("inter_callback_fail", new Parameter[]
		{
			new Parameter("inter_callback_value", _errorCode),
			new Parameter("inter_callback_currency", "GOLD"),
			new Parameter(FirebaseAnalytics.ParameterCurrency, "GOLD")
		});
	}

	public void Event_Ads_Inter_Load()
	{
		// The three interstitial callbacks share one event name and differ only in the
		// callback_value_inter string.
		FirebaseAnalytics.LogEvent("callback_inter_network", new Parameter[]
		{
			new Parameter("callback_value_inter", "loaded")
		});
	}

	public void Event_Ads_Inter_Show()
	{
		FirebaseAnalytics.LogEvent("callback_inter_network", new Parameter[]
		{
			new Parameter("callback_value_inter", "show")
		});
	}

	public void Event_Ads_Inter_Click()
	{
		FirebaseAnalytics.LogEvent("callback_inter_network", new Parameter[]
		{
			new Parameter("callback_value_inter", "click")
		});
	}

	/// <summary>
	/// The action word is prefixed to the placement, e.g. placement shop gives "show shop"; offer
	/// and click follow the same pattern with adsCount as the value.
	/// </summary>
	public void Event_Ads_Reward_Show(string _placement)
	{
		// GameManager.Instance must exist when this is called.
		FirebaseAnalytics.LogEvent("rv_network_credited_callback", new Parameter[]
		{
			new Parameter("rv_value_credited", GameManager.Instance.adsCount),
			new Parameter("rv_currency_credited", "show " + _placement),
			new Parameter(FirebaseAnalytics.ParameterLevelName, _placement)
		});
	}

	public void Event_Ads_Reward_Offer(string _placement)
	{
		FirebaseAnalytics.LogEvent("rv_network_credited_callback", new Parameter[]
		{
			new Parameter("rv_value_credited", GameManager.Instance.adsCount),
			new Parameter("rv_currency_credited", "offer " + _placement),
			new Parameter(FirebaseAnalytics.ParameterLevelName, _placement)
		});
	}

	public void Event_Ads_Reward_Click(string _placement)
	{
		FirebaseAnalytics.LogEvent("rv_network_credited_callback", new Parameter[]
		{
			new Parameter("rv_value_credited", GameManager.Instance.adsCount),
			new Parameter("rv_currency_credited", "click " + _placement),
			new Parameter(FirebaseAnalytics.ParameterLevelName, _placement)
		});
	}

	public void Event_Ads_Reward_Complete(string _placement)
	{
		// Unlike show, offer and click, the value parameter carries "total " plus the placement
		// rather than adsCount, so GameManager is not read.
		FirebaseAnalytics.LogEvent("rv_network_credited_callback", new Parameter[]
		{
			new Parameter("rv_value_credited", "total " + _placement),
			new Parameter("rv_currency_credited", "completed_task"),
			new Parameter(FirebaseAnalytics.ParameterLevelName, _placement)
		});
	}

	public void Event_Ads_Reward_Fail(string _placement, int _errorCode)
	{
		// Failures go to a separate event, with the error code as value and Load as currency.
		FirebaseAnalytics.LogEvent("rv_network_callback", new Parameter[]
		{
			new Parameter(FirebaseAnalytics.ParameterValue, _errorCode),
			new Parameter(FirebaseAnalytics.ParameterCurrency, "Load"),
			new Parameter(FirebaseAnalytics.ParameterLevelName, _placement)
		});
	}

	/// <summary>
	/// A named event, with one parameter when one is given.
	/// </summary>
	public void LogEvent(string name, string param = null, string value = null)
	{
		// With param null the value argument is ignored and the event is logged with no
		// parameters.
		if (param == null)
		{
			FirebaseAnalytics.LogEvent(name);
			return;
		}
		FirebaseAnalytics.LogEvent(name, param, value);
	}

	private int GetIntOnString(string _str)
	{
		// Underscores are stripped before parsing, so "1_000" gives 1000; text that still does not
		// parse gives 0, and a null string throws on Contains.
		if (_str.Contains("_"))
		{
			_str = _str.Replace("_", "");
		}
		int result;
		if (int.TryParse(_str, out result))
		{
			return result;
		}
		return 0;
	}

	private void CheckFireBase()
	{
		// configChecked only ever goes from false to true, once Firebase is ready.
		if (!this.configChecked && this.fireBaseReady)
		{
			this.configChecked = true;
		}
	}

	public bool ConfigChecked()
	{
		return this.configChecked;
	}

	public static FirebaseManager Instance;

	private bool isSendABTest;

	/// <summary>
	/// Written from the continuation thread in Awake and polled by Start.
	/// </summary>
	private bool fireBaseReady;

	private bool configChecked;

	private bool firebaseIniting;

	[Header("Ads")]
	[HideInInspector]
	public bool IsShowNotNow;

	[HideInInspector]
	public int ShowIndex;

	private int timeFreshAdsQuest;

	private StringBuilder stringBuilder;

	/// <summary>
	/// Read by Start at the moment the token event is logged; later changes are not sent.
	/// </summary>
	public string deviceTokenText;

	private string myDeviceToken;
}
