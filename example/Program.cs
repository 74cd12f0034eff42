// The host's part of the engine: it builds the objects each scene holds (the engine scenes are not
// written), with the scripts attached and their fields set as the inspector would, runs frames,
// feeds input and delivers triggers and mouse events, and prints what the scripts do.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

// The game begins on the menu, and each pass of the loop builds whichever scene a script made
// active last. Application.quitRequested is the only way out of the loop.
SceneManager.LoadScene("MainMenu");
// Counts the times the menu is built. On the second build, which follows the end video, the menu
// clicks Quit instead of playing again, and that click ends the run.
int menuVisits = 0;
while (!Application.quitRequested)
{
    // Any name other than MainMenu and Nivel1 builds the end scene.
    string scene = SceneManager.GetActiveScene().name;
    Console.WriteLine($"== Scene {scene}");
    // Destroys every object the previous scene left, so Frame and FindGameObjectsWithTag see only
    // this scene's objects. Input axes and the active scene are static and are not touched.
    Engine.Clear();
    if (scene == "MainMenu")
        MainMenu(++menuVisits == 1);
    else if (scene == "Nivel1")
        Nivel1();
    else
        End();
}
Console.WriteLine("Quit asked");

void MainMenu(bool firstVisit)
{
    var intro = new GameObject("Intro");
    var video = intro.AddComponent<VideoPlayer>();
    // The stub player wakes on the first frame and advances 0.5 per frame, so its time reaches 3
    // and it stops on the sixth frame. The loop then runs until VideoPlayerCloser has disabled it.
    video.clip = new VideoClip { length = 3 };
    intro.AddComponent<VideoPlayerCloser>();
    var clouds = new[] { new GameObject("Cloud left"), new GameObject("Cloud right") };
    foreach (var cloud in clouds)
    {
        cloud.AddComponent<SpriteRenderer>();
        // Each cloud gets its own MainMenuButtons with the same two sprites; only the left cloud
        // is hovered below.
        var buttons = cloud.AddComponent<MainMenuButtons>();
        buttons.NormalCloud = new Sprite { name = "cloud" };
        buttons.SaturatedCloud = new Sprite { name = "saturated cloud" };
    }
    var language = new GameObject("Language");
    var text = language.AddComponent<Text>();
    text.text = "Español";
    language.AddComponent<LanguageSelectorButton>();
    var link = new GameObject("Global Game Jam");
    // The link starts at 0.7, the size the menu test expects OnMouseExit to set again.
    link.transform.localScale = new Vector3(0.7f, 0.7f, 0);
    link.AddComponent<ggjURL>();
    var play = new GameObject("Play");
    play.AddComponent<PlayButton>();
    var quitButton = new GameObject("Quit");
    quitButton.AddComponent<Quit>();
    var levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
    // startGame loads whatever loadName holds, as the menu test shows with a different name.
    levelManager.loadName = "Nivel1";

    int frames = 0;
    for (; video.enabled; frames++)
        Engine.Frame(0.5f);
    Console.WriteLine($"Intro closed itself after {frames} frames");
    // After the end video the menu comes back with firstVisit false. Only the intro replays, and
    // then Quit sets Application.quitRequested.
    if (!firstVisit)
    {
        quitButton.SendMessage("OnMouseDown");
        return;
    }
    var cloudRenderer = clouds[0].GetComponent<SpriteRenderer>();
    // Sends enter and then exit to each hovered object and prints after each one, so both looks
    // appear in the output.
    foreach (var message in new[] { "OnMouseEnter", "OnMouseExit" })
    {
        clouds[0].SendMessage(message);
        language.SendMessage(message);
        link.SendMessage(message);
        Console.WriteLine($"{message}: cloud {cloudRenderer.sprite.name}, text {text.color}, link scale {link.transform.localScale}");
    }
    link.SendMessage("OnMouseDown");
    Console.WriteLine($"URL opened: {Application.openedURL}");
    play.SendMessage("OnMouseDown");
    Console.WriteLine($"Play clicked: {SceneManager.GetActiveScene().name}");
    // Clicking Play has already made Nivel1 active, and startGame loads the same name again, so
    // both lines print Nivel1.
    levelManager.startGame();
    Console.WriteLine($"Play's UI button (LevelManager.startGame): {SceneManager.GetActiveScene().name}");
}

void Nivel1()
{
    var player = new GameObject("Player");
    var body = player.AddComponent<Rigidbody>();
    var collider = player.AddComponent<Collider>();
    var animator = player.AddComponent<Animator>();
    player.AddComponent<PlayerController>();
    player.AddComponent<AnimationScript>();
    var memory = player.AddComponent<Memory>();
    var efectous = player.AddComponent<Efectous>();
    // These are six distinct models. Grading() names the one the profile holds by its position, so
    // gradings[0] prints as color1. A model that is none of them gives IndexOf -1 and prints
    // color0.
    var gradings = Enumerable.Range(0, 6).Select(_ => new ColorGradingModel()).ToArray();
    efectous.camEffect = new PostProcessingProfile();
    (efectous.color1, efectous.color2, efectous.color3, efectous.color4, efectous.color5, efectous.color6) = (gradings[0], gradings[1], gradings[2], gradings[3], gradings[4], gradings[5]);
    // Pool(n, size) makes size objects tagged "Item n" and numbered from 1; Pool(2, 3) gives Item
    // 2.1, 2.2 and 2.3.
    GameObject[] Pool(int n, int size)
    {
        return Enumerable.Range(1, size).Select(i => new GameObject($"Item {n}.{i}") { tag = "Item " + n }).ToArray();
    }
    (memory.mochilas, memory.auriculares, memory.ukeleles, memory.vinilos, memory.yo) = (Pool(1, 2), Pool(2, 3), Pool(3, 1), Pool(4, 2), Pool(5, 1));
    foreach (var item in memory.mochilas.Concat(memory.auriculares).Concat(memory.ukeleles).Concat(memory.vinilos).Concat(memory.yo))
    {
        item.AddComponent<Collider>();
        // Every item starts inactive, so FindGameObjectsWithTag skips it until a script reveals
        // it. Its Collider is what the trigger below hands to the player.
        item.SetActive(false);
    }
    // Two walls per area, tagged "Nivel n"; the level test expects them gone once item n is
    // picked.
    for (int n = 1; n <= 5; n++)
    {
        new GameObject($"Wall {n}a") { tag = "Nivel " + n };
        new GameObject($"Wall {n}b") { tag = "Nivel " + n };
    }
    Image Icon(string name)
    {
        var icon = new GameObject(name).AddComponent<Image>();
        // Icons start at alpha 0; the level test expects alpha 1 on the matching icon after its
        // pick.
        icon.color = new Color(1, 1, 1, 0);
        return icon;
    }
    (memory.Bag, memory.Headphones, memory.Ukelele, memory.LongPlay, memory.Me) = (Icon("Bag"), Icon("Headphones"), Icon("Ukelele"), Icon("LongPlay"), Icon("Me"));
    memory.Frases = new GameObject("Frases").AddComponent<Text>();
    var music = new GameObject("Music").AddComponent<MusicManager>();
    // Six sources on one object, with the base track first. The music test expects the first frame
    // to leave only that track at volume 1.
    var tracks = Enumerable.Range(0, 6).Select(_ => music.gameObject.AddComponent<AudioSource>()).ToArray();
    (music.original, music.mochila, music.auriculares, music.ukeleles, music.vinilos, music.yo) = (tracks[0], tracks[1], tracks[2], tracks[3], tracks[4], tracks[5]);
    var burst = new GameObject("Burst");
    burst.transform.position = new Vector3(4, 2, 0);
    var deathTimer = burst.AddComponent<DeathTimer>();
    // The burst has a 1.5 s timer. By the final print, 20 frames of 0.25 s (5 s) have run, so the
    // burst is gone and a copy of the particle stands at (4, 2, 0).
    deathTimer.timer = 1.5f;
    deathTimer.particle = new GameObject("Particle") { tag = "Particle" };
    var door = new GameObject("Door");
    door.AddComponent<Final>();

    string Grading()
    {
        return "color" + (Array.IndexOf(gradings, efectous.camEffect.colorGrading) + 1);
    }
    string Volumes()
    {
        // Each volume gets at most two decimals: 1 prints as "1" and 0.5 as "0.5".
        return string.Join(" ", tracks.Select(track => track.volume.ToString("0.##")));
    }
    void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(0.25f);
    }

    // Input axes are static and keep the last scene's values, so both are zeroed before the first
    // frame, which wakes and starts every script.
    Input.SetAxisRaw("Horizontal", 0);
    Input.SetAxisRaw("Vertical", 0);
    Frames(1);
    Console.WriteLine($"{memory.Frases.text}grading {Grading()}, music {Volumes()}");
    // One frame per axis pair. The level test shows that left input keeps the Right clip and turns
    // the player to face 180 instead of playing a separate left clip.
    foreach (var (x, y) in new[] { (1, 0), (-1, 0), (-1, 1), (0, 1), (0, 0) })
    {
        Input.SetAxisRaw("Horizontal", x);
        Input.SetAxisRaw("Vertical", y);
        Frames(1);
        Console.WriteLine($"Axes ({x}, {y}): state {animator.state}, facing {player.transform.rotation.eulerAngles.y}, velocity {body.velocity}, idle {animator.GetBool("Idle")}");
    }

    // fadeIns[n - 1] belongs to item n: item 1 to the mochila track and item 5 to the yo track.
    Action[] fadeIns = { music.fadeInMochila, music.fadeInAuriculares, music.fadeInUkeleles, music.fadeInVinilos, music.fadeInYo };
    for (int n = 1; n <= 5; n++)
    {
        // Single throws unless exactly one item of pool n is active, which the previous pick, or
        // the first frame for n = 1, must have arranged.
        var item = GameObject.FindGameObjectsWithTag("Item " + n).Single();
        // Passes the item's Collider as a physics trigger would, and the player's Memory reacts.
        player.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
        // After the fifth pick, "Item 6" matches nothing and the list prints empty.
        var next = GameObject.FindGameObjectsWithTag("Item " + (n + 1)).Select(o => o.name);
        Console.WriteLine($"Picked {item.name}: grading {Grading()}, next {string.Join(", ", next)}, walls of Nivel {n} left {GameObject.FindGameObjectsWithTag("Nivel " + n).Length}");
        Console.Write(memory.Frases.text);
        fadeIns[n - 1]();
        Frames(2);
        Console.WriteLine($"Music {Volumes()}");
    }
    // Fades out the base track and the first layer; the four frames that follow last 1 s, the time
    // the music test lets a fade finish in.
    music.fadeOutOriginal();
    music.fadeOutMochila();
    Frames(4);
    // (bool)burst uses the stub's implicit conversion and is false once DeathTimer has destroyed
    // the burst.
    Console.WriteLine($"Music {Volumes()}; burst left {(bool)burst}, particles {string.Join(", ", GameObject.FindGameObjectsWithTag("Particle").Select(o => $"{o.name} at {o.transform.position}"))}");
    // Per the menu test, Final then makes "End" active, which the outer loop builds next.
    door.SendMessage("OnTriggerEnter", collider);
}

void End()
{
    var end = new GameObject("End video");
    var video = end.AddComponent<VideoPlayer>();
    video.clip = new VideoClip { length = 4 };
    end.AddComponent<quit>().vid = video;
    int frames = 0;
    // As in the end video test, the scene changes one frame after the player stops. Here time
    // reaches 4 on the eighth frame, so the loop counts nine.
    for (; SceneManager.GetActiveScene().name == "End"; frames++)
        Engine.Frame(0.5f);
    Console.WriteLine($"End video stopped after {frames} frames");
}
