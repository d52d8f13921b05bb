/*
 * Checks game rules against the data GameTest provides: book cards stay hidden until their
 * missions reach three stars, completeMission keeps the best stars and score and unlocks the next
 * group, and ValidateUtil rejects null, blank and empty input.
 */
using System.Collections.Generic;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void BookCardIsRevealedOnlyWhenAllMissionsOfItsCreatureHaveThreeStars()
    {
        List<BookItem> cards = MissionDao.getBookItems(1);
        Assert.Equal(new[] { 2, 3 }, cards.ConvertAll(c => c.dgid));
        Assert.False(cards[0].isShow);

        // Three stars on group 2 but only two on group 3 keep the first card hidden, so one short
        // mission is enough to block it.
        UserDao.completeMission(2, 3, 10);
        UserDao.completeMission(3, 2, 10);
        Assert.False(MissionDao.getBookItems(1)[0].isShow);

        UserDao.completeMission(3, 3, 10);
        BookItem card = MissionDao.getBookItems(1)[0];
        Assert.True(card.isShow);
        Assert.Equal("焰尾兽", card.cn);
        Assert.Equal("dm_flametail", card.img);
    }

    [Fact]
    public void CompleteMissionSavesOnlyAnImprovementAndAlwaysUnlocksTheNextGroup()
    {
        UserDao.completeMission(2, 2, 30);
        Assert.Equal(0, Group(3).star);

        WordGroup next = Group(3);
        // Relocking group 3 shows completeMission reopens it even for a run that beats neither the
        // saved stars nor the score.
        next.star = -1;
        DBUtil.Instance.getDb().Update(next);
        UserDao.completeMission(2, 1, 20);
        Assert.Equal(2, Group(2).star);
        Assert.Equal(30, Group(2).highscore);
        Assert.Equal(0, Group(3).star);

        // A higher score alone replaces highscore; stars stay 2, the better of 2 and 1, and group
        // 4 stays locked at -1.
        UserDao.completeMission(2, 1, 40);
        Assert.Equal(2, Group(2).star);
        Assert.Equal(40, Group(2).highscore);
        Assert.Equal(-1, Group(4).star);
    }

    [Fact]
    public void ValidateUtilRejectsNullEmptyAndBlank()
    {
        Assert.False(ValidateUtil.isValid((string)null));
        Assert.False(ValidateUtil.isValid(" \t"));
        Assert.True(ValidateUtil.isValid(" a "));
        Assert.False(ValidateUtil.isValid((object)null));
        Assert.False(ValidateUtil.isValid(new object[0]));
        Assert.False(ValidateUtil.isValid(new string[0]));
        Assert.True(ValidateUtil.isValid(new[] { "a" }));
        Assert.False(ValidateUtil.isValid(new List<int>()));
        Assert.True(ValidateUtil.isValid(new List<int> { 1 }));
    }
}
