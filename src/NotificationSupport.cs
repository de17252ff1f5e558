using System; // Provides basic system functions and core types
using NotificationSamples; // The device's notifications manager

using UnityEngine; // Unity Engine core functionalities for scripting and game objects
using DateTime = System.DateTime; // Represents date and time using the Gregorian calendar
using TimeSpan = System.TimeSpan; // Represents a time interval

public class NotificationSupport : MonoBehaviour
{
    private const string channel_id = "Craft Runner"; // Notification channel identifier
    private const string title_noti = "Craft Runner - Crafting Master, where are you?"; // Notification title
    private const string subject_title = "Craft Runner"; // Notification subject title
    /// <summary>
    /// Together with minute, this fixes the delivery time at 21:30 on the device's local clock for
    /// schedules that pin the hour.
    /// </summary>
    private const int hour = 21; // Scheduled hour for notifications
    private const int minute = 30; // Scheduled minute for notifications

    public static NotificationSupport Ins; // Singleton instance of NotificationSupport

    /// <summary>
    /// Evaluates to 0 on every read, so any interval measured against it starts from zero.
    /// </summary>
    public static int CurrentTimeInSecond => 0;

    /// <summary>
    ///     Called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        Ins = this;
        RegisterChannel();
    }

    /// <summary>
    ///     Creates a daily notification.
    /// </summary>
    /// <param name="content">Notification message content.</param>
    public static void CreateNotificationDayZ(string content, int day)
    {
        // First at 21:30 in day days, then every day.
        CreateNotification(content, DateTime.Today.AddDays(day).Add(new TimeSpan(hour, minute, 0)), TimeSpan.FromDays(1));
    }

    /// <summary>
    /// Schedules a notification based on specified parameters.
    /// </summary>
    /// <param name="content">Notification message content.</param>
    public static int CreateNotifycation(string content, int time, bool fixHour = true)
    {
        // time is in seconds from now; fixHour keeps that day but moves the time to 21:30.
        DateTime date = DateTime.Now.AddSeconds(time);
        if (fixHour)
        {
            date = date.Date.Add(new TimeSpan(hour, minute, 0));
        }
        return CreateNotification(content, date);
    }

    /// <summary>
    ///     Registers the notification channel.
    /// </summary>
    public static void RegisterChannel()
    {
        GameNotificationsManager.RegisterChannel(channel_id, subject_title, title_noti);
    }

    /// <summary>
    /// Creates a notification by specifying a start time and repeat interval.
    /// </summary>
    /// <param name="content">Notification message content.</param>
    /// <param name="time_fire">The DateTime when the notification should first trigger.</param>
    /// <param name="repeatInterval">The repeat interval for periodically sending notifications.</param>
    public static int CreateNotification(string content, DateTime time_fire, TimeSpan repeatInterval)
    {
        return GameNotificationsManager.Schedule(channel_id, title_noti, content, time_fire, repeatInterval);
    }

    /// <summary>
    ///     Creates a one-time notification at a specified time.
    /// </summary>
    /// <param name="content">Notification message content.</param>
    /// <param name="time_fire">The DateTime when the notification should be delivered.</param>
    public static int CreateNotification(string content, DateTime time_fire)
    {
        return GameNotificationsManager.Schedule(channel_id, title_noti, content, time_fire);
    }

    /// <summary>
    ///     Cancels a scheduled notification.
    /// </summary>
    /// <param name="id">Unique notification identifier.</param>
    public static void CancelScheduleNotification(int id)
    {
        GameNotificationsManager.Cancel(id);
    }

    /// <summary>
    ///     Cancels all scheduled notifications.
    /// </summary>
    public void CancelAllScheduledNotifications()
    {
        GameNotificationsManager.Cancel(channel_id);
    }
}
