/// <summary>
/// What the fight plays: the word group, and the course (0 cet4, 1 cet6, 2 考研, 3 GRE) that picks
/// its word table.
/// </summary>
public class GameIntent {
    public static readonly GameIntent Instance = new GameIntent();

    public int groupId;
    public int judgeId;
}
