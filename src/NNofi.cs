/*
 * On start, schedules a local Android notification at most once per interval and keeps the next
 * allowed time in PlayerPrefs; ScheduleCustom builds and sends the notification itself.
 */
using System;
using UnityEngine;

using Assets.SimpleAndroidNotifications;

public class NNofi : MonoBehaviour
{

    public string title = "ทายเนื้อคู่";
    public string msg = "มาดูดวงกันสิ อาจจะเจอเนื้อคู่วันนี้ก็ได้นะ";
    /// <summary>
    /// Minutes until the notification fires, and until the next one may be scheduled; the default
    /// is one day.
    /// </summary>
    public int nextMin = 1*60*24;

    // Use this for initialization
    void Start()
    {
        // The key holds a DateTime in ToBinary form; the default "0" decodes to tick zero, so a
        // first run always schedules.
        if (System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("Nnofi", "0"))).Ticks < System.DateTime.Now.Ticks)
        {
            print("Set Nofi");
            ScheduleCustom(title, msg, nextMin);
            PlayerPrefs.SetString("Nnofi", System.DateTime.Now.AddMinutes(nextMin).ToBinary().ToString());

        }


    }

    public static void ScheduleCustom(string title,string msg,int nextMin)
    {
        // Delay comes from nextMin, so the notification fires that many minutes after this call.
        var notificationParams = new NotificationParams
        {
            Id = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = System.TimeSpan.FromMinutes(nextMin),
            Title = title,
            Message = msg,
            Ticker = "Ticker",
            Sound = false,
            Vibrate = false,
            Light = true,
            SmallIcon = NotificationIcon.Heart,
            SmallIconColor = new Color(0, 0.5f, 0),
            LargeIcon = "app_icon"
        };

        NotificationManager.SendCustom(notificationParams);


    }

    private void ScheduleNotificationForiOSWithMessage(string text, DateTime fireDate)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {

        }
    }

}
