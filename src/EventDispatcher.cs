using System;
using System.Collections.Generic;

/// <summary>
/// Game-wide events: a listener puts its handler in CacheEvent under the event's name, and Post
/// hands the event's parameter to it.
/// </summary>
public static class EventDispatcher
{
	public static Dictionary<string, Action<EventParam>> CacheEvent = new Dictionary<string, Action<EventParam>>();

	public static void Post(EventID id, EventParam param = null)
	{
		Action<EventParam> action;
		if (EventDispatcher.CacheEvent.TryGetValue(id.ToString(), out action) && action != null)
		{
			action(param);
		}
	}

	public static void Remove(EventID id)
	{
		EventDispatcher.CacheEvent.Remove(id.ToString());
	}
}

public enum EventID
{
	UIGameplay,
	Level,
	ShowPopupWin,
	ActiHorseDancing,
	StarTutorial,
	CharacterStopShoot,
	CharacterFlyHover,
	CheckDailyReward,
	CharacterCanMove,
	SlideController,
	Hit_Wing,
	ShowBarrier,
	ActiPropShootism,
	ShowHelicopter,
	Stop_Raise,
	RaiseDie,
	ShowFireWork
}

/// <summary>
/// What an event carries: a value (a number, an ad type or another EventParam) and the id of the
/// object it concerns.
/// </summary>
public class EventParam
{
	public object value;

	public int ID;

	public EventParam(object value)
	{
		this.value = value;
	}
}

public enum TypeAds
{
	InterLevelEnd
}
