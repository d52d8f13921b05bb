using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays on a new word.db and new prefs in a folder of its own.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "atlasword-test-" + Guid.NewGuid());
        Application.platform = RuntimePlatform.Android;
        AndroidJavaObject.account = null;
        AndroidJavaObject.lastShare = null;
    }

    protected static WordGroup Group(int groupId)
    {
        return DBUtil.Instance.getDb().Find<WordGroup>(v => v.groupid == groupId);
    }

    /// <summary>The text after "key = " on the first line of the screen that starts with the key.</summary>
    protected static string Value(string screen, string key)
    {
        string line = screen.Split('\n').FirstOrDefault(l => l.StartsWith(key + " = "));
        return line == null ? null : line.Substring(key.Length + 3);
    }

    /// <summary>Taps the choice that holds the shown word's meaning, or one that does not.</summary>
    protected static string Answer(string screen, bool right)
    {
        string word = Value(screen, "fightPanel/examContent");
        string def = MissionDao.getWordListByGroup(GameIntent.Instance.groupId, GameIntent.Instance.judgeId).First(w => w.word == word).def;
        return Player.Command("ABCD".First(c => (Value(screen, c + "/choice" + c) == def) == right).ToString());
    }

    /// <summary>Opens item n of the mission screen, the default course, and answers every word right.</summary>
    protected static string WinMission(int n)
    {
        Player.Start("mission");
        string screen = Player.Command("click " + n);
        while (Value(screen, "fightPanel/examContent") != null)
            screen = Answer(screen, true);
        return screen;
    }
}
