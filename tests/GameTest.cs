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
}
