// Stand-in for NAnalytic (the analytics wrapper): tells the event it would send.
public static class NAnalytic
{
    public static void SendEventCustom(string eventName, string value)
    {
        UnityEngine.Engine.Tell("analytics: event \"" + eventName + "\" = \"" + value + "\"");
    }
}
