// Stand-in for Assets.SimpleAndroidNotifications (device notifications): tells the notification it would schedule.
namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Heart
    }

    public class NotificationParams
    {
        public int Id;
        public System.TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public bool Sound;
        public bool Vibrate;
        public bool Light;
        public NotificationIcon SmallIcon;
        public UnityEngine.Color SmallIconColor;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        public static void SendCustom(NotificationParams p)
        {
            // Schedules nothing; tells only title, message and the delay's whole minutes.
            UnityEngine.Engine.Tell("notification: \"" + p.Title + "\" - \"" + p.Message + "\" in " + (int)p.Delay.TotalMinutes + " min");
        }
    }
}
