using UnityEngine;
using SQLite;
using System.IO;

/// <summary>
/// One shared connection on word.db in the persistent data folder. A missing database is first
/// made from StreamingAssets/word.sql.
/// </summary>
public class DBUtil {
    public static readonly DBUtil Instance = new DBUtil();

    private SQLiteConnection db;
    private string dbPath;

    public SQLiteConnection getDb() {
        string path = Path.Combine(Application.persistentDataPath, "word.db");
        if(db == null || dbPath != path) {
            if(db != null) {
                db.Close();
            }
            dbPath = path;
            bool isNew = !File.Exists(path);
            Directory.CreateDirectory(Application.persistentDataPath);
            db = new SQLiteConnection(path);
            if(isNew) {
                SQLitePCL.raw.sqlite3_exec(db.Handle, File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "word.sql")));
            }
        }
        return db;
    }
}
