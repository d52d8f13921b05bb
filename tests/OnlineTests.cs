/*
 * Tests rank paging, third-party login, score upload and sharing by driving the game through
 * Player and reading values off its text screen. Each test gets a GameServer.Server of its own:
 * the constructor points HttpUtil.Instance.server at a free loopback port and starts the server
 * there, and Dispose stops it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The online jobs against the stand-in game server on a free localhost port.</summary>
public class OnlineTests : GameTest, IDisposable
{
    readonly GameServer.Server server;

    public OnlineTests()
    {
        // Port 0 lets the OS pick a free port; the probe is stopped before the server binds that
        // same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        HttpUtil.Instance.server = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        server = new GameServer.Server(HttpUtil.Instance.server);
    }

    public void Dispose()
    {
        server.Stop();
    }

    [Fact]
    public void RankListPagesFiveUsersAtATimeHighestFirst()
    {
        // Standard error is captured only while the rank screen loads against an empty server, so
        // the check below shows that an empty list logs no "error: " line.
        TextWriter stderr = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        string screen = Player.Start("rank");
        Console.SetError(stderr);
        Assert.Equal("0/0", Value(screen, "rank/page"));
        Assert.DoesNotContain("error: ", log.ToString());

        // Six users scoring 10 to 60 make two pages of five: page one runs from user6 down to
        // user2, and page two holds user1 followed by blank rows.
        for (int i = 1; i <= 6; i++)
        {
            HttpUtil.Instance.thirdLogin("qq", "id" + i, "token", "user" + i, "head", null);
            HttpUtil.Instance.setUser("id" + i, i * 10, null);
        }
        screen = Player.Start("rank");
        Assert.Equal("1/2", Value(screen, "rank/page"));
        Assert.Contains("row1/num = NO.1\nrow1/name = user6\nrow1/score = 60\n", screen);
        Assert.Contains("row5/num = NO.5\nrow5/name = user2\nrow5/score = 20\n", screen);

        screen = Player.Command("next");
        Assert.Equal("2/2", Value(screen, "rank/page"));
        Assert.Contains("row1/num = NO.6\nrow1/name = user1\nrow1/score = 10\n", screen);
        Assert.Contains("row2/num = \nrow2/name = \nrow2/score = \n", screen);
        Assert.Equal("user6", Value(Player.Command("pre"), "row1/name"));

        // With the server gone, the rank screen falls back to 0/0 pages.
        server.Stop();
        Assert.Equal("0/0", Value(Player.Start("rank"), "rank/page"));
    }

    [Fact]
    public void ThirdLoginSavesTheDeviceAccountAndRegistersItOnTheServer()
    {
        ShareSdk.Instance.thirdLogin("qq", null);
        Assert.Equal("no", PlayerPrefs.GetString("openid", "no"));
        Assert.Equal("0/0", Value(Player.Start("rank"), "rank/page"));

        // The device account is read as openid, token, name and head image.
        AndroidJavaObject.account = new[] { "oid", "token", "Alice", "head.png" };
        ShareSdk.Instance.thirdLogin("qq", null);
        Assert.Equal("oid", PlayerPrefs.GetString("openid", "no"));
        Assert.Equal("Alice", PlayerPrefs.GetString("username", null));
        Assert.Equal("Alice", Value(Player.Start("rank"), "row1/name"));
    }

    [Fact]
    public void WonFightUploadsTheSumOfHighScoresOnlyWithAStoredOpenid()
    {
        // While no openid is stored, a win leaves the score at 0. Once one is stored, winning item
        // 2 uploads 50: the 25-point high scores of groups 2 and 3 added together.
        HttpUtil.Instance.thirdLogin("qq", "oid", "token", "Bob", "head", null);
        WinMission(1);
        Assert.Equal("0", Value(Player.Start("rank"), "row1/score"));

        PlayerPrefs.SetString("openid", "oid");
        WinMission(2);
        Assert.Equal("50", Value(Player.Start("rank"), "row1/score"));
    }

    [Fact]
    public void ShareOnTheResultOpensTheAndroidSharePanelOnlyOnAndroid()
    {
        // Sharing from the result screen passes three strings on Android, the second ending with
        // the package name; on another platform nothing is passed.
        WinMission(1);
        Player.Command("share");
        Assert.EndsWith("apkName=com.soltevio.atlasword", AndroidJavaObject.lastShare[1]);
        Assert.NotEmpty(AndroidJavaObject.lastShare[0]);
        Assert.NotEmpty(AndroidJavaObject.lastShare[2]);

        AndroidJavaObject.lastShare = null;
        Application.platform = RuntimePlatform.IPhonePlayer;
        WinMission(1);
        Player.Command("share");
        Assert.Null(AndroidJavaObject.lastShare);
    }
}
