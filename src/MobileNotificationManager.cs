/*
 * Schedules the game's local reminders on one channel through a singleton that persists across
 * scenes. On Start it cancels the channel's scheduled notifications, registers the channel, then
 * queues three batches of 25 repeating reminders whose texts are drawn at random from contents.
 * The public CreateNotification overloads, also used by NotificationManager, add the title and
 * channel id to each request.
 */
using NotificationSamples;
using System;
using UnityEngine;

// Starts before NotificationManager, so its cancel comes before the day reminders are scheduled.
[DefaultExecutionOrder(-1)]
public partial class MobileNotificationManager : MonoBehaviour
{
    private static MobileNotificationManager instance;

    private const string channel_id = "move_stop_move";
    private const string title_noti = "Move.IO - Move Stop Move";
    private const string subject_title = "move_stop_move";
    private string[] contents = new string[]
        {
        "Are you ready to move stop move? Let's go!",
        "Fight game fight fight",
        "You lost @#% times. Let's play and win",
        "Monster lost",
        "Hey Hunter, level up or fall down",
        "What are you doing? Hunt Hunt",
        "Keep moving, keep gaming",
        "Hunter, feel the thrill sting. Comeback and relish some action",
        "You are ready to be a proficient hunter, let's play",
        "turn in your radar here @#% is coming for kill"
        };


    public static MobileNotificationManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // The first instance is kept; later copies destroy their own GameObject, which leaves one
        // manager alive across scene loads.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

    }

    public static int CurrentTimeInSecond
    {
        // Whole seconds since the Unix epoch in UTC, truncated to int.
        get { return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }
    }

    void Start()
    {
        // The last start's reminders go; the channel is registered before anything is scheduled.
        CancelAllScheduledNotifications();
        RegisterChannel();
        CreateNotificationDayZ(1);
    }

    void CreateNotificationDayZ(int day)
    {
        // With day 1, the first batch starts 10 days out and repeats daily, the second starts 15
        // days out every 2 days, and the third starts 8 days out every 3 days.
        CreateNotifycation(day, 10);
        CreateNotifycation(day * 2, 15);
        CreateNotifycation(day * 3, 6 + day * 2);
    }

    void CreateNotifycation(int dayRepeatInterval, int dayNext)
    {
        DateTime now = DateTime.Now;
        bool setValue = false;
        var hourNoti = 10;

        // Hours advance in steps of 2 and stay within 10–23; at 8 a.m. the 25 items go 10, 12 …
        // 22, then 10 … 22 again, then eleven at 23.
        for (int i = 0; i < 25; i++)
        {
            // An hour earlier than the current one is pushed to the hour after it, even though the
            // date itself lies dayNext days ahead.
            if (hourNoti < now.Hour)
            {
                hourNoti = now.Hour + 1;
            }

            if (hourNoti >= 23 && setValue == false)
            {
                hourNoti = 10;
                setValue = true;
            }

            if (hourNoti >= 23 && setValue == true)
            {
                hourNoti = 23;
            }

            // Today's date at that hour, shifted dayNext days; the repeat interval is
            // dayRepeatInterval whole days.
            DateTime date = new DateTime(now.Year, now.Month, now.Day, hourNoti, 0, 0, 0, DateTimeKind.Local).AddDays(dayNext);
            TimeSpan timeSpan = new TimeSpan(dayRepeatInterval, 0, 0, 0);

            string content = contents[UnityEngine.Random.Range(0, contents.Length)];


            // The placeholder takes the item's number, 1 to 25.
            content = content.Replace("@#%", "" + (i + 1));
            CreateNotification(content, date, timeSpan);

            if (hourNoti != 23)
            {
                hourNoti += 2;
            }
        }
    }
    
    void CreateNotifycation(string content, double time)
    {
        CreateNotification(content, DateTime.Now.AddSeconds(time));
    }

    void CancelAllScheduledNotifications()
    {
        MobileNotificationManager.Instance.CancelAllScheduledNotifications(channel_id);
    }

    void RegisterChannel()
    {
        string description = "Description";
        MobileNotificationManager.Instance.RegisterNotificationChannel(channel_id, subject_title, description);
    }

    public void CreateNotification(string content, DateTime time_fire, TimeSpan repeatInterval)
    {
        MobileNotificationManager.Instance.ScheduleNotificationRepeating(title_noti, content, time_fire, repeatInterval, channel_id);
    }

    public void CreateNotification(string content, DateTime time_fire)
    {
        MobileNotificationManager.Instance.ScheduleNotification(title_noti, content, time_fire, channel_id);
    }
}
