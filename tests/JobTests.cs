/*
 * Drives the game end to end through typed lines passed to Game.Command ("wait", "click", "touch",
 * "leave", "hold", "press"), then checks the active scene, component fields and saved PlayerPrefs.
 * Open and RoundEnds bundle the menu path into a level and the end-of-round checks, so most tests
 * start mid-game from one call. RoundEnds takes the level manager as dynamic, so one helper serves
 * LevelManager and Level2Manag, which share field names but not a type. Each test reaches its
 * objects again by GameObject name after any scene change.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job as a player starts it: the example's scenes, typed commands and the frame loop.</summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one.
    /// </summary>
    public JobTests()
    {
        // Cleared before Load so no stars or unlocks saved by an earlier test reach this one's
        // menus.
        PlayerPrefs.DeleteAll();
        Game.Load();
    }

    /// <summary>
    /// Lines run in order, so an assertion placed between two Run calls sees the game exactly after
    /// the first batch, for example after a "wait".
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Game.Command(line);
        }
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>From the splash through the menus into a level, unlocked first.</summary>
    static void Open(string level)
    {
        // Without this unlock the level button stays not interactable; "click 3" in the level-menu
        // test shows that such a click leaves the scene unchanged.
        PlayerPrefs.SetInt("Level" + level, 1);
        // 3.1 s is just past the splash's 3 s; "Start" then leads to MenuLevels, and the level's
        // number is clicked there.
        Run("wait 3.1", "click Start", "click " + level);
        Assert.Equal("Level" + level, Scene());
    }

    /// <summary>
    /// Ends a running round of either level with this score: the in-game parts hide, the results show
    /// the score, the stars 1 s later and the buttons 2 s later, Next only with a star.
    /// </summary>
    static void RoundEnds(dynamic manager, Text scoreGame, string end, int score, int stars)
    {
        // Set before the ending touch so the results panel and the star count come from this
        // score.
        manager.score = score;
        Run(end);
        Assert.False(scoreGame.gameObject.activeInHierarchy);
        Assert.False(manager.barratiempo.gameObject.activeInHierarchy);
        Assert.False(manager.btnAtras.activeInHierarchy);
        Assert.True(manager.interfaz.activeInHierarchy);
        Assert.Equal(score.ToString(), manager.lblscore.text);
        Assert.True(manager.scoreanim.GetBool("showscore"));
        // Pins the timing: at 0.9 s numstars is not set yet, at 1.1 s it is; showboton is still
        // false then and true at 2.1 s.
        Run("wait 0.9");
        Assert.False(manager.starsanimator.parameters.ContainsKey("numstars"));
        Run("wait 0.2");
        Assert.Equal(stars, manager.starsanimator.GetInteger("numstars"));
        Assert.False(manager.btnanimator.GetBool("showboton"));
        Run("wait 1");
        Assert.True(manager.btnanimator.GetBool("showboton"));
        // Next is shown only for a round with at least one star, so a 0-star round gives no way
        // forward.
        Assert.Equal(stars > 0, manager.btnnext.activeInHierarchy);
    }

    [Fact]
    public void SplashOpensTheMenuAfterThreeSeconds()
    {
        // 2.9 s and then 3.1 s bracket the 3 s switch from either side.
        Run("wait 2.9");
        Assert.Equal("Splash", Scene());
        Run("wait 0.2");
        Assert.Equal("Menu", Scene());
    }

    [Fact]
    public void MainMenuScrollsLogsSettingsOpensLevelsAndQuits()
    {
        Run("wait 3.1");
        Transform fondo = GameObject.Find("Fondo").transform;
        float y = fondo.position.y;
        Run("wait 1");
        // The background rises 10 units per second.
        Assert.Equal(y + 10, fondo.position.y, 3);
        // From 112.9, a 0.02 s step at that rate reaches about 113.1, past the wrap point, and the
        // background is put back at exactly -30.
        fondo.position = new Vector3(0, 112.9f, 1);
        Run("wait 0.02");
        Assert.Equal(-30, fondo.position.y);
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Console output is captured because Settings only writes "Opciones" and stays on Menu.
        Console.SetOut(log);
        Run("click Settings");
        Console.SetOut(console);
        Assert.Contains("Opciones", log.ToString());
        Assert.Equal("Menu", Scene());
        Run("press escape");
        Assert.True(Host.quit);
        // Loaded again after the quit so the Start path can be checked from the splash.
        Game.Load();
        Run("wait 3.1", "click Start");
        Assert.Equal("MenuLevels", Scene());
    }

    [Fact]
    public void LevelMenuShowsUnlockedLevelsAndTheirStars()
    {
        // Only Level2 is unlocked with 2 stars; the menu marks Level1 unlocked by itself, which
        // the assertion on Level1 confirms.
        PlayerPrefs.SetInt("Level2", 1);
        PlayerPrefs.SetInt("Level2_stars", 2);
        Run("wait 3.1", "click Start");
        LevelButton[] buttons = GameObject.FindGameObjectsWithTag("LevelButton").Select(b => b.GetComponent<LevelButton>()).ToArray();
        Assert.Equal(new[] { "1", "2", "3" }, buttons.Select(b => b.LevelText.text));
        Assert.Equal(new[] { true, true, false }, buttons.Select(b => b.GetComponent<Button>().interactable));
        Assert.Equal(new[] { true, true, false }, new[] { buttons[1].Star1, buttons[1].Star2, buttons[1].Star3 }.Select(s => s.activeSelf));
        // Level1 has no saved stars, so its first star stays hidden even though the level is
        // unlocked.
        Assert.False(buttons[0].Star1.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Run("click 3");
        Assert.Equal("MenuLevels", Scene());
        Run("click Atras");
        Assert.Equal("Menu", Scene());
        Run("click Start", "click 2");
        Assert.Equal("Level2", Scene());
    }

    [Fact]
    public void Level1RoundCountsDownScoresAndGoesOn()
    {
        Open("1");
        LevelManager manager = Get<LevelManager>("LevelManager");
        // At 4.9 s the clock still shows its full 60; it starts counting down shortly after 5 s.
        Run("wait 4.9");
        Assert.Equal(60, manager.timer);
        Run("wait 0.2", "wait 15");
        // After 15 s of play the bar shows three quarters, which matches 45 s of 60 left.
        Assert.InRange(manager.barratiempo.size, 0.74f, 0.76f);
        RoundEnds(manager, manager.lblscoregame, "touch Globo Pared", 2000, 3);
        Assert.Equal(3, PlayerPrefs.GetInt("Level1_stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        // Next turns on postescen's animator and changes scene only after about 5 s.
        Run("click Next", "wait 4.9");
        Assert.True(manager.postescen.activeSelf && manager.postescen.GetComponent<Animator>().enabled);
        Assert.Equal("Level1", Scene());
        Run("wait 0.2");
        Assert.Equal("Level2", Scene());
    }

    [Fact]
    public void Level1BalloonPlatformsAndItems()
    {
        Open("1");
        LevelManager manager = Get<LevelManager>("LevelManager");
        SpawnPisos spawner = Get<SpawnPisos>("Spawner");
        Transform piso = GameObject.Find("Piso").transform, globo = GameObject.Find("Globo").transform;
        Run("wait 5.1");
        float y = piso.position.y;
        Run("wait 1");
        Assert.Equal(y + 2, piso.position.y, 2);

        // Both arrays match spawner.Elementos by index: the points and seconds each item gives
        // when Globo touches it.
        int[] puntos = { 0, 0, 250, 250, 0, 500, 250, 100 };
        float[] segundos = { 10, -10, 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < spawner.Elementos.Length; i++)
        {
            string tag = spawner.Elementos[i].tag;
            UnityEngine.Object.Instantiate(spawner.Elementos[i]);
            int score = manager.score;
            float timer = manager.timer;
            Run("touch Globo " + tag);
            Assert.Equal(score + puntos[i], manager.score);
            // The touch also runs one frame of the countdown, so that frame's Time.deltaTime comes
            // off the expected timer.
            Assert.Equal(timer + segundos[i] - Time.deltaTime, manager.timer, 3);
            Assert.Null(GameObject.FindGameObjectWithTag(tag));
        }
        // The item that Elementos[2] spawns is removed when it meets Pared, and Piso is removed
        // when it leaves Pared.
        UnityEngine.Object.Instantiate(spawner.Elementos[2]);
        Run("touch lvl1vino Pared", "leave Piso Pared");
        Assert.Null(GameObject.FindGameObjectWithTag("lvl1vino"));
        Assert.Null(GameObject.Find("Piso"));

        Run("hold right 1");
        // One second held moves Globo 5 units.
        Assert.Equal(5, globo.position.x, 3);
        globo.position = new Vector3(10.95f, 0, 0);
        // Past 10.95 on either side, Globo jumps to the opposite edge at 10 or -10.
        Run("hold d 0.02");
        Assert.Equal(-10, globo.position.x);
        globo.position = new Vector3(-10.95f, 0, 0);
        Run("hold a 0.02");
        Assert.Equal(10, globo.position.x);

        // The herradura slows every platform, new ones too, for 5 s.
        Run("wait 3");
        GameObject nuevo = GameObject.Find("Piso(Clone)");
        // Platforms spawned while the effect lasts are half width, appear within 3 units of the
        // centre and move at 0.2 instead of 2.
        Assert.Equal(0.5f, nuevo.transform.localScale.x);
        Assert.InRange(nuevo.transform.position.x, -3, 3);
        Assert.Equal(0.2f, nuevo.GetComponent<MoveObjects>().velocidad.y, 3);
        Run("wait 1");
        Assert.Equal(2, nuevo.GetComponent<MoveObjects>().velocidad.y);
        Run("press escape");
        Assert.Equal("MenuLevels", Scene());
    }

    [Fact]
    public void Level2RoundScoresAndReturnsToTheLevelMenu()
    {
        Open("2");
        Level2Manag manager = Get<Level2Manag>("Level2Manager");
        // Same 5 s start and 60 s bar as Level1: after 15 s of play the bar shows three quarters.
        Run("wait 5.1", "wait 15");
        Assert.InRange(manager.barratiempo.size, 0.74f, 0.76f);
        RoundEnds(manager, manager.scoretxt, "touch Esfera Control", 3000, 2);
        Assert.Equal(2, PlayerPrefs.GetInt("Level2_stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
        // After Level2, Next goes back to MenuLevels about 5 s later instead of to another level.
        Run("click Next", "wait 4.9");
        Assert.Equal("Level2", Scene());
        Run("wait 0.2");
        Assert.Equal("MenuLevels", Scene());
    }

    [Fact]
    public void Level2MazeBallItemsAndLight()
    {
        Open("2");
        Level2Manag manager = Get<Level2Manag>("Level2Manager");
        Transform laberinto = GameObject.Find("Laberinto").transform, vino = GameObject.Find("lvl2vino").transform;
        // Opposite holds on each axis leave the maze tilted by -6.5 degrees on both x and z.
        Run("hold w 1", "hold s 0.5", "hold a 1", "hold d 0.5");
        Assert.Equal(-6.5f, laberinto.eulerAngles.x, 2);
        Assert.Equal(-6.5f, laberinto.eulerAngles.z, 2);
        float giro = vino.eulerAngles.y;
        Run("wait 0.1");
        // lvl2vino spins 10 degrees in 0.1 s.
        Assert.Equal(giro + 10, vino.eulerAngles.y, 3);

        (string tag, int puntos, float segundos)[] elementos =
        {
            ("cervezaconespuma", 0, 15), ("cervezasinespuma", 0, -15), ("confites", 250, 0), ("globos", 150, 0),
            ("cohetillos", 500, 0), ("vino", 250, 0), ("habas", 250, 0), ("flores", 500, 0), ("serpentina", 1000, 0),
        };
        foreach (var elemento in elementos)
        {
            int score = manager.score;
            float tiempo = manager.tiempo;
            // Each item is touched by Esfera under its "lvl2" name, and each touch removes it from
            // the scene.
            Run("touch Esfera lvl2" + elemento.tag);
            Assert.Equal(score + elemento.puntos, manager.score);
            Assert.Equal(tiempo + elemento.segundos, manager.tiempo);
            Assert.Null(GameObject.Find("lvl2" + elemento.tag));
        }
        Assert.Equal(75, manager.tiempototal);
        Assert.False(manager.sol.activeSelf);
        Assert.True(manager.luces.activeSelf);
        Run("touch Esfera lvl2retamax");
        Assert.True(GL.wireframe);

        GameObject.Find("Esfera").transform.position = new Vector3(1, 3, 0);
        Run("wait 0.02");
        // Luz follows Esfera at 2 units above it.
        Assert.Equal(new Vector3(1, 5, 0), GameObject.Find("Luz").transform.position);

        // Control's own script ends the round for anything tagged Player.
        var player = new GameObject("Probe") { tag = "Player" };
        player.AddComponent<Collider>();
        Run("touch Control Probe");
        // Ending the round this way saves pauselvl2; the next "hold w" leaves the tilt at -6.5, so
        // the maze no longer responds.
        Assert.Equal(1, PlayerPrefs.GetInt("pauselvl2"));
        Run("hold w 1");
        Assert.Equal(-6.5f, laberinto.eulerAngles.x, 2);
    }

    [Fact]
    public void Level3StoresItsFixedResultAndReturns()
    {
        Open("3");
        // Opening Level3 saves 2 stars and unlocks Level4 at once, with no round played; the scene
        // returns to MenuLevels after 3 s.
        Assert.Equal(2, PlayerPrefs.GetInt("Level3_stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level4"));
        Run("wait 2.9");
        Assert.Equal("Level3", Scene());
        Run("wait 0.2");
        Assert.Equal("MenuLevels", Scene());
    }

    // The rules the jobs rest on.

    [Fact]
    public void StarBandsAtTheirEdges()
    {
        // Kept out of the scene: only numstars is called.
        GameObject host = Host.Prefab(new GameObject("Bands"));
        // timer is Level3's own script type; the three scripts share a host only so that their
        // private numstars methods can be called.
        MonoBehaviour level1 = host.AddComponent<LevelManager>(), level2 = host.AddComponent<Level2Manag>(), level3 = host.AddComponent<timer>();
        var bands = new[]
        {
            (level1, 999, 0), (level1, 1000, 1), (level1, 1499, 1), (level1, 1500, 2), (level1, 1999, 2), (level1, 2000, 3),
            (level2, 1000, 0), (level2, 1001, 1), (level2, 2999, 1), (level2, 3000, 2), (level2, 5999, 2), (level2, 6000, 3),
            (level3, 9999, 1), (level3, 10000, 2),
        };
        // Each band edge is checked from both sides: Level1 reaches 1, 2 and 3 stars at 1000, 1500
        // and 2000; Level2 at 1001, 3000 and 6000; Level3 gives 1 below 10000 and 2 from 10000.
        foreach (var (manager, score, stars) in bands)
        {
            MethodInfo numstars = manager.GetType().GetMethod("numstars", BindingFlags.Instance | BindingFlags.NonPublic);
            // The type name is part of the compared tuple, so a failing assertion shows which
            // level failed.
            Assert.Equal((manager.GetType().Name, score, stars), (manager.GetType().Name, score, (int)numstars.Invoke(manager, new object[] { score })));
        }
    }

    [Fact]
    public void WorseRoundsKeepTheBestStarsAndNoStarUnlocksNothing()
    {
        // A saved 3 stars must survive weaker rounds.
        PlayerPrefs.SetInt("Level1_stars", 3);
        Open("1");
        Run("wait 5.1");
        LevelManager level1 = Get<LevelManager>("LevelManager");
        RoundEnds(level1, level1.lblscoregame, "touch Globo Pared", 999, 0);
        // With 0 stars Level2 stays locked; GetInt gives 0 for a key that was never set.
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Run("click Repeat", "wait 5.1");
        // Repeat reloads the level, so the old manager reference no longer applies and the new one
        // is found by name.
        level1 = Get<LevelManager>("LevelManager");
        RoundEnds(level1, level1.lblscoregame, "touch Globo Pared", 1000, 1);
        Assert.Equal(3, PlayerPrefs.GetInt("Level1_stars"));

        PlayerPrefs.SetInt("Level2_stars", 3);
        Run("click Menu", "click 2", "wait 5.1");
        Level2Manag level2 = Get<Level2Manag>("Level2Manager");
        RoundEnds(level2, level2.scoretxt, "touch Esfera Control", 1001, 1);
        Assert.Equal(3, PlayerPrefs.GetInt("Level2_stars"));
    }

    [Fact]
    public void SpawnerNeverPassesAnItemsCantidad()
    {
        Open("1");
        SpawnPisos spawner = Get<SpawnPisos>("Spawner");
        // Spawning every 0.1 s for 35 s gives far more chances than the limits allow, so each
        // item's count stops at its cantidad.
        spawner.tiempoSpawn = 0.1f;
        Run("wait 35");
        Assert.Equal(spawner.cantidad, spawner.generados);
        Assert.Equal(spawner.cantidad, spawner.Elementos.Select(e => GameObject.FindGameObjectsWithTag(e.tag).Length));
    }

    [Fact]
    public void WireframeGoesOffAfterItsTimeWhenTheRoundEndsAndWhenTheLevelIsLeft()
    {
        Open("2");
        // The wireframe effect lasts 10 s: still on at 9.9 s, off by 10.1 s.
        Run("wait 5.1", "touch Esfera lvl2retamax", "wait 9.9");
        Assert.True(GL.wireframe);
        Run("wait 0.2");
        Assert.False(GL.wireframe);
        Run("press escape", "click 2", "wait 5.1", "touch Esfera lvl2retamax");
        Assert.True(GL.wireframe);
        // Cutting the round's time to 1 s ends the round early, which also turns the wireframe
        // off.
        Get<Level2Manag>("Level2Manager").tiempo = 1;
        Run("wait 1.1");
        Assert.False(GL.wireframe);
        // Leaving the level with escape while the effect is on also turns it off.
        Run("press escape", "click 2", "wait 5.1", "touch Esfera lvl2retamax", "press escape");
        Assert.Equal("MenuLevels", Scene());
        Assert.False(GL.wireframe);
    }
}
