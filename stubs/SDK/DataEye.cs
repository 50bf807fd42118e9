// Stand-in for the DataEye analytics SDK (DCEvent, DCItem, DCLevels): logs each report (a stand-in).
using System;

public static class DCEvent
{
    public static void onEvent(string eventId)
    {
        Console.Error.WriteLine("[DCEvent] onEvent " + eventId);
    }

    public static void onEventCount(string eventId, int count)
    {
        Console.Error.WriteLine("[DCEvent] onEventCount " + eventId + " " + count);
    }
}

public static class DCItem
{
    public static void buy(string itemId, string itemType, int count, double virtualCurrency, string currencyType)
    {
        Console.Error.WriteLine("[DCItem] buy " + itemId + " " + itemType + " " + count + " " + virtualCurrency + " " + currencyType);
    }

    public static void get(string itemId, string itemType, int count, string reason)
    {
        Console.Error.WriteLine("[DCItem] get " + itemId + " " + itemType + " " + count + " " + reason);
    }

    public static void consume(string itemId, string itemType, int count, string reason)
    {
        Console.Error.WriteLine("[DCItem] consume " + itemId + " " + itemType + " " + count + " " + reason);
    }
}

public static class DCLevels
{
    public static void fail(string levelId, string reason)
    {
        Console.Error.WriteLine("[DCLevels] fail " + levelId + " " + reason);
    }
}
