// Does the engine's part on the console: builds the four scenes from the scripts and plays them
// from keys typed on standard input, one line a second of play.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Play runs this many frames of a quarter second each for every input line, so each line typed
    /// stands for one second of play.
    /// </summary>
    public const int FramesPerSecond = 4;

    /// <summary>
    /// Main starts "TitleScene" by name, so every scene must be registered here before Engine.Start
    /// is called.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("TitleScene", Title);
        Engine.AddScene("HelpScene", () => new GameObject("Help").AddComponent<HelpSceneManager>());
        Engine.AddScene("GameScene", Game);
        // The results label starts empty, and Show skips empty texts, so it prints only once its
        // text is non-empty.
        Engine.AddScene("VictoryScene", () => new GameObject("Victory").AddComponent<VictoryScreenManager>().resultsText = Label(""));
    }

    /// <summary>
    /// Holds the keys named on the line through one second of play; an unknown name is skipped.
    /// </summary>
    public static void Play(string line)
    {
        List<KeyCode> keys = new List<KeyCode>();
        // Enum.IsDefined matches names exactly and case-sensitively, so "Space" is held but
        // "space" or a numeric value is reported as unknown.
        foreach (string word in line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            if (System.Enum.IsDefined(typeof(KeyCode), word)) { keys.Add(System.Enum.Parse<KeyCode>(word)); }
            else { System.Console.WriteLine("Unknown key: " + word); }
        }
        // The same keys are passed on all four frames. A blank line still advances one second with
        // no keys held.
        for (int frame = 0; frame < FramesPerSecond; ++frame)
        {
            Engine.Frame(1f / FramesPerSecond, keys.ToArray());
        }
    }

    static void Title()
    {
        new GameObject("Mode").AddComponent<ModeManager>();
        // The three labels are the menu entries that Show prints, with the yellow one marked as
        // chosen.
        MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
        menu.startSelection = Label("Begin Your Quest");
        menu.helpSelection = Label("Help");
        menu.quitSelection = Label("Quit");
    }

    static void Game()
    {
        Sounds sounds = new GameObject("Sounds").AddComponent<Sounds>();
        // Every public AudioSource field on Sounds gets its own object named after the field, so a
        // new AudioSource field needs no change here.
        foreach (FieldInfo source in typeof(Sounds).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
        {
            source.SetValue(sounds, new GameObject(source.Name).AddComponent<AudioSource>());
        }
        new GameObject("Stats").AddComponent<Stats>();

        // The entrance holds no item. The linking calls below set the layout: Cellar south of
        // Entrance, Hall north of it, Throne Room north of Hall, Armory west of Hall, Spring east
        // of Hall.
        Room entrance = MakeRoom("Entrance", null), hall = MakeRoom("Hall", MakeItem("Sword", ItemType.Weapon, 10));
        Room cellar = MakeRoom("Cellar", MakeItem("Herb", ItemType.Herb, 0));
        Room armory = MakeRoom("Armory", MakeItem("Chain Mail", ItemType.Armor, 4));
        Room spring = MakeRoom("Spring", MakeItem("Tower Shield", ItemType.Shield, 3));
        Room throne = MakeRoom("Throne Room", MakeItem("Great Sword", ItemType.Weapon, 15));
        spring.healingSpring = true;
        North(cellar, entrance);
        North(entrance, hall);
        North(hall, throne);
        East(armory, hall);
        East(hall, spring);

        // The player starts at full health in the entrance, facing north, already holding weak
        // gear that the room items outclass.
        Player player = new GameObject("Player").AddComponent<Player>();
        player.health = Constants.MaxHealth;
        player.facing = Direction.North;
        player.currentRoom = entrance;
        player.weapon = MakeItem("Dagger", ItemType.Weapon, 5);
        player.armor = MakeItem("Leather", ItemType.Armor, 1);
        player.shield = MakeItem("Buckler", ItemType.Shield, 1);

        GameObject enemies = new GameObject("Enemies");
        // The arguments after the room are health, attack, defense and experience; the Goblin, for
        // example, has 6, 3, 2 and 2. All enemies share the one parent passed to GamePlay as
        // theEnemies.
        MakeEnemy("Goblin", enemies, cellar, 6, 3, 2, 2);
        MakeEnemy("Guard", enemies, armory, 10, 5, 4, 3).lockPosition = true;
        Enemy boss = MakeEnemy("Dragon", enemies, throne, 20, 8, 5, 10);

        GamePlay game = new GameObject("Game").AddComponent<GamePlay>();
        game.thePlayer = player;
        game.theBoss = boss;
        game.theEnemies = enemies;
        DebugScreen debug = new GameObject("Debug").AddComponent<DebugScreen>();
        debug.theGame = game;
        // The debug and help labels start empty, so Show leaves them out until something fills
        // them.
        debug.currentRoom = Label("");
        debug.characterDirection = Label("");
        debug.PlayerHP = Label("");
        debug.HerbCount = Label("");
        game.theHelpText = new GameObject("Help").AddComponent<HelpText>();
        game.theHelpText.helpBox = Label("");
        game.quitBox = Label("");
    }

    /// <summary>
    /// Show finds every Text with FindObjectsOfType, so a label made here is printed whenever its
    /// text is non-empty.
    /// </summary>
    static Text Label(string text)
    {
        Text label = new GameObject("Text").AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Room MakeRoom(string name, Item item)
    {
        Room room = new GameObject(name).AddComponent<Room>();
        room.roomName = name;
        room.roomItem = item;
        return room;
    }

    /// <summary>
    /// power is the attack of a weapon and the defense of armor or a shield.
    /// </summary>
    static Item MakeItem(string name, ItemType type, int power)
    {
        Item item = new GameObject(name).AddComponent<Item>();
        item.itemName = name;
        item.itemType = type;
        // Only one power field is set: a weapon's attack, or the defense of any other type. A herb
        // is made with power 0.
        if (type == ItemType.Weapon) { item.attackPower = power; } else { item.defensePower = power; }
        return item;
    }

    static Enemy MakeEnemy(string name, GameObject parent, Room room, int health, int attack, int defense, int experience)
    {
        Enemy enemy = new GameObject(name, parent).AddComponent<Enemy>();
        enemy.startingRoom = room;
        enemy.health = health;
        enemy.attack = attack;
        enemy.defense = defense;
        enemy.experienceValue = experience;
        return enemy;
    }

    /// <summary>
    /// Argument order is south room, then north room, and both exits are set. North(cellar,
    /// entrance) puts the cellar below the entrance.
    /// </summary>
    static void North(Room south, Room north)
    {
        south.northExit = north;
        north.southExit = south;
    }

    /// <summary>
    /// Argument order is west room, then east room, and both exits are set.
    /// </summary>
    static void East(Room west, Room east)
    {
        west.eastExit = east;
        east.westExit = west;
    }
}

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start("TitleScene");
        Show();
        string line;
        // The quit flag is checked before reading, so a quit set during Play ends the loop without
        // waiting for another line.
        while (!Application.quitRequested && (line = System.Console.ReadLine()) != null)
        {
            Scenes.Play(line);
            Show();
        }
    }

    /// <summary>
    /// Prints the scene's non-empty texts, marking the chosen (yellow) menu entry.
    /// </summary>
    static void Show()
    {
        System.Console.WriteLine("== " + Engine.scene);
        foreach (Text label in Object.FindObjectsOfType<Text>().Where(t => t.text != ""))
        {
            // Trailing whitespace is trimmed, and each inner line is indented two spaces to sit
            // under the "> " or "  " prefix.
            System.Console.WriteLine((label.color == Color.yellow ? "> " : "  ") + label.text.TrimEnd().Replace("\n", "\n  "));
        }
    }
}
