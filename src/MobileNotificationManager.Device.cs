/*
 * Each method is a single pass-through to GameNotificationsManager, with the channel moved from
 * last argument to first.
 */
using NotificationSamples;
using System;

/// <summary>
/// The device side of the notifications: channels and schedules go to the platform's notifications manager.
/// </summary>
public partial class MobileNotificationManager
{
    public void RegisterNotificationChannel(string id, string title, string description)
    {
        GameNotificationsManager.RegisterChannel(id, title, description);
    }

    public void ScheduleNotification(string title, string body, DateTime fireTime, string channel)
    {
        // Fires once at fireTime.
        GameNotificationsManager.Schedule(channel, title, body, fireTime);
    }

    public void ScheduleNotificationRepeating(string title, string body, DateTime fireTime, TimeSpan repeatInterval, string channel)
    {
        // First fires at fireTime, then again after each repeatInterval.
        GameNotificationsManager.Schedule(channel, title, body, fireTime, repeatInterval);
    }

    public void CancelAllScheduledNotifications(string channel)
    {
        // Cancels only what was scheduled on this channel.
        GameNotificationsManager.Cancel(channel);
    }
}
