// Stand-in for the RENBENEXGame channel SDK: plain ids; Exit, having no exit dialog of its own,
// hands the exit to the game's exit screen, whose exit button quits through DXIGame.Exit (a stand-in).
using System;
using UnityEngine;

public static class RENBENEXGame
{
    private static string Answer(string call, string value)
    {
        Console.Error.WriteLine("[RENBENEXGame] " + call + " -> " + value);
        return value;
    }

    public static string GetChannelId()
    {
        return Answer("GetChannelId", "RENBENEXGame");
    }

    public static string GetRegionID()
    {
        return Answer("GetRegionID", "00");
    }

    public static string GetNumType()
    {
        return Answer("GetNumType", "0");
    }

    public static string GetMarChannelId()
    {
        return Answer("GetMarChannelId", "0");
    }

    public static void SetPayChannel(string channel)
    {
        Console.Error.WriteLine("[RENBENEXGame] SetPayChannel " + channel);
    }

    public static void Exit()
    {
        Console.Error.WriteLine("[RENBENEXGame] Exit");
        ExitController.getInstance().InitUI();
    }
}
