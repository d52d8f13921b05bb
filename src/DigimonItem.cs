/*
 * Maps one row of the dm_info table for the SQLite mapper: each public property is a column, and
 * all of them are text apart from the integer key.
 */
using SQLite;

[Table("dm_info")]
public class DigimonItem
{
    public DigimonItem()
    {

    }
    /// <summary>
    /// Filled in by the database when a row is inserted.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int id
    {
        get;
        set;
    }
    //名字
    public string cn
    {
        get;
        set;
    }
    //英文名
    public string en
    {
        get;
        set;
    }
    //日文名
    public string jp
    {
        get;
        set;
    }
    //等级
    public string lv
    {
        get;
        set;
    }
    public string lvs
    {
        get;
        set;
    }
    //类型
    public string type
    {
        get;
        set;
    }
    //属性
    public string attr
    {
        get;
        set;
    }
    //系别
    public string belong
    {
        get;
        set;
    }
    
    public string pic
    {
        get;
        set;
    }
}
