// The part of Unity's scene files: the build list, each scene's objects built in code with the names,
// tags, values and button wiring that the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Array position is the build index: Game.Load copies these pairs into Host.buildList and
    /// loads index 0, so Splash comes first, and LoadScene by name takes the first entry of that
    /// name. Each Action runs inside Host.Step after the old scene is cleared, and every GameObject
    /// it creates joins the new scene.
    /// </summary>
    public static readonly (string, Action)[] buildList =
    {
        ("Splash", () => Obj("SplashController").AddComponent<SplashController>()),
        ("Menu", Menu),
        ("MenuLevels", MenuLevels),
        ("Level1", Level1),
        ("Level2", Level2),
        ("Level3", () => Obj("timer").AddComponent<timer>().SceneChange = 4),
    };

    static void Menu()
    {
        MenuManager manager = Obj("MenuManager").AddComponent<MenuManager>();
        GameObject fondo = Obj("Fondo");
        fondo.transform.position = new Vector3(0, -30, 1);
        fondo.AddComponent<degrade>().velocidad = 10;
        // Game.Click matches a Button by its object's name or by a Text on it or a child. These
        // buttons have no Text, so only their names, such as Start, reach them.
        Btn("Start", manager.ClickStart);
        Btn("Settings", manager.ClickSettings);
    }

    static void MenuLevels()
    {
        LevelsManager manager = Obj("LevelsManager").AddComponent<LevelsManager>();
        GameObject button = Obj("LevelButton", null, "LevelButton");
        button.AddComponent<Button>();
        LevelButton levelButton = button.AddComponent<LevelButton>();
        // Text and the stars are children of the template, so Instantiate's field remapping points
        // each copy's LevelText and Star fields at that copy's own children.
        levelButton.LevelText = Obj("Text", button.transform).AddComponent<Text>();
        levelButton.Star1 = Off(Obj("Star1", button.transform));
        levelButton.Star2 = Off(Obj("Star2", button.transform));
        levelButton.Star3 = Off(Obj("Star3", button.transform));
        // Host.Prefab pulls the template and its children out of the scene before the first frame,
        // so no Start or Update runs on them and Find or Look never returns them.
        manager.button = Host.Prefab(button);
        manager.Spacer = Obj("Spacer").transform;
        manager.LevelList = new List<LevelsManager.Level>
        {
            new LevelsManager.Level { LevelText = "1", UnLoked = 1, IsInteractable = true },
            new LevelsManager.Level { LevelText = "2" },
            new LevelsManager.Level { LevelText = "3" },
        };
        Btn("Atras", manager.menuatras);
    }

    static void Level1()
    {
        LevelManager manager = Obj("LevelManager").AddComponent<LevelManager>();
        manager.timer = 60;
        manager.SceneChange = 2;
        (manager.lblscore, manager.scoreanim, manager.starsanimator, manager.btnanimator, manager.btnnext) =
            Interfaz("lvl1UI", manager.returnMenu, manager.Repeat, manager.Next);
        manager.lblscoregame = Obj("ScoreGame").AddComponent<Text>();
        (manager.barratiempo, manager.btnAtras, manager.preescen, manager.postescen) = Round(manager.returnMenu);
        GameObject globo = Obj("Globo", null, "Player");
        globo.AddComponent<MoveGlobo>().velocidad = 0.1f;
        globo.AddComponent<Collider2D>();
        // This platform stays in the scene from the start; the Piso call below builds a second one
        // of the same name that becomes only the spawner's template.
        Piso("Piso");
        SpawnPisos spawner = Obj("Spawner").AddComponent<SpawnPisos>();
        spawner.transform.position = new Vector3(0, -7, 0);
        spawner.piso = Host.Prefab(Piso("Piso"));
        spawner.area = 3;
        spawner.tiempoSpawn = 2;
        spawner.sw_tamaño = true;
        string[] elementos = { "cocaclara", "cocaoscura", "vino", "lana", "herradura", "papelblanco", "papelpicado", "hormiga" };
        // Each item is built by Piso, so its tag equals its name, such as lvl1vino, and it leaves
        // the scene through Host.Prefab. The cantidad array below has eight entries, as many as
        // elementos.
        spawner.Elementos = Array.ConvertAll(elementos, elemento =>
        {
            GameObject item = Piso("lvl1" + elemento);
            item.AddComponent<ElementosManager>();
            return Host.Prefab(item);
        });
        spawner.cantidad = new[] { 3, 1, 3, 1, 2, 3, 3, 3 };
        GameObject pared = Obj("Pared", null, "Pared");
        pared.transform.position = new Vector3(0, 7, 0);
        // Pared's collider is a trigger, so "touch Pared Piso" sends OnTriggerEnter2D to both
        // objects and "leave" sends OnTriggerExit2D. "touch Globo Piso", between two plain 2D
        // colliders, sends OnCollisionEnter2D.
        pared.AddComponent<Collider2D>().isTrigger = true;
    }

    static void Level2()
    {
        Level2Manag manager = Obj("Level2Manager").AddComponent<Level2Manag>();
        manager.tiempo = 60;
        manager.SceneChange = 3;
        Obj("Camara", null, "MainCamera").AddComponent<CameraWireFrame>();
        (manager.lblscore, manager.scoreanim, manager.starsanimator, manager.btnanimator, manager.btnnext) =
            Interfaz("lvl2UI", manager.returnMenu, manager.Repeat, manager.Next);
        manager.scoretxt = Obj("ScoreTxt").AddComponent<Text>();
        (manager.barratiempo, manager.btnAtras, manager.preescen, manager.postescen) = Round(manager.returnMenu);
        manager.sol = Obj("Sol");
        manager.luces = Obj("Luces");
        GameObject laberinto = Obj("Laberinto");
        laberinto.AddComponent<MoveMaze>();
        GameObject control = Obj("Control", laberinto.transform);
        control.AddComponent<controlManager>();
        control.AddComponent<Collider>();
        string[] elementos = { "cervezaconespuma", "cervezasinespuma", "retamax", "confites", "globos", "cohetillos", "vino", "habas", "flores", "serpentina" };
        foreach (string elemento in elementos)
        {
            GameObject item = Obj("lvl2" + elemento, laberinto.transform, "lvl2" + elemento);
            item.AddComponent<MovElementos>().velocidadElementos = new Vector3(0, 2, 0);
            // Each item gets a 3D Collider and a tag equal to its name. "touch Esfera lvl2vino"
            // sends OnCollisionEnter to both objects, while "leave" sends nothing between 3D
            // colliders.
            item.AddComponent<Collider>();
        }
        GameObject esfera = Obj("Esfera", null, "Player");
        esfera.AddComponent<EsferaCollision>();
        MovLuz movLuz = esfera.AddComponent<MovLuz>();
        movLuz.distancia = 2;
        esfera.AddComponent<Collider>();
        movLuz.Luz = Obj("Luz");
    }

    /// <summary>The results panel of a level: the score, the stars and the buttons Menu, Repeat and Next.</summary>
    static (Text, Animator, Animator, Animator, GameObject) Interfaz(string tag, UnityAction menu, UnityAction repeat, UnityAction next)
    {
        // Interfaz carries the tag given (lvl1UI or lvl2UI), while its children stay Untagged.
        // Menu, Repeat and Next sit under Botones, so while Interfaz or Botones is inactive
        // Game.Click cannot reach them.
        Transform interfaz = Obj("Interfaz", null, tag).transform;
        GameObject score = Obj("Score", interfaz), botones = Obj("Botones", interfaz);
        Btn("Menu", menu, botones.transform);
        Btn("Repeat", repeat, botones.transform);
        return (score.AddComponent<Text>(), score.AddComponent<Animator>(), Obj("Stars", interfaz).AddComponent<Animator>(),
            botones.AddComponent<Animator>(), Btn("Next", next, botones.transform));
    }

    /// <summary>The time bar, the back button and the pre- and post-scenes of a level.</summary>
    static (Scrollbar, GameObject, GameObject, GameObject) Round(UnityAction atras)
    {
        Scrollbar tiempo = Obj("Tiempo").AddComponent<Scrollbar>();
        GameObject back = Btn("Atras", atras), preescena = Obj("Preescena"), postescena = Obj("Postescena");
        postescena.AddComponent<Animator>().enabled = false;
        return (tiempo, back, preescena, postescena);
    }

    /// <summary>A platform, or a level 1 item, moving up 2 a second.</summary>
    static GameObject Piso(string name)
    {
        GameObject piso = Obj(name, null, name);
        piso.AddComponent<MoveObjects>().velocidad = new Vector3(0, 2, 0);
        piso.AddComponent<Collider2D>();
        return piso;
    }

    static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
    {
        // The tag is set in the initializer after the constructor has already added the object to
        // Host.scene, so every Obj call adds to the scene being built.
        var obj = new GameObject(name) { tag = tag };
        obj.transform.SetParent(parent);
        return obj;
    }

    static GameObject Btn(string name, UnityAction click, Transform parent = null)
    {
        GameObject button = Obj(name, parent);
        button.AddComponent<Button>().onClick.AddListener(click);
        return button;
    }

    static GameObject Off(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }
}
