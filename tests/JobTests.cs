/*
 * Xunit tests that each start from the title scene, feed lines of key names through Scenes.Play,
 * then assert on the game's static singletons, the live Text and Room components, which sounds are
 * playing and the Stats counters. Some tests set player or enemy fields directly, or call Entered,
 * AttackEnemy, Attack or TakeDamage themselves, to reach a case without walking to it. NextRoll
 * reseeds the engine's single shared generator so that the next roll of 0 to 99 is known, which
 * fixes the outcome of hits and misses.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/jobs.md, then the rules they rest on; each plays the example's scenes
/// from a fresh title screen, a line of keys a second. The engine is static: keep them in one class,
/// so that none run at once.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Xunit builds a new instance for each test, so every test begins here: AddScene overwrites
    /// the builders by name, and Start destroys every object, kept singletons included. Static
    /// instance fields then point at destroyed objects, which compare equal to null, so an Awake
    /// that checks them sees null.
    /// </summary>
    public JobTests()
    {
        Scenes.Register();
        Engine.Start("TitleScene");
    }

    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Scenes.Play(line);
        }
    }

    static Player player => GamePlay.theGame.thePlayer;
    /// <summary>
    /// Single throws unless exactly one live Room has that name, so a missing or duplicated room
    /// fails the test.
    /// </summary>
    static Room Room(string name) => Object.FindObjectsOfType<Room>().Single(r => r.name == name);
    static Enemy[] enemies => GamePlay.theGame.theEnemies.GetComponentsInChildren<Enemy>();
    /// <summary>
    /// Engine.Live walks objects in creation order and then each object's components, which the
    /// index-based asserts below depend on.
    /// </summary>
    static Text[] texts => Object.FindObjectsOfType<Text>();

    /// <summary>
    /// Seeds the engine so that its next Random.Range(0, 100) is roll.
    /// </summary>
    static void NextRoll(int roll)
    {
        // Tries seeds 1, 2, 3 and on until a fresh generator's first Range(0, 100) equals roll,
        // then reseeds with that seed, because the search itself used up that draw. Only the next
        // draw is fixed, and roll must lie within 0 to 99 or the loop never ends.
        int seed = 0;
        do { UnityEngine.Random.InitState(++seed); } while (UnityEngine.Random.Range(0, 100) != roll);
        UnityEngine.Random.InitState(seed);
    }

    [Fact]
    public void MenuCursorWrapsAndHighlightsTheChoice()
    {
        // UpArrow from the first choice is expected to highlight the third, so the cursor wraps
        // from top to bottom.
        Play("UpArrow");
        Assert.Equal(new[] { Color.white, Color.white, Color.yellow }, texts.Select(t => t.color));
        // The empty line releases DownArrow, because GetKeyDown is true only when a key was up in
        // the frame before; the two presses go from the third choice to the first and then to the
        // second.
        Play("DownArrow", "", "DownArrow");
        Assert.Equal(new[] { Color.white, Color.yellow, Color.white }, texts.Select(t => t.color));
    }

    [Fact]
    public void HardModeTogglesIsClearedOnTheTitleAndMakesEnemiesWander()
    {
        Play("H");
        Assert.Equal("Hard Mode", texts[0].text);
        // The empty line releases H so that the next H counts as a new press and toggles back.
        Play("", "H");
        Assert.Equal("Begin Your Quest", texts[0].text);
        // With hard mode on, the second enemy is still expected to stay put.
        Play("", "H", "Return");
        Assert.Equal(new[] { true, false, true }, enemies.Select(e => e.moves));
        // Escape held over three lines leaves the game, as the quit test below shows, and the
        // title is expected to clear HardMode.
        Play("Escape", "Escape", "Escape", "");
        Assert.False(ModeManager.instance.HardMode);
        Play("Return");
        Assert.DoesNotContain(enemies, e => e.moves);
    }

    [Fact]
    public void ReturnStartsOpensHelpOrQuits()
    {
        Play("Return");
        Assert.Equal("GameScene", Engine.scene);
        Engine.Start("TitleScene");
        // DownArrow selects the second choice, help; UpArrow wraps to the third, quit, which here
        // only sets quitRequested.
        Play("DownArrow", "Return");
        Assert.Equal("HelpScene", Engine.scene);
        Engine.Start("TitleScene");
        Play("UpArrow", "Return");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void HelpSceneReturnsToTitleOnAKeyPressedThere()
    {
        // The trailing empty line releases Return, so the help scene does not take the press that
        // opened it.
        Play("DownArrow", "Return", "");
        Assert.Equal("HelpScene", Engine.scene);
        Play("Return");
        Assert.Equal("TitleScene", Engine.scene);
        Engine.Start("HelpScene");
        Play("Escape");
        Assert.Equal("TitleScene", Engine.scene);
    }

    [Fact]
    public void WalkingGoesThroughExitsAndBonksOnWalls()
    {
        // RightArrow turns east, and UpArrow walks into a wall there: the player stays in
        // Entrance, one bonk is counted and thud plays.
        Play("Return", "RightArrow", "UpArrow");
        Assert.Equal("Entrance", player.currentRoom.name);
        Assert.Equal(1, Stats.instance.Bonks);
        Assert.True(Sounds.self.thud.isPlaying);
        Play("LeftArrow", "UpArrow");
        Assert.Equal("Hall", player.currentRoom.name);
    }

    [Fact]
    public void TurningCoversEveryDirection()
    {
        Play("Return", "LeftArrow");
        Assert.Equal(Direction.West, player.facing);
        // RightArrow turns West into North and DownArrow turns around to South, so the arrows turn
        // relative to the current facing.
        Play("RightArrow", "DownArrow");
        Assert.Equal(Direction.South, player.facing);
        Direction[] clockwise = { Direction.North, Direction.East, Direction.South, Direction.West };
        for (int i = 0; i < 4; ++i)
        {
            // Right, Around and Left are one, two and three quarter turns clockwise; for example,
            // facing West (i = 3), Left gives clockwise[(3 + 3) % 4], South.
            foreach ((Way way, int steps) in new[] { (Way.Right, 1), (Way.Around, 2), (Way.Left, 3) })
            {
                player.facing = clockwise[i];
                player.Turn(way);
                Assert.Equal(clockwise[(i + steps) % 4], player.facing);
            }
        }
    }

    [Fact]
    public void EnteringTakesTheItemOnceAndTheSpringHealsEveryVisit()
    {
        Play("Return", "UpArrow");
        Assert.Equal(10, player.weapon.attackPower);
        Assert.True(Sounds.self.betterSwordPickup.isPlaying);
        // Health is lowered so that the spring in the room east of Hall shows its heal back to 10.
        player.health = 3;
        Play("RightArrow", "UpArrow");
        Assert.Equal(3, player.shield.defensePower);
        Assert.Equal(10, player.health);
        // DownArrow turns around and UpArrow walks back, twice over; ItemsFound stays 2 though
        // both rooms are entered again, while SpringVisits counts each visit.
        Play("DownArrow", "UpArrow", "DownArrow", "UpArrow");
        Assert.Equal(new[] { 2, 2 }, new[] { Stats.instance.ItemsFound, Stats.instance.SpringVisits });
    }

    [Fact]
    public void HerbHealsFullyAndIsKeptWhenNoneOrNotNeeded()
    {
        // H with no herbs plays noHerb; with one herb at full health, F plays unnecessaryHerb and
        // keeps the herb.
        Play("Return", "H");
        Assert.True(Sounds.self.noHerb.isPlaying);
        player.herbCount = 1;
        Play("", "F");
        Assert.True(Sounds.self.unnecessaryHerb.isPlaying);
        Assert.Equal(1, player.herbCount);
        player.health = 2;
        Play("", "H");
        Assert.Equal(new[] { 10, 0, 1 }, new[] { player.health, player.herbCount, Stats.instance.HerbsUsed });
    }

    [Fact]
    public void AttackingHurtsKillsOnceAndMissesAnEmptyRoom()
    {
        // DownArrow turns south and UpArrow walks into the room south of Entrance, which holds an
        // enemy.
        Play("Return", "DownArrow", "UpArrow");
        Enemy goblin = player.currentRoom.HasEnemy();
        // A roll of 50 is expected to hit, leaving health 3; a second hit with the same roll
        // kills.
        NextRoll(50);
        Play("A");
        Assert.Equal(3, goblin.health);
        NextRoll(50);
        Play("", "A");
        Assert.False(goblin.IsAlive());
        // The kill raises maxHealth from 10 to 12.
        Assert.Equal(new[] { 1, 12 }, new[] { Stats.instance.EnemiesKilled, player.maxHealth });
        Play("", "A");
        Assert.True(Sounds.self.miss.isPlaying);
        // A dead enemy's TakeDamage returns false and adds no second kill.
        Assert.False(goblin.TakeDamage(5));
        Assert.Equal(1, Stats.instance.EnemiesKilled);
    }

    [Fact]
    public void EnemiesAttackOnceASecondInTheirRoom()
    {
        Play("Return");
        // Setting currentRoom puts the player in the first enemy's room without walking there.
        player.currentRoom = enemies[0].currentRoom;
        // A roll of 99 is expected to hit for 1; a roll of 0 in the next second misses.
        NextRoll(99);
        Play("");
        Assert.Equal(9, player.health);
        NextRoll(0);
        Play("");
        Assert.Equal(9, player.health);
    }

    [Fact]
    public void DeathWaitsForItsSoundThenAnyKeyReturnsToTitle()
    {
        Play("Return");
        player.currentRoom = enemies[0].currentRoom;
        player.health = 1;
        NextRoll(99);
        Play("");
        Assert.True(GamePlay.theGame.gameOver);
        // A key one second after death still leaves the game scene, since the death sound lasts
        // 1.5 seconds; two seconds later a key returns to the title.
        Play("A");
        Assert.Equal("GameScene", Engine.scene);
        Play("", "A");
        Assert.Equal("TitleScene", Engine.scene);
    }

    [Fact]
    public void VictoryWaitsForTheBossDeathSoundOrComesWithV()
    {
        Play("Return");
        // One second later the 1.5-second death sound is still playing, so victory comes only in
        // the second after.
        GamePlay.theGame.theBoss.TakeDamage(100);
        Play("");
        Assert.Equal("GameScene", Engine.scene);
        Play("");
        Assert.Equal("VictoryScene", Engine.scene);
        Engine.Start("TitleScene");
        Play("Return", "V");
        Assert.Equal("VictoryScene", Engine.scene);
    }

    [Fact]
    public void HoldingEscapeCountsToTheTitleAndReleasingClearsIt()
    {
        // One second of Escape shows the countdown and releasing clears it; the key must then be
        // held three seconds in a row to reach the title.
        Play("Return", "Escape");
        Assert.Equal("Quitting..", GamePlay.theGame.quitBox.text);
        Play("Escape", "");
        Assert.Equal("", GamePlay.theGame.quitBox.text);
        Play("Escape", "Escape");
        Assert.Equal("GameScene", Engine.scene);
        Play("Escape");
        Assert.Equal("TitleScene", Engine.scene);
    }

    [Fact]
    public void F1TogglesTheHelpOverlay()
    {
        Play("Return", "F1");
        // Health, herbs, room and facing, one per line, each ending in a newline.
        Assert.Equal("HP: 10/10\nHerbs: 0\nRoom: Entrance\nDirection: North\n", GamePlay.theGame.theHelpText.helpBox.text);
        Play("", "F1");
        Assert.Equal("", GamePlay.theGame.theHelpText.helpBox.text);
    }

    [Fact]
    public void DebugScreenFollowsThePlayer()
    {
        Play("Return", "RightArrow");
        // The next frame is expected to refresh the first four Texts with the new herb count.
        player.herbCount = 2;
        Play("");
        Assert.Equal(new[] { "Entrance", "East", "HP: 10", "Herbs: 2" }, texts.Take(4).Select(t => t.text));
    }

    [Fact]
    public void EachSoundPlaysItsOwnSource()
    {
        Play("Return");
        // Each AudioSource field is expected to bear the name of a SoundNames value with a
        // lower-case first letter, so that a value named Thud would match thud.
        FieldInfo[] sources = typeof(Sounds).GetFields().Where(f => f.FieldType == typeof(AudioSource)).ToArray();
        foreach (Constants.SoundNames sound in System.Enum.GetValues<Constants.SoundNames>())
        {
            // isPlaying compares with <, so advancing a full clipLength ends the previous sound,
            // leaving exactly one source playing.
            Engine.Frame(AudioSource.clipLength);
            Sounds.self.PlaySound(sound);
            string name = sound.ToString();
            Assert.Equal(new[] { char.ToLower(name[0]) + name.Substring(1) },
                sources.Where(f => ((AudioSource)f.GetValue(Sounds.self)).isPlaying).Select(f => f.Name));
        }
    }

    [Fact]
    public void VictoryShowsThisRunsStatisticsAndASecondGameStartsAfresh()
    {
        Engine.Start("VictoryScene");
        // Before any run, the statistics Text is expected to be empty.
        Assert.Equal("", texts[0].text);
        Engine.Start("TitleScene");
        Play("Return", "RightArrow", "UpArrow", "V");
        // The three lines after Return give three seconds of GameTime, and the one bonk from the
        // east wall of Entrance.
        Assert.Equal("Time: 00:00:03.000\nEnemies Defeated: 0/15\nItems Found: 0/13\nHerbs Used: 0\nSpring Visits: 0\nBonks: 1",
            texts[0].text);
        // After going back through the title, a new game reaches Hall with ItemsFound 1 and Bonks
        // 0, so the counters start again from zero.
        Play("Escape", "", "Return", "UpArrow");
        Assert.Equal("Hall", player.currentRoom.name);
        Assert.Equal(new[] { 1, 0 }, new[] { Stats.instance.ItemsFound, Stats.instance.Bonks });
    }

    [Fact]
    public void RollBoundariesDecideHitAndMiss()
    {
        Play("Return");
        Enemy guard = enemies[1];
        guard.defense = 10;
        // Rolls 5 and 6 pin the boundary of the player's hit against defense 10, and rolls 2 and 3
        // pin an enemy's hit with attack 3.
        NextRoll(5);
        Assert.False(player.AttackEnemy(guard));
        NextRoll(6);
        Assert.True(player.AttackEnemy(guard));
        Assert.Equal(10, guard.health);
        guard.attack = 3;
        NextRoll(2);
        guard.Attack(player);
        Assert.Equal(10, player.health);
        NextRoll(3);
        guard.Attack(player);
        Assert.Equal(9, player.health);
    }

    [Fact]
    public void WorseItemsStayButCountOnceAndEachKindIsTaken()
    {
        Play("Return");
        Room hall = Room("Hall");
        // A weapon of 20 is kept over Hall's 10, and entering twice counts the find only once.
        player.weapon.attackPower = 20;
        hall.Entered();
        hall.Entered();
        Assert.Equal(new[] { 20, 1 }, new[] { player.weapon.attackPower, Stats.instance.ItemsFound });
        // Starting from 5, the Throne Room sword raises attack to 15; Armory gives armor 4 and
        // Cellar one herb.
        player.weapon.attackPower = 5;
        Room("Throne Room").Entered();
        Assert.True(Sounds.self.bestSwordPickup.isPlaying);
        Room("Armory").Entered();
        Room("Cellar").Entered();
        Assert.Equal(new[] { 15, 4, 1 }, new[] { player.weapon.attackPower, player.armor.defensePower, player.herbCount });
    }

    [Fact]
    public void WanderersNeverEnterARoomHoldingALivingEnemy()
    {
        Play("H", "Return");
        Enemy goblin = enemies[0];
        // The player's high health keeps the game going, and seed 1 makes the enemy's walk
        // repeatable over 30 seconds.
        goblin.currentRoom = Room("Hall");
        player.health = 1000;
        UnityEngine.Random.InitState(1);
        bool moved = false;
        for (int second = 0; second < 30; ++second)
        {
            Play("");
            Assert.DoesNotContain(goblin.currentRoom.name, new[] { "Armory", "Throne Room" });
            // The goblin has to leave Hall at least once, so the test cannot pass by standing
            // still.
            moved |= goblin.currentRoom != Room("Hall");
        }
        Assert.True(moved);
    }
}
