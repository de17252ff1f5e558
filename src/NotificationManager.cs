/*
 * Schedules one-shot, day-based reminders through MobileNotificationManager.Instance. Start runs
 * Init, which queues the day-10 and day-14 texts, and every pause or quit queues a day-1 text.
 * SendDayNotification picks the text for a day number, moves days below 7 one day later after
 * noon, and dates it that many days from now.
 */
using NotificationSamples;
using System;
using UnityEngine;

public class NotificationManager : MonoBehaviour
{
    private static NotificationManager instance;

    private const string D1 = "🏃\u200D♂Run, 🏃\u200D♂run, 🏃\u200D♂run, keep crafting!";
    private const string D2 = "👋Elsa?👸 Do you wanna build a snowman?";
    private const string D3 = "🔨Chop 🔨chop 🔨chop! Build, build, build ...";
    private const string D5_1 = "Comeback and complete your architecture!";
    private const string D5_2 = "Comeback and complete your architecture!";
    private const string D7_1 = "👋Hey Pro-craftsman. Comeback and play with us!🎉";
    private const string D7_2 = "👋Hey Pro-craftsman. Comeback and play with us!🎉";
    private const string D10_1 = "Collect lumber 🌳 and finish your construction 🏠";
    private const string D10_2 = "Collect lumber 🌳 and finish your construction 🏠";
    private const string D14_1 = "Comeback and complete your architecture!";
    private const string D14_2 = "Comeback and complete your architecture!";

    private int CreatedTime = 0;
    private int DayPlay;
    private int DayInstall = 0;

    private int _foodId;
    private int _boxId;

    public static NotificationManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // Keeps the first instance across scene loads; any later copy destroys its own GameObject.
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

    public void Start()
    {
        Init();
    }

    public void Init()
    {
        GetDayData();
        SendFoodFull(10);
    }

    public void OnApplicationPause(bool pause)
    {
        // Only the pausing edge schedules and resuming does nothing, so each pause adds another
        // reminder.
        if (pause)
        {
            SendQuitApplicationNotification();
        }
    }

    public void OnApplicationQuit()
    {
        // Quit also schedules the day-1 reminder, matching the pause path.
        SendQuitApplicationNotification();
    }

    public void SendQuitApplicationNotification()
    {
        // The next day's reminder.
        SendDayNotification(1);
    }

    public void GetDayData()
    {
        // Days 10 and 14 are not below 7, so they keep their number whatever the hour.
        SendDayNotification(10);
        SendDayNotification(14);
    }

    public void SendDayNotification(int curDay)
    {
        string content = "";
        // Only days below 7 shift, and only from noon on: curDay 1 at 14:00 becomes 2 and shows D2
        // two days ahead, while at 09:00 it stays 1.
        if (curDay < 7)
        {
            var hourNow = DateTime.Now.Hour;
            if (hourNow >= 12)
            {
                curDay += 1;
            }
        }
        switch (curDay)
        {
            case 1:
                content = D1;
                break;
            case 2:
                content = D2;
                break;
            case 3:
                content = D3;
                break;
            case 5:
                {
                    // The integer Range excludes the upper bound, so rd is 0 or 1.
                    var rd = UnityEngine.Random.Range(0, 2);
                    if (rd == 0)
                    {
                        content = D5_1;
                    }
                    else
                    {
                        content = D5_2;
                    }
                }
                break;
            case 7:
                {
                    var rd = UnityEngine.Random.Range(0, 2);
                    if (rd == 0)
                    {
                        content = D7_1;
                    }
                    else
                    {
                        content = D7_2;
                    }
                }
                break;
            case 10:
                {
                    var rd = UnityEngine.Random.Range(0, 2);
                    if (rd == 0)
                    {
                        content = D10_1;
                    }
                    else
                    {
                        content = D10_2;
                    }
                }
                break;
            case 14:
                {
                    var rd = UnityEngine.Random.Range(0, 2);
                    if (rd == 0)
                    {
                        content = D14_1;
                    }
                    else
                    {
                        content = D14_2;
                    }
                }
                break;
            // Day numbers without a text, such as 4 or 6 before noon, schedule nothing.
            default: return;
        }

        if (string.IsNullOrEmpty(content)) return;
        // DayInstall stays 0, so the notification fires curDay days from now at the current time
        // of day.
        DateTime date = DateTime.Now.AddDays(curDay - DayInstall);
        // Needs MobileNotificationManager.Instance set by its Awake; with none in the scene this
        // call throws a NullReferenceException.
        MobileNotificationManager.Instance.CreateNotification(content, date);
    }

    public void SendFoodFull(int time)
    {
    }
}
