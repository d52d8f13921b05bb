/*
 * Plays the game offline through Player's text screens and checks what is shown against the word
 * database. The tests cover mission locks and stars, winning and losing fights, word audio, the
 * creature book, grid scrolling, back navigation and analytics events. Each test starts from the
 * fresh database and prefs that GameTest sets up, and reads results back through Group, MissionDao
 * and GameIntent.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void MissionListShowsLocksAndStarsAndOpensOnlyUnlockedGroups()
    {
        // Completing group 2 with two stars unlocks group 3. So item 0 shows two stars, item 1 is
        // open, and item 2 is locked. Clicks count items from 1, so "click 2" opens group 3 and
        // "click 3" stays on the mission screen.
        UserDao.completeMission(2, 2, 10);
        string screen = Player.Start("mission");
        Assert.Equal("2", Value(screen, "mission: 0/num"));
        Assert.Contains("mission: 0/star2 [star]", screen);
        Assert.DoesNotContain("mission: 0/star3", screen);
        Assert.Equal("3", Value(screen, "mission: 1/num"));
        Assert.Contains("mission: 2/lock [icon_lock]", screen);

        Assert.StartsWith("== mission", Player.Command("click 3"));
        Assert.StartsWith("== fight", Player.Command("click 2"));
        Assert.Equal(3, GameIntent.Instance.groupId);
        Assert.Equal(1, GameIntent.Instance.judgeId);
    }

    [Fact]
    public void FightWonWithEveryWordRightGivesThreeStarsAndUnlocksTheNextGroup()
    {
        // Item 1 is group 2. Ten right answers give three stars and a high score of 25, and they
        // leave group 3 unlocked but still unstarred.
        string screen = WinMission(1);
        Assert.Contains("winlosePanel/star3 [star]", screen);
        Assert.DoesNotContain("fightPanel", screen);
        Assert.Equal(3, Group(2).star);
        Assert.Equal(25, Group(2).highscore);
        Assert.Equal(0, Group(3).star);
    }

    [Fact]
    public void WrongAnswersShowTheMeaningQueueFiveWordsAndTheFifthLoses()
    {
        Player.Start("mission");
        string screen = Player.Command("click 1");
        string word = Value(screen, "fightPanel/examContent");
        // The error board shows the word with the meaning of the first word in group 2's list,
        // because a fight opens on that word.
        screen = Answer(screen, false);
        Assert.Contains("errorBoard/errorTxt = " + word + "\n" + MissionDao.getWordListByGroup(2, 1)[0].def + "\n", screen);
        screen = Player.Command("wait 3");
        Assert.Equal("2/10", Value(screen, "fightPanel/enemyLabel"));

        // Four more wrong answers make five. The fifth only ends the fight after the 3-second
        // wait, and then the result panel shows no star and group 2 keeps 0 stars.
        for (int i = 0; i < 4; i++)
            screen = Answer(Player.Command("wait 3"), false);
        Assert.DoesNotContain("winlosePanel/", screen);
        screen = Player.Command("wait 3");
        Assert.DoesNotContain("fightPanel", screen);
        Assert.Contains("winlosePanel/share", screen);
        Assert.DoesNotContain("winlosePanel/star1", screen);
        Assert.Equal(0, Group(2).star);
    }

    [Fact]
    public void WrongAnswerInACet6FightQueuesWordsOfThatGroup()
    {
        Player.Start("mission");
        string screen = Answer(Player.Command("click 1"), false);
        screen = Player.Command("wait 3");
        string[] group = MissionDao.getWordListByGroup(2, 1).Select(w => w.word).ToArray();
        for (int shown = 2; shown <= 10; shown++)
        {
            Assert.Equal(shown + "/10", Value(screen, "fightPanel/enemyLabel"));
            Assert.Contains(Value(screen, "fightPanel/examContent"), group);
            screen = Answer(screen, true);
        }
        Assert.Contains("winlosePanel/star2 [star]", screen);
        Assert.DoesNotContain("winlosePanel/star3", screen);
    }

    [Fact]
    public void WordSoundPlaysWhenItsUrlCanBeFetched()
    {
        // The 3-byte file is set as every cet6 word's audio URL. While it exists the fight's
        // AudioSource plays; once it is deleted the fetch fails and nothing plays.
        string clip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp3");
        File.WriteAllBytes(clip, new byte[] { 1, 2, 3 });
        DBUtil.Instance.getDb().Execute("update word_info_cet6 set audio1 = ?", new System.Uri(clip).AbsoluteUri);
        GameIntent.Instance.groupId = 2;
        GameIntent.Instance.judgeId = 1;
        Player.Start("fight");
        Assert.True(Engine.Roots.First(r => r.name == "fight").GetComponent<AudioSource>().isPlaying);

        File.Delete(clip);
        Player.Start("fight");
        Assert.False(Engine.Roots.First(r => r.name == "fight").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void BookRevealsCompletedCreaturesAndShowsTheirCard()
    {
        // With groups 2 and 3 done, item 0 shows its creature and item 1 stays unknown. Clicking
        // the unknown item opens no card, clicking item 0 opens its card, and "out" closes it.
        UserDao.completeMission(2, 3, 10);
        UserDao.completeMission(3, 3, 10);
        string screen = Player.Start("book");
        Assert.Contains("book: 0/pic [dm_flametail]", screen);
        Assert.Contains("book: 1/no [card_unknown]", screen);

        Assert.DoesNotContain("card/", Player.Command("click 2"));
        screen = Player.Command("click 1");
        Assert.Equal("焰尾兽", Value(screen, "card/name"));
        Assert.Contains("card/dgImg [dm_flametail]", screen);
        Assert.DoesNotContain("card/", Player.Command("out"));
    }

    [Fact]
    public void DraggingTheGridRebindsItsCellsToLaterItems()
    {
        // Ten extra groups, 100 to 109, make the list longer than the cells in view. Dragging 400
        // down must rebind the cells, so group 105 shows and group 2 no longer does.
        for (int g = 100; g < 110; g++)
            DBUtil.Instance.getDb().Execute("insert into word_dm (groupid, dgid, star, type) values (?, 2, 0, 1)", g);
        string screen = Player.Start("mission");
        Assert.Equal("2", Value(screen, "mission: 0/num"));
        Assert.DoesNotContain("num = 105", screen);

        screen = Player.Command("drag 0 400");
        Assert.Contains("num = 105", screen);
        Assert.DoesNotContain("num = 2\n", screen);
    }

    [Fact]
    public void GridShowsEachItemInOneCellNearTheEndAndAfterThePanelGrows()
    {
        // This checks two things: that a click after dragging near the end of the list still
        // reaches group 3, and that after the panel grows to 600 and the cells are refilled, group
        // 2 is bound to exactly one cell.
        DBUtil.Instance.getDb().Execute("insert into word_dm (groupid, dgid, star, type) values (100, 2, 0, 1), (101, 2, 0, 1)");
        DBUtil.Instance.getDb().Execute("update word_dm set star = 0 where type = 1");
        Player.Start("mission");
        Player.Command("drag 0 150");
        Player.Command("click 2");
        Assert.Equal(3, GameIntent.Instance.groupId);

        Player.Start("mission");
        InfGrid grid = Engine.Roots.First(r => r.name == "scrollView").GetComponentInChildren<InfGrid>();
        grid.GetComponentInParent<UIPanel>().height = 600;
        grid.UpdateAllCellData();
        Assert.Single(Player.Command("wait 0").Split('\n'), line => line.EndsWith("/num = 2"));
    }

    [Fact]
    public void BackReturnsToTheLevelThatOpenedThisOneAndQuitsFromTheFirst()
    {
        // GameLoad.Instance keeps its level history between tests, so goBack is called until the
        // engine quits, which leaves the history empty.
        Engine.quit = false;
        do GameLoad.Instance.goBack();
        while (!Engine.quit);
        Player.Start("mission");
        Player.Command("click 1");
        // Holding Escape for 0.1 seconds of engine time goes back from the fight, like the "back"
        // command. Going back from mission, the first level, quits.
        Input.held.Add(KeyCode.Escape);
        Engine.Run(0.1f);
        Input.held.Remove(KeyCode.Escape);
        Assert.StartsWith("== mission", Player.Screen());
        Player.Command("click 1");
        Assert.StartsWith("== mission", Player.Command("back"));
        Assert.Equal("== quit\n", Player.Command("back"));
    }

    [Fact]
    public void ExampleReportsBothLevelEventsUnderOneName()
    {
        Assert.Contains("[StartLevel]", Player.Start("example"));
        Player.Command("StartLevel");
        Player.Command("FinishLevel");
        // Only the last two entries of the event list are compared, since earlier tests may have
        // added events.
        Assert.Equal(new[] { "StartLevel your level name", "FinishLevel your level name" }, Umeng.Analytics.events.Skip(Umeng.Analytics.events.Count - 2));
    }
}
