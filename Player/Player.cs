// The start: does Unity's part for the game. It builds each level's objects as its scene would hold
// them, runs frames, delivers taps, drags and the back key, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Player
{
    /// <summary>
    /// Maps a command word to the widget object that must be active in the hierarchy for the word
    /// to act, and to the action it runs; each level load empties it, so only the loaded level's
    /// buttons answer.
    /// </summary>
    static readonly Dictionary<string, KeyValuePair<GameObject, Action>> buttons = new Dictionary<string, KeyValuePair<GameObject, Action>>();
    /// <summary>
    /// The loaded level's InfGrid, set by Grid and cleared by every level load; click and drag find
    /// cells through it and answer with a message when it is null.
    /// </summary>
    static InfGrid grid;

    /// <summary>dotnet run --project Player -- [level] [--server URL] [--data DIR], then one command a line.</summary>
    public static void Main(string[] args)
    {
        string level = "mission";
        for (int i = 0; i < args.Length; i++)
        {
            // --server and --data consume the next argument, so i skips past it; a flag given last
            // throws IndexOutOfRangeException, and of several bare arguments the last is the
            // level.
            if (args[i] == "--server") HttpUtil.Instance.server = args[++i];
            else if (args[i] == "--data") Application.persistentDataPath = args[++i];
            else level = args[i];
        }
        // The first screen is printed before any input is read.
        Console.Write(Start(level));
        string line;
        // Stops at end of input or once a frame has set Engine.quit, as Application.Quit does when
        // back finds no level history left.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Command(line));
    }

    /// <summary>Loads the first level and returns its screen.</summary>
    public static string Start(string level)
    {
        // Prefabs and level builders are registered only on the first call, so Start can run again
        // without registering them twice; quit is reset so that Run plays frames again.
        if (Engine.levels.Count == 0)
        {
            Prefabs();
            Level("mission", Mission);
            Level("fight", Fight);
            Level("book", Book);
            Level("rank", Rank);
            Level("example", () => new GameObject("example").AddComponent<Example>());
        }
        Engine.quit = false;
        Application.LoadLevel(level);
        // Half a second of game time is 25 frames of 0.02 s, enough for Awake and Start to run
        // before the screen is read.
        Engine.Run(0.5f);
        return Screen();
    }

    /// <summary>Carries out one command, runs frames for a short while and returns the screen.</summary>
    public static string Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line runs no frames and prints nothing.
        if (w.Length == 0) return string.Empty;
        // A failing command, such as a missing or unparsable argument, is only logged; frames
        // still run and the screen is still returned.
        try
        {
            KeyValuePair<GameObject, Action> button;
            if (w[0] == "back")
            {
                // Escape is held for exactly one frame: GetKeyDown is true only where a key is
                // held and was not held last frame, so releasing it here makes the next back a
                // fresh key-down.
                Input.held.Add(KeyCode.Escape);
                Engine.Frame();
                Input.held.Remove(KeyCode.Escape);
            }
            else if (w[0] == "wait") Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
            else if (w[0] == "click")
            {
                // "click 3" finds the cell in the third row; a cell can hold a MissionItem, a
                // BookIcon or both, and each present one is clicked.
                Transform cell = Cell(int.Parse(w[1]));
                if (cell == null) return "no cell shows item " + w[1] + "\n";
                if (cell.GetComponent<MissionItem>() != null) cell.GetComponent<MissionItem>().onClick();
                if (cell.GetComponent<BookIcon>() != null) cell.GetComponent<BookIcon>().onClick();
            }
            else if (w[0] == "drag")
            {
                // Any active cell will do, since the drag moves the InfScrollView above the grid
                // along its axis and then clamps it to the bounds.
                Transform cell = Cell(0);
                if (cell == null) return "no grid\n";
                var delta = new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
                cell.GetComponent<InfDragScrollView>().OnDrag(delta);
            }
            else if (buttons.TryGetValue(w[0], out button) && button.Key.activeInHierarchy) button.Value();
            else if (GUI.shown.Contains(w[0])) GUI.Tap(w[0]);
            else return "no button " + w[0] + "\n";
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
        // Every command, even one that failed, is followed by 25 frames so that its effects,
        // including a GUI tap, show on the returned screen.
        Engine.Run(0.5f);
        return Screen();
    }

    /// <summary>Every active label's text, sprite's name and bar's value, by parent and object name,
    /// in hierarchy order, then the buttons drawn by OnGUI.</summary>
    public static string Screen()
    {
        // Once the game has quit, the screen is only this marker line.
        if (Engine.quit) return "== quit\n";
        var sb = new StringBuilder("== " + Application.loadedLevelName + "\n");
        foreach (GameObject root in Engine.Roots) Print(root.transform, sb);
        foreach (string text in GUI.shown) sb.Append("[" + text + "]\n");
        return sb.ToString();
    }

    static void Print(Transform t, StringBuilder sb)
    {
        // An inactive object hides its whole subtree, matching Collect in Engine, which skips such
        // objects too.
        if (!t.gameObject.activeSelf) return;
        // Only the parent's name is prefixed, not the full path, so a rank row's label prints as
        // "row1/num = ...".
        string name = (t.parent == null ? string.Empty : t.parent.gameObject.name + "/") + t.gameObject.name;
        if (t.GetComponent<UILabel>() != null) sb.Append(name + " = " + t.GetComponent<UILabel>().text + "\n");
        if (t.GetComponent<UISprite>() != null) sb.Append(name + " [" + t.GetComponent<UISprite>().spriteName + "]\n");
        // Bar values print with up to two decimals in the invariant culture, so 1 prints "1" and
        // 0.333 prints "0.33".
        if (t.GetComponent<UIProgressBar>() != null) sb.Append(name + " = " + t.GetComponent<UIProgressBar>().value.ToString("0.##", CultureInfo.InvariantCulture) + "\n");
        foreach (Transform child in t) Print(child, sb);
    }

    /// <summary>The active grid cell placed at item n, counted from 1; with 0 the first active cell.</summary>
    static Transform Cell(int n)
    {
        if (grid == null) return null;
        // Only direct children of the grid are searched, in child order, and the first match wins.
        foreach (Transform cell in grid.transform)
            if (cell.gameObject.activeSelf && (n == 0 || Mathf.FloorToInt(-cell.localPosition.y / grid.m_cellHeight) == n - 1)) return cell;
        return null;
    }

    static void Level(string name, Action build)
    {
        // Every level load clears the previous level's buttons and grid before building, so no
        // command reaches objects of the last level.
        Engine.levels[name] = () =>
        {
            buttons.Clear();
            grid = null;
            build();
        };
    }

    static void Button(string name, Component widget, Action onClick)
    {
        // A name given again replaces the earlier button.
        buttons[name] = new KeyValuePair<GameObject, Action>(widget.gameObject, onClick);
    }

    static Transform Obj(string name, Component parent)
    {
        // With a null parent the object becomes a root object of the scene.
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go.transform;
    }

    static T Add<T>(string name, Component parent) where T : Component, new()
    {
        return Obj(name, parent).gameObject.AddComponent<T>();
    }

    static UISprite Sprite(string name, Component parent, string spriteName, bool active = true)
    {
        UISprite sprite = Add<UISprite>(name, parent);
        sprite.spriteName = spriteName;
        // Widgets built with active false stay out of the printed screen until something activates
        // them.
        sprite.gameObject.SetActive(active);
        return sprite;
    }

    /// <summary>The Resources folder: the grid cells and the bullets, whose art is left blank.</summary>
    static void Prefabs()
    {
        // Each prefab is built as a root object, and Register then takes it out of the roots, so
        // it is neither printed nor updated and survives level loads, which remove only roots.
        MissionItem mission = Add<MissionItem>("mission", null);
        mission.icon_lock = Sprite("lock", mission, "icon_lock");
        mission.txt_num = Add<UILabel>("num", mission);
        mission.stars = new List<UISprite> { Sprite("star1", mission, "star"), Sprite("star2", mission, "star"), Sprite("star3", mission, "star") };
        Resources.Register("cell/mission", mission.gameObject);

        BookIcon book = Add<BookIcon>("book", null);
        // A null spriteName leaves the picture blank until the cell sets one.
        book.atlasPic = Sprite("pic", book, null);
        book.atlasNo = Sprite("no", book, "card_unknown");
        Resources.Register("cell/book", book.gameObject);

        for (int i = 0; i < 3; i++)
        {
            // Three bullet prefabs, Bullet0 to Bullet2, each with its bullet and explosion parts
            // hidden.
            Bullet bullet = Add<Bullet>("Bullet" + i, null);
            bullet.bullet = Add<Renderer>("bullet", bullet).gameObject;
            bullet.explo = Add<Renderer>("explo", bullet).gameObject;
            bullet.bullet.SetActive(false);
            bullet.explo.SetActive(false);
            Resources.Register("bullet/Bullet" + i, bullet.gameObject);
        }
    }

    /// <summary>A vertical InfScrollView with its UIPanel, and the InfGrid of those cells below it.</summary>
    static InfGrid Grid(string cellPrefab)
    {
        UIPanel panel = Add<UIPanel>("scrollView", null);
        // A 300-high panel over 100-high cells shows three rows at a time; a vertical
        // InfScrollView clamps against this height.
        panel.width = 400;
        panel.height = 300;
        panel.gameObject.AddComponent<InfScrollView>();
        // Setting the static grid here is what lets click and drag reach the cells.
        grid = Add<InfGrid>("grid", panel);
        // The path must be registered by Prefabs, or Load gives null.
        grid.m_ItemPrefab = Resources.Load<GameObject>(cellPrefab);
        grid.m_cellWidth = 400;
        grid.m_cellHeight = 100;
        return grid;
    }

    static void Mission()
    {
        Add<MissionEvent>("mission", null).infGrid = Grid("cell/mission");
    }

    static void Book()
    {
        BookEvent book = Add<BookEvent>("book", null);
        book.infGrid = Grid("cell/book");
        book.shouSprite = Sprite("shou", book, "shou");
        // The card is a separate root, hidden below; its out button sits under it, so "out"
        // answers only while the card is shown.
        CardIcon card = Add<CardIcon>("card", null);
        card.dgImg = Sprite("dgImg", card, null);
        card.bola = Add<UILabel>("name", card);
        book.outbtn = Sprite("out", card, "btn_out").gameObject;
        Button("out", book.outbtn.transform, book.onOutBtnClick);
        book.pic = card.gameObject;
        book.pic.SetActive(false);
    }

    static void Rank()
    {
        RankEvent rank = Add<RankEvent>("rank", null);
        rank.rankIcons = new List<RankIcon>();
        // Five rows, row1 to row5, each with number, name and score labels, in the order of
        // rankIcons.
        for (int i = 1; i <= 5; i++)
        {
            RankIcon row = Add<RankIcon>("row" + i, rank);
            row.txt_num = Add<UILabel>("num", row);
            row.txt_name = Add<UILabel>("name", row);
            row.txt_power = Add<UILabel>("score", row);
            rank.rankIcons.Add(row);
        }
        rank.txt_page = Add<UILabel>("page", rank);
        rank.btn_pre = Sprite("pre", rank, "btn_pre");
        rank.btn_next = Sprite("next", rank, "btn_next");
        // The page buttons are always active, so pre and next answer at any time.
        Button("pre", rank.btn_pre, rank.pagePre);
        Button("next", rank.btn_next, rank.pageNext);
    }

    /// <summary>ExamProvider, Fight, WinLose and WordSound on one object; the fight's widgets under
    /// the fight panel, the result's under the win/lose panel, hidden at first.</summary>
    static void Fight()
    {
        UIRoot root = Add<UIRoot>("UI Root", null);
        UIPanel fightPanel = Add<UIPanel>("fightPanel", root);
        UIPanel winlosePanel = Add<UIPanel>("winlosePanel", root);
        // The result panel starts hidden, so none of its widgets print or update, and "share" does
        // not answer, until it is activated.
        winlosePanel.gameObject.SetActive(false);

        var go = new GameObject("fight");
        ExamProvider exam = go.AddComponent<ExamProvider>();
        // All four components share one object and are wired below to the same widgets.
        Fight fight = go.AddComponent<Fight>();
        WinLose winLose = go.AddComponent<WinLose>();
        go.AddComponent<WordSound>().sound = go.AddComponent<AudioSource>();

        exam.examContent = Add<UILabel>("examContent", fightPanel);
        exam.choices = new List<UILabel>();
        exam.btns = new List<UISprite>();
        // The actions follow the order of "ABCD", so button A runs exam.A and button D runs
        // exam.D.
        Action[] answers = { exam.A, exam.B, exam.C, exam.D };
        for (int i = 0; i < 4; i++)
        {
            string name = "ABCD".Substring(i, 1);
            UISprite btn = Sprite(name, fightPanel, "btn_choice");
            exam.btns.Add(btn);
            exam.choices.Add(Add<UILabel>("choice" + name, btn));
            Button(name, btn, answers[i]);
        }
        UISprite enemy = Sprite("enemy", fightPanel, null);
        EnemyIcon enemyIcon = enemy.gameObject.AddComponent<EnemyIcon>();
        // One sprite serves as the enemy picture for ExamProvider, EnemyIcon and Fight alike.
        exam.enemyIcon = enemyIcon.enemyImg = fight.enemy = enemy;
        fight.enemyIcon = enemyIcon;
        exam.enemyLabel = enemyIcon.examNum = Add<UILabel>("enemyLabel", fightPanel);
        exam.enemyHpBar = fight.enemyHpBar = Add<UIProgressBar>("enemyHp", fightPanel);
        exam.enemybar = enemyIcon.bar_for = Sprite("enemyBar", exam.enemyHpBar, "bar");
        exam.errorBoard = Sprite("errorBoard", fightPanel, "board", false);
        exam.errorTxt = Add<UILabel>("errorTxt", exam.errorBoard);

        fight.uiroot = root;
        fight.playerScore = Add<UILabel>("playerScore", fightPanel);
        fight.bloodMinusTxt = Add<UILabel>("bloodMinus", fightPanel);
        fight.hptrans = Obj("hp", fightPanel);
        fight.magictrans = Obj("magic", fightPanel);
        fight.playerHpBar = Add<UIProgressBar>("playerHp", fightPanel);
        fight.magicHpBar = Add<UIProgressBar>("magicHp", fightPanel);
        // The magic bar starts empty, while other bars keep UIProgressBar's default value of 1.
        fight.magicHpBar.value = 0;
        fight.bar_shine = Add<UITexture>("barShine", fight.magicHpBar);
        fight.bar_shine.gameObject.SetActive(false);
        fight.loseTxt = Add<UILabel>("loseTxt", winlosePanel);
        fight.winTxt = Add<UILabel>("winTxt", winlosePanel);
        fight.gameScore = Add<UILabel>("gameScore", winlosePanel);

        winLose.fightPanel = fightPanel;
        winLose.winlosePanel = winlosePanel;
        winLose.winbg = Sprite("winbg", winlosePanel, "win_bg", false);
        winLose.starbgs = new List<UISprite>();
        winLose.stars = new List<UISprite>();
        for (int i = 1; i <= 3; i++)
        {
            winLose.starbgs.Add(Sprite("starbg" + i, winlosePanel, "star_bg", false));
            winLose.stars.Add(Sprite("star" + i, winlosePanel, "star", false));
        }
        winLose.wintxt = Add<UITexture>("wintxt", winlosePanel);
        winLose.losetxt = Add<UITexture>("losetxt", winlosePanel);
        winLose.wintxt.gameObject.SetActive(false);
        winLose.losetxt.gameObject.SetActive(false);
        Button("share", Sprite("share", winlosePanel, "btn_share"), winLose.openShare);
    }
}
