/*
 * Row of word_info: a word, its definition, two pronunciations with audio, and progress counters.
 * ExamProvider shows word as the question and def as the options.
 */
using SQLite;

[Table("word_info")]
public class WordItem
{
    public WordItem()
    {

    }
    [AutoIncrement, PrimaryKey]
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
