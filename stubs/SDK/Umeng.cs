// Stand-in for the Umeng analytics SDK: logs each report (a stand-in).
using System;

namespace Umeng
{
    public class Analytics
    {
        /// <summary>
        /// Each call here only writes a line to standard error, while the real Umeng SDK sends
        /// these reports to its analytics service.
        /// </summary>
        protected static void Report(string line)
        {
            Console.Error.WriteLine("[Umeng] " + line);
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Report("StartWithAppKeyAndChannelId " + appKey + " " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Report("SetLogEnabled " + value);
        }

        public static void SetLogEncryptEnabled(bool value)
        {
            Report("SetLogEncryptEnabled " + value);
        }

        public static void Event(string eventId)
        {
            Report("Event " + eventId);
        }
    }

    public class GA : Analytics
    {
        public enum BonusSource { Source4 = 4 }
        public enum PaySource { Source9 = 9 }

        public static void ProfileSignIn(string userId)
        {
            Report("ProfileSignIn " + userId);
        }

        public static void ProfileSignOff()
        {
            Report("ProfileSignOff");
        }

        public static void SetUserLevel(int level)
        {
            Report("SetUserLevel " + level);
        }

        public static void StartLevel(string level)
        {
            Report("StartLevel " + level);
        }

        public static void FinishLevel(string level)
        {
            Report("FinishLevel " + level);
        }

        public static void FailLevel(string level)
        {
            Report("FailLevel " + level);
        }

        public static void Use(string item, int amount, double price)
        {
            Report("Use " + item + " " + amount + " " + price);
        }

        public static void Buy(string item, int amount, double price)
        {
            Report("Buy " + item + " " + amount + " " + price);
        }

        public static void Bonus(double coin, BonusSource source)
        {
            Report("Bonus " + coin + " " + source);
        }

        public static void Bonus(string item, int amount, double price, BonusSource source)
        {
            Report("Bonus " + item + " " + amount + " " + price + " " + source);
        }

        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            Report("Pay " + cash + " " + source + " " + item + " " + amount + " " + price);
        }
    }
}
