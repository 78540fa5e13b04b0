/*
 * Drives the game scripts from the console without Unity. Level builds the official level in code:
 * ground, a player carrying every controller and power component, the camera, and the pickups
 * placed along the x axis. It hands back the player and the hands and feet pickups, which the
 * tests also reuse. Main reads one command per line, holds the named keys for that many frames and
 * prints the player's state after each batch. It ends when the scene changes, the game quits or
 * input runs out.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Open(string scene)
    {
        // Sets the build list first, because loading by name looks the scene up by its position in
        // this array; that order also fixes each scene's build index.
        SceneManager.scenes = new[] { "Menu", "Creditos", "Historia", "Nivel oficial", "FINAL" };
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>
    /// By default the object is a 1×2 trigger, the player's size, so pickups and zones get
    /// OnTrigger messages instead of blocking.
    /// </summary>
    public static GameObject Make(string name, float x, float y, float width = 1, float height = 2, bool trigger = true)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return g;
    }

    static GameObject Hidden(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    public static GameObject Player(float x)
    {
        // The ground spans x -50 to 150 with its top at y -0.5, where the 2-tall player centred at
        // 0.5 exactly rests. With zero overlap there is no contact until gravity sinks the body
        // slightly; then the push-out and the ground collision follow.
        Make("suelo", 50, -1, 200, 1, false).tag = "ground";
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Animator>();
        var player = Make("Anubis", x, 0.5f, 1, 2, false);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        var pc = player.AddComponent<PlayerController>();
        var ca = player.AddComponent<ControlDeAnimaciones>();
        Engine.Set(ca, "farol", Hidden("farol"));
        player.AddComponent<Legs>().pc = pc;
        Engine.Set(player.AddComponent<Wings>(), "ca", ca);
        var dash = player.AddComponent<Dash>();
        Engine.Set(dash, "force", 500f);
        Engine.Set(dash, "time", 0.3f);
        // Legs, Wings and Dash start disabled; ControlDeAnimaciones switches each on when its form
        // is gained.
        player.GetComponent<Legs>().enabled = player.GetComponent<Wings>().enabled = dash.enabled = false;
        var vida = player.AddComponent<playervida>();
        vida.startingHealth = 6;
        vida.revivir = new GameObject("revivir").transform;
        vida.revivir.position = new Vector3(x, 0.5f, 0);
        vida.Vida1 = new GameObject("Vida1");
        vida.Vida2 = new GameObject("Vida2");
        vida.Vida3 = new GameObject("Vida3");
        Engine.Set(vida, "canvasanim", canvas.AddComponent<canvasanim>());
        return player;
    }

    public static (GameObject, ObtenerManos, ObtenerPies) Level()
    {
        Open("Nivel oficial");
        var player = Player(0);
        var camara = new GameObject("Main Camera").AddComponent<camerafollow>();
        camara.follow = player;
        camara.maxCamPos = new Vector2(100, 10);
        camara.smoothtime = 0.3f;
        var correr = new GameObject("tutorialcorrer");
        var empuje = Hidden("tutorialempuje");
        // The hands pickup's tutorialempuje is the same object the feet pickup gets as tutoempuje
        // below, so one pickup can show it and the other hide it.
        var manos = Make("Manos", 5, 0.5f).AddComponent<ObtenerManos>();
        manos.inicio = new GameObject("inicio manos").transform;
        manos.inicio.position = new Vector3(8, 0.5f, 0);
        (manos.player, manos.tutorialcorrer, manos.tutorialempuje) = (player, correr, empuje);
        var pies = Make("Pies", 12, 0.5f).AddComponent<ObtenerPies>();
        pies.inicio = new GameObject("inicio pies").transform;
        pies.inicio.position = new Vector3(15, 0.5f, 0);
        (pies.player, pies.tutoempuje, pies.tutosalto) = (player, empuje, Hidden("tutosalto"));
        // Every public field whose name starts with Tornado gets a fresh active object, so the
        // count need not be known here.
        foreach (var part in new Component[] { manos, pies })
        {
            foreach (var tornado in part.GetType().GetFields().Where(f => f.Name.StartsWith("Tornado")))
            {
                tornado.SetValue(part, new GameObject(tornado.Name));
            }
        }
        Make("Anubis Dash", 20, 0.5f).AddComponent<AnubisDash>();
        Make("Anubis Alas", 25, 0.5f).AddComponent<AnubisAlas>();
        Make("Pinchos", 30, 0.5f).AddComponent<hacerdaño>();
        Make("Cabeza", 40, 0.5f).AddComponent<ObtenerCabeza>().player = player;
        return (player, manos, pies);
    }

    public static void Main()
    {
        var (player, _, _) = Level();
        var scene = SceneManager.GetActiveScene();
        bool quit = false;
        Application.quitting += () => quit = true;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            // For example, "RightArrow 10" gives 10 frames holding RightArrow and "E" gives 1
            // frame. "5 Space" also gives 1 frame, because only a trailing number counts and every
            // number is removed before the key names are parsed.
            int frames = words.Count > 0 && int.TryParse(words[^1], out var n) ? n : 1;
            words.RemoveAll(w => int.TryParse(w, out _));
            var keys = words.Select(Enum.Parse<KeyCode>).ToArray();
            // Stops as soon as a frame changes the scene or quits, skipping the frames left.
            for (int i = 0; i < frames && SceneManager.GetActiveScene() == scene && !quit; i++)
            {
                Engine.Frame(keys);
            }
            if (SceneManager.GetActiveScene() != scene || quit)
            {
                Console.WriteLine(quit ? "quit" : "scene " + SceneManager.GetActiveScene().name);
                return;
            }
            var p = player.transform.position;
            Console.WriteLine($"x {p.x:0.00} y {p.y:0.00} health {player.GetComponent<playervida>().currentHealth} anim {player.GetComponent<Animator>().state} scene {scene.name}");
        }
    }
}
