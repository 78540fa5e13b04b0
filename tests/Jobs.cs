/*
 * Tests that build small scenes in code and step the stub engine frame by frame while holding
 * keys. They then check positions, flags, animator state and scene names. With Time.deltaTime at
 * 0.02, each frame is 0.02 s and runs one fixed physics step, so frame counts stand for times: 50
 * frames is one second. All tests share the static engine state. Two of them change Time.deltaTime
 * briefly and set it back to 0.02.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using Xunit;

public class Jobs
{
    static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    /// <summary>
    /// Steps at most 1000 frames (20 s), checking done before each one, then asserts that done
    /// holds.
    /// </summary>
    static void Until(Func<bool> done, params KeyCode[] keys)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Engine.Frame(keys);
        }
        Assert.True(done());
    }

    /// <summary>
    /// Five frames let Awake and Start run and gravity settle the player on the ground, so grounded
    /// is true when a test begins.
    /// </summary>
    static GameObject Player()
    {
        Program.Open("Nivel oficial");
        var player = Program.Player(0);
        Run(5);
        return player;
    }

    static string Scene() => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Teleports the player to x at its standing height; contacts are recomputed on the next
    /// physics step.
    /// </summary>
    static void Move(GameObject player, float x) => player.transform.position = new Vector3(x, 0.5f, 0);

    [Fact]
    public void WalkFacesAndTracksTheGround()
    {
        var player = Player();
        var pc = player.GetComponent<PlayerController>();
        Assert.True(pc.grounded);
        // 10 frames × 5 units/s × 0.02 s = 1 unit to the right.
        Run(10, KeyCode.RightArrow);
        Assert.Equal(1, player.transform.position.x, 2);
        Assert.Equal(new Vector3(1, 1, 1), player.transform.localScale);
        Run(20, KeyCode.A);
        Assert.Equal(new Vector3(-1, 1, 1), player.transform.localScale);
        // An upward velocity lifts the box off the ground, so the ground's exit message flips
        // grounded and jump.
        pc.PlayerRigidbody.velocity = new Vector2(0, 5);
        Run(1);
        Assert.False(pc.grounded);
        Assert.True(pc.jump);
    }

    [Fact]
    public void JumpOnlyOnceTheFeetAreGot()
    {
        var player = Player();
        // Before the feet are gained, Space does nothing and y stays at the resting 0.5.
        Run(10, KeyCode.Space);
        Assert.Equal(0.5, player.transform.position.y, 1);
        player.GetComponent<ControlDeAnimaciones>().Patas();
        Run(1);
        // With deltaTime 0.01, the fixed step runs only on every second frame (lag 0.01, then
        // 0.02). The first Space frame therefore has an Update with no physics step, and the
        // second has one.
        Time.deltaTime = 0.01f;
        Run(2, KeyCode.Space);
        Time.deltaTime = 0.02f;
        Run(20);
        Assert.True(player.transform.position.y > 2);
    }

    [Fact]
    public void GlideInTheAir()
    {
        var player = Player();
        var ca = player.GetComponent<ControlDeAnimaciones>();
        var rb = player.GetComponent<Rigidbody2D>();
        var anim = player.GetComponent<Animator>();
        ca.Patas();
        ca.Alas();
        Run(1);
        Run(1, KeyCode.Space);
        Run(1);
        Time.deltaTime = 0.01f;
        Run(2, KeyCode.Space);
        Time.deltaTime = 0.02f;
        // While Space is held in the air, the glide is expected to give drag 5 and state planea.
        // One frame after release, drag should be 0 again and the state Alas.
        Assert.Equal(5, rb.drag);
        Assert.Equal("planea", anim.state);
        Run(1);
        Assert.Equal(0, rb.drag);
        Assert.Equal("Alas", anim.state);
    }

    [Fact]
    public void DashTheWayItFacesStopsAndWaits()
    {
        var player = Player();
        var rb = player.GetComponent<Rigidbody2D>();
        player.GetComponent<ControlDeAnimaciones>().turbo();
        // One frame of LeftArrow turns the player to face left before the dash.
        Run(1, KeyCode.LeftArrow);
        Run(2, KeyCode.E);
        Assert.Equal(-10, rb.velocity.x, 1);
        // 18 frames after the press is 0.36 s, past the dash time of 0.3, so the body is stopped
        // and an immediate second press is refused. After 60 more frames (1.2 s), a dash works
        // again.
        Run(16);
        Assert.Equal(0, rb.velocity.x);
        Run(1, KeyCode.E);
        Assert.Equal(0, rb.velocity.x);
        Run(60);
        Run(2, KeyCode.E);
        Assert.Equal(-10, rb.velocity.x, 1);
    }

    [Fact]
    public void StatuesGivePowersOnceAndOnlyToThePlayer()
    {
        var player = Player();
        var wings = player.GetComponent<Wings>();
        var farol = new GameObject("farol");
        farol.SetActive(false);
        Engine.Set(player.GetComponent<ControlDeAnimaciones>(), "farol", farol);
        // A non-player body overlapping the statues must not gain the powers; it has a
        // Rigidbody2D, so its pairs are tested at all.
        Program.Make("piedra", 3, 0.5f).AddComponent<Rigidbody2D>().gravityScale = 0;
        Program.Make("Anubis Alas", 3, 0.5f).AddComponent<AnubisAlas>();
        Program.Make("Anubis Dash", 3, 0.5f).AddComponent<AnubisDash>();
        Program.Make("Anubis Farol", 3, 0.5f).AddComponent<AnubisFarol>();
        Run(1);
        Assert.False(wings.enabled);
        // At x 0 the player's box spans -0.5 to 0.5 and the statues' boxes 2.5 to 3.5, so only
        // moving to 3 makes them overlap.
        Move(player, 3);
        Run(1);
        Assert.True(wings.enabled);
        Assert.True(player.GetComponent<Dash>().enabled);
        Assert.True(farol.activeSelf);
        // Leaving and re-entering must not grant the wings a second time.
        wings.enabled = false;
        Move(player, 0);
        Run(1);
        Move(player, 3);
        Run(1);
        Assert.False(wings.enabled);
    }

    [Fact]
    public void BodyPartsAlongTheLevel()
    {
        var (player, manos, pies) = Program.Level();
        var anim = player.GetComponent<Animator>();
        // Walking right at 0.1 per frame reaches the hands pickup at x 5. The player is then
        // expected within 0.2 past that pickup's start point at x 8.
        Until(() => anim.state == "Manos", KeyCode.RightArrow);
        Assert.InRange(player.transform.position.x, 8, 8.2);
        Assert.False(manos.Tornado7.activeSelf);
        Assert.False(manos.tutorialcorrer.activeSelf);
        Assert.True(manos.tutorialempuje.activeSelf);
        Until(() => anim.state == "Patas", KeyCode.RightArrow);
        Assert.InRange(player.transform.position.x, 15, 15.2);
        Assert.True(player.GetComponent<Legs>().enabled);
        Assert.False(pies.Tornado2.activeSelf);
        Assert.False(pies.tutoempuje.activeSelf);
        Assert.True(pies.tutosalto.activeSelf);
        // Loading flags the old scene's objects as destroyed, but the test's references can still
        // read them.
        Until(() => Scene() == "FINAL", KeyCode.RightArrow);
        Assert.Equal("cabesa", anim.state);
    }

    [Fact]
    public void PushAnimationFollowsTheForm()
    {
        var player = Player();
        var ca = player.GetComponent<ControlDeAnimaciones>();
        var anim = player.GetComponent<Animator>();
        // The push box sits on the player and gets the animation controller through its private CA
        // field.
        Engine.Set(Program.Make("caja", 0, 0.5f).AddComponent<empujeobj>(), "CA", ca);
        Run(1);
        ca.Manos();
        Run(1);
        Assert.True(anim.GetBool("empuje"));
        Assert.False(anim.GetBool("turboempuje"));
        ca.turbo();
        Run(1);
        Assert.True(anim.GetBool("turboempuje"));
        // Stepping off the box must clear turboempuje.
        Move(player, 5);
        Run(1);
        Assert.False(anim.GetBool("turboempuje"));
    }

    [Fact]
    public void DashPillHidesAndComesBack()
    {
        var player = Player();
        var pill = Program.Make("pastilla", 0, 0.5f);
        new GameObject("DashControll").AddComponent<DashControll>().pickdash = pill.AddComponent<pickdash>();
        pill.GetComponent<pickdash>().pastilla = pill;
        Run(1);
        Assert.False(pill.activeSelf);
        Move(player, 5);
        // The pill stays hidden for 390 more frames and is back within 15 more, so it reappears
        // between about 7.8 and 8.1 s after being taken.
        Run(390);
        Assert.False(pill.activeSelf);
        Run(15);
        Assert.True(pill.activeSelf);
    }

    [Fact]
    public void HazardTakesTwoAHitAndRespawnsAtZero()
    {
        var player = Player();
        var vida = player.GetComponent<playervida>();
        var canvas = new GameObject("Canvas");
        var anim = canvas.AddComponent<Animator>();
        // A fresh canvas replaces the one Player made, so this test holds the Animator that
        // receives the daño trigger.
        Engine.Set(vida, "canvasanim", canvas.AddComponent<canvasanim>());
        Program.Make("Pinchos", 3, 0.5f).AddComponent<hacerdaño>();
        Move(player, 3);
        // 55 frames is 1.1 s. One hit of 2 from the 6 points lands in that time, hiding one life
        // icon, and another hit lands in each following second on the spikes.
        Run(55);
        Assert.Equal(4, vida.currentHealth);
        Assert.False(vida.Vida3.activeSelf);
        Assert.True(anim.GetBool("daño"));
        Run(50);
        Assert.Equal(2, vida.currentHealth);
        Assert.False(vida.Vida2.activeSelf);
        Run(50);
        // At zero health the player is expected back at full health, with the icons restored, at
        // the revive point x 0.
        Assert.Equal(6, vida.currentHealth);
        Assert.True(vida.Vida3.activeSelf);
        Assert.Equal(0, player.transform.position.x);
    }

    [Fact]
    public void WhirlwindsRiseAndEnd()
    {
        Program.Open("Nivel oficial");
        var torbellino = Program.Make("torbellino", 0, 0, 1, 1);
        torbellino.tag = "torbellino";
        torbellino.AddComponent<Rigidbody2D>().gravityScale = 0;
        var disparador = torbellino.AddComponent<disparadordetorbellinosultrapro>();
        (disparador.Speed, disparador.Lifetime) = (5, 1);
        // Removed from the scene, the prefab is neither found nor updated. Since it never gets
        // Awake, its clones copy awake = false and are woken in the frame after they appear.
        Engine.Prefab(torbellino);
        var geiser = new GameObject("geiser").AddComponent<geiser>();
        (geiser.torbellino, geiser.point) = (torbellino, geiser.transform);
        // Only clones with the tag are in the scene list, so this returns the current whirlwind or
        // null.
        Func<GameObject> copy = () => GameObject.FindGameObjectWithTag("torbellino");
        // Nothing is launched in the first 195 frames (3.9 s).
        Run(195);
        Assert.Null(copy());
        Until(() => copy() != null);
        Run(10);
        // Ten frames after launch the whirlwind should be at y 0.5. It should be gone within the
        // next 45 frames (0.9 s), inside its 1 s Lifetime.
        Assert.Equal(0.5, copy().transform.position.y, 3);
        Run(45);
        Assert.Null(copy());
        // Clones copy the prefab's fields, so the 3 s Lifetime applies to later whirlwinds. The
        // ground block at y 3 must end one within 45 frames, well before that time.
        disparador.Lifetime = 3;
        Program.Make("suelo", 0, 3, 4, 1, false).tag = "ground";
        Until(() => copy() != null);
        Run(45);
        Assert.Null(copy());
    }

    [Fact]
    public void MusicZonePlaysItsClipAndStopsTheOthers()
    {
        var player = Player();
        var zonas = Enumerable.Range(0, 4).Select(i => Program.Make("zona" + i, 10 * i, 0.5f)).ToArray();
        zonas.ToList().ForEach(z => z.AddComponent<AudioSource>());
        var m0 = zonas[0].AddComponent<musicaoas>();
        var m2 = zonas[2].AddComponent<musica2>();
        MonoBehaviour[] musicas = { m0, zonas[1].AddComponent<musica>(), m2, zonas[3].AddComponent<musica3>() };
        foreach (var m in musicas)
        {
            // Each private [SerializeField] field is pointed at the music behaviour of its field
            // type, which links the four zones to one another.
            foreach (var f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.IsDefined(typeof(SerializeField))))
            {
                f.SetValue(m, musicas.First(o => o.GetType() == f.FieldType));
            }
        }
        m2.lv2 = new AudioClip();
        Run(1);
        Assert.True(m0.nivel0.isPlaying);
        // The zones stand 10 apart, so x 20 puts the player in zone 2 only.
        Move(player, 20);
        Run(1);
        Assert.True(m2.nivel2.isPlaying);
        Assert.Same(m2.lv2, m2.nivel2.clip);
        Assert.False(m0.nivel0.isPlaying);
    }

    [Fact]
    public void TutorialSignWhileInside()
    {
        var player = Player();
        var tuto = new GameObject("tuto");
        tuto.SetActive(false);
        Program.Make("cartel", 0, 0.5f).AddComponent<aparecetutorial>().tuto = tuto;
        Run(1);
        Assert.True(tuto.activeSelf);
        Move(player, 5);
        Run(1);
        Assert.False(tuto.activeSelf);
    }

    [Fact]
    public void TeleportAfterHalfASecond()
    {
        var player = Player();
        var tp = Program.Make("TP", 0, 0.5f).AddComponent<TP>();
        (tp.Portal, tp.Jugador) = (new GameObject("Portal"), player);
        tp.Portal.transform.position = new Vector3(9, 4, 0);
        // After 20 frames (0.4 s) the player has not moved; by 30 frames (0.6 s) it is at the
        // portal.
        Run(20);
        Assert.Equal(0, player.transform.position.x);
        Run(10);
        Assert.Equal(9, player.transform.position.x);
    }

    [Fact]
    public void CameraEasesWithinItsBounds()
    {
        var player = Player();
        var camara = new GameObject("Main Camera");
        camara.transform.position = new Vector3(0, 0, -10);
        var follow = camara.AddComponent<camerafollow>();
        (follow.follow, follow.maxCamPos, follow.smoothtime) = (player, new Vector2(3, 3), 0.1f);
        Move(player, 2);
        Run(3);
        // With smooth time 0.1, three frames move the camera only part of the way toward x 2.
        Assert.InRange(camara.transform.position.x, 0.1, 1.9);
        Move(player, 9);
        Run(100);
        // After 100 frames the camera is clamped at maxCamPos x 3, although the player is at 9,
        // and it keeps its z of -10.
        Assert.Equal(3, camara.transform.position.x);
        Assert.Equal(-10, camara.transform.position.z);
    }

    [Fact]
    public void SceneFlow()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Program.Open("Menu");
        var menu = new GameObject("menu").AddComponent<MainMenu>();
        // The build order is Menu, Creditos, Historia, Nivel oficial, FINAL. The same menu object
        // stays usable after each load, because destroyed objects are only flagged.
        menu.PlayGame();
        Assert.Equal("Historia", Scene());
        menu.Creditos();
        Assert.Equal("Nivel oficial", Scene());
        menu.ExitGame();
        Assert.True(quit);
        Program.Open("Historia");
        new GameObject("historia").AddComponent<ChangeScene>();
        // The story scene must change between 990 and 1005 frames, that is, between 19.8 and 20.1
        // s.
        Run(990);
        Assert.Equal("Historia", Scene());
        Run(15);
        Assert.Equal("Nivel oficial", Scene());
        Program.Open("FINAL");
        new GameObject("final").AddComponent<ChangeSceneFinal>();
        // The final scene returns to the menu by 755 frames (15.1 s), or at once when Space is
        // pressed.
        Run(755);
        Assert.Equal("Menu", Scene());
        Program.Open("FINAL");
        new GameObject("final").AddComponent<ChangeSceneFinal>();
        Run(1, KeyCode.Space);
        Assert.Equal("Menu", Scene());
    }

    [Fact]
    public void Breakout()
    {
        Program.Open("Creditos");
        var map = new GameObject("Tilemap");
        var tiles = map.AddComponent<Tilemap>();
        // The tiles at cells x -2 to 2 in row -3 cover x -2 to 3 and y -3 to -2, one unit box
        // each.
        map.AddComponent<BoxCollider2D>();
        for (int x = -2; x <= 2; x++)
        {
            tiles.SetTile(new Vector3Int(x, -3, 0), new TileBase());
        }
        // The ball at x 0.5 lies over cell 0 (x 0 to 1), so only that tile should break.
        var ball = Program.Make("Ball", 0.5f, 0, 0.5f, 0.5f, false);
        var rb = ball.AddComponent<Rigidbody2D>();
        rb.gravityScale = 0;
        ball.AddComponent<Ball>().tilemapGameObject = map;
        var paddle = Program.Make("Paddle", 5, -8, 2, 0.5f, false);
        paddle.AddComponent<Rigidbody2D>().gravityScale = 0;
        paddle.AddComponent<Brick>();
        Program.Make("End", 0, -12, 20, 1).AddComponent<GameEnd>();
        // After one frame the ball should move down at 10 and sideways by at most 1, and the
        // paddle should move right at 1 from RightArrow.
        Run(1, KeyCode.RightArrow);
        Assert.Equal(-10, rb.velocity.y);
        Assert.InRange(rb.velocity.x, -1, 1);
        Assert.Equal(1, paddle.GetComponent<Rigidbody2D>().velocity.x);
        Run(15);
        Assert.False(tiles.HasTile(new Vector3Int(0, -3, 0)));
        Assert.True(tiles.HasTile(new Vector3Int(1, -3, 0)));
        // Sent straight down, the ball reaches the trigger at y -12, which should lead to the
        // menu.
        rb.velocity = new Vector2(0, -10);
        Until(() => Scene() == "Menu");
    }
}
