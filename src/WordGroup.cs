/*
 * Row of word_dm for one word group: an auto id, the groupid that UserDao looks up, a star rating
 * and a best score that UserDao only raises.
 */
using SQLite;

[Table("word_dm")]
public class WordGroup
{
    public WordGroup()
    {
    }
    [PrimaryKey, AutoIncrement]
    public int id
    {
        get;
        set;
    }
    public int groupid
    {
        get;
        set;
    }
    public int dgid
    {
        get;
        set;
    }
    public int star
    {
        get;
        set;
    }
    public int highscore
    {
        get;
        set;
    }
}
