// Stand-in for the Umeng analytics service (not its SDK): it keeps each event in order and prints
// it when logging is on; nothing is sent.
using System;
using System.Collections.Generic;

namespace Umeng
{
    public class Analytics
    {
        /// <summary>Every event reported so far, oldest first.</summary>
        public static readonly List<string> events = new List<string>();
        static bool logEnabled;

        protected static void Report(string name, string value)
        {
            events.Add(name + " " + value);
            if (logEnabled) Console.WriteLine("(umeng: " + name + " " + value + ")");
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Report("Start", appKey + " " + channelId); }
        public static void SetLogEnabled(bool value) { logEnabled = value; }
        public static void PageBegin(string pageName) { Report("PageBegin", pageName); }
        public static void PageEnd(string pageName) { Report("PageEnd", pageName); }
    }

    public class GA : Analytics
    {
        public static void StartLevel(string level) { Report("StartLevel", level); }
        public static void FinishLevel(string level) { Report("FinishLevel", level); }
    }
}
