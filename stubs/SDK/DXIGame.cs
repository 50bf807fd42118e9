// Stand-in for the DXIGame pay/ad channel SDK bridge: answers unpaid, shows no ads (a stand-in).
using System;
using System.Collections;
using UnityEngine;

public static class DXIGame
{
    private static string mNextPayAnswer = "-1";

    public static void SetNextPayAnswer(string id)
    {
        mNextPayAnswer = id;
    }

    public static void Pay(string key)
    {
        string answer = mNextPayAnswer;
        mNextPayAnswer = "-1";
        Console.Error.WriteLine("[DXIGame] Pay " + key + " -> " + answer);
        CSharpRoot.Instance.StartCoroutine(PayAnswer(answer));
    }

    private static IEnumerator PayAnswer(string id)
    {
        yield return null;
        CSharpRoot.Instance.PayCallBack(id);
    }

    public static void ShowAD()
    {
        Console.Error.WriteLine("[DXIGame] ShowAD");
    }

    public static void ShowInterstitialAd()
    {
        Console.Error.WriteLine("[DXIGame] ShowInterstitialAd");
    }

    public static void Exit()
    {
        Console.Error.WriteLine("[DXIGame] Exit");
        Application.Quit();
    }

    public static string GetNumType()
    {
        Console.Error.WriteLine("[DXIGame] GetNumType -> 0");
        return "0";
    }

    public static string GetMarChannelId()
    {
        Console.Error.WriteLine("[DXIGame] GetMarChannelId -> 0");
        return "0";
    }

    public static void RoleInfoEnterServer()
    {
        Console.Error.WriteLine("[DXIGame] RoleInfoEnterServer");
    }
}
