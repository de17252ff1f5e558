// Stand-in for the Mobile Notifications sample's GameNotificationsManager (NotificationSamples): a device that keeps what is scheduled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NotificationSamples
{
	public class PendingNotification
	{
		public int Id;
		public string Channel, Title, Text;
		public DateTime FireTime;
		/// <summary>Null for a one-off notification.</summary>
		public TimeSpan? RepeatInterval;

		public override string ToString()
		{
			return $"[{Channel}] {FireTime:yyyy-MM-dd HH:mm} {Title}: {Text}" + (RepeatInterval.HasValue ? $" (every {RepeatInterval.Value})" : "");
		}
	}

	public static class GameNotificationsManager
	{
		/// <summary>Registered channels: id -> (name, description).</summary>
		public static readonly Dictionary<string, (string Name, string Description)> Channels = new Dictionary<string, (string, string)>();

		/// <summary>Scheduled notifications not cancelled, in the order scheduled.</summary>
		public static readonly List<PendingNotification> Pending = new List<PendingNotification>();

		static GameNotificationsManager() { EngineHost.OnReset += () => { Channels.Clear(); Pending.Clear(); }; }

		public static void RegisterChannel(string id, string name, string description)
		{
			Channels[id] = (name, description);
		}

		private static int lastId;

		/// <summary>Returns the notification's id, for Cancel(id).</summary>
		public static int Schedule(string channel, string title, string text, DateTime fireTime, TimeSpan? repeatInterval = null)
		{
			var notification = new PendingNotification { Id = ++lastId, Channel = channel, Title = title, Text = text, FireTime = fireTime, RepeatInterval = repeatInterval };
			Pending.Add(notification);
			Debug.Log("[Notifications] scheduled " + notification);
			return notification.Id;
		}

		public static void Cancel(int id)
		{
			Pending.RemoveAll(n => n.Id == id);
		}

		public static void Cancel(string channel)
		{
			Pending.RemoveAll(n => n.Channel == channel);
		}
	}
}
