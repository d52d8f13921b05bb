using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads levels and remembers where each was opened from, so that back returns there.
/// </summary>
public class GameLoad {
    public static readonly GameLoad Instance = new GameLoad();

    private Stack<string> history = new Stack<string>();

    public void loadLevel(string name) {
        history.Push(Application.loadedLevelName);
        Application.LoadLevel(name);
    }

    /// <summary>
    /// Loads the level remembered last; with none left the game quits.
    /// </summary>
    public void goBack() {
        if(history.Count == 0) {
            Application.Quit();
        } else {
            Application.LoadLevel(history.Pop());
        }
    }
}
