/*
 * Row of the word_info_grad table with the same columns as WordItem: a word, its definition, two
 * pronunciations and their audio fields, progress counters and dgid, keyed by an id the database
 * assigns on insert.
 */
using SQLite;

[Table("word_info_grad")]
public class WordItemPosg
{
    public WordItemPosg()
    {

    }
    [PrimaryKey, AutoIncrement]
    public int id
    {
        get;
        set;
    }
    public string word
    {
        get;
        set;
    }
    public int star
    {
        get;
        set;
    }
    public int groups
    {
        get;
        set;
    }
    public string pron1
    {
        get;
        set;
    }
    public string def
    {
        get;
        set;
    }
    public string audio1
    {
        get;
        set;
    }
    public string pron2
    {
        get;
        set;
    }
    public string audio2
    {
        get;
        set;
    }
    public int remember
    {
        get;
        set;
    }
    public int error
    {
        get;
        set;
    }
    public int errorcount
    {
        get;
        set;
    }
    public int dgid
    {
        get;
        set;
    }
}
