/*
 * Tests of the level scripts. Each test builds only the objects one script needs, sets its
 * inspector fields by hand and drives it with Engine.Frame, Input.SetAxisRaw and SendMessage, as
 * the host does. Engine, Input, Application and SceneManager keep static state, so tests run one
 * at a time and SceneTest empties the world before each one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's world is shared, so the tests run one at a time, each from an empty world.
/// </summary>
public abstract class SceneTest
{
    /// <summary>
    /// xUnit makes a new instance for every test, so this constructor destroys whatever objects the
    /// previous test left. Input axes and the active scene carry over.
    /// </summary>
    protected SceneTest()
    {
        Engine.Clear();
    }
}

public class LevelTests : SceneTest
{
    [Fact]
    public void LeftFacingStatesPlayTheRightClipsMirrored()
    {
        var player = new GameObject("Player");
        var animator = player.AddComponent<Animator>();
        player.AddComponent<AnimationScript>();
        // The steps build on each other. The 180 facing set by left input stays through the later
        // up and idle steps, and at (0, 0) the clip stays Up while Idle turns true.
        var steps = new (float x, float y, string state, float facing, bool idle)[]
        {
            (1, 0, "Right", 0, false),
            (-1, 0, "Right", 180, false),
            (-1, -1, "DiagDownRight", 180, false),
            (0, 1, "Up", 180, false),
            (0, 0, "Up", 180, true),
        };
        foreach (var step in steps)
        {
            Input.SetAxisRaw("Horizontal", step.x);
            Input.SetAxisRaw("Vertical", step.y);
            // The first frame also wakes and starts AnimationScript before its update reads the
            // axes.
            Engine.Frame(0.02f);
            Assert.Equal((step.state, step.facing, step.idle), (animator.state, player.transform.rotation.eulerAngles.y, animator.GetBool("Idle")));
        }
    }

    [Fact]
    public void PlayerVelocityIsTheAxesTimesSpeed()
    {
        var player = new GameObject("Player");
        var body = player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerController>().speed = 3;
        Input.SetAxisRaw("Horizontal", -1);
        Input.SetAxisRaw("Vertical", 1);
        Engine.Frame(0.02f);
        // Speed 3 and axes (-1, 1) give (-3, 3, 0): each axis is multiplied by speed with no
        // normalising, so the diagonal is about 4.24 long rather than 3.
        Assert.Equal(new Vector3(-3, 3, 0), body.velocity);
    }

    [Fact]
    public void EachItemClearsItsAreaShiftsTheGradingAndRevealsTheNext()
    {
        var player = new GameObject("Player");
        var memory = player.AddComponent<Memory>();
        var efectous = player.AddComponent<Efectous>();
        var gradings = Enumerable.Range(0, 6).Select(_ => new ColorGradingModel()).ToArray();
        efectous.camEffect = new PostProcessingProfile();
        (efectous.color1, efectous.color2, efectous.color3, efectous.color4, efectous.color5, efectous.color6) = (gradings[0], gradings[1], gradings[2], gradings[3], gradings[4], gradings[5]);
        // Two items per pool, so Single checks that only one of each pool is revealed.
        var pools = Enumerable.Range(1, 5).Select(n => Enumerable.Range(0, 2).Select(_ => new GameObject("Item") { tag = "Item " + n }).ToArray()).ToArray();
        foreach (var item in pools.SelectMany(pool => pool))
            item.SetActive(false);
        (memory.mochilas, memory.auriculares, memory.ukeleles, memory.vinilos, memory.yo) = (pools[0], pools[1], pools[2], pools[3], pools[4]);
        var icons = Enumerable.Range(0, 5).Select(_ => new GameObject("Icon").AddComponent<Image>()).ToArray();
        (memory.Bag, memory.Headphones, memory.Ukelele, memory.LongPlay, memory.Me) = (icons[0], icons[1], icons[2], icons[3], icons[4]);
        memory.Frases = new GameObject("Frases").AddComponent<Text>();
        for (int n = 1; n <= 5; n++)
            new GameObject("Wall") { tag = "Nivel " + n };
        // One wall per area, so this starts at 5 and drops by one with each pick.
        int WallsLeft() => Enumerable.Range(1, 5).Sum(n => GameObject.FindGameObjectsWithTag("Nivel " + n).Length);

        // The first frame must select color1, reveal one Item 1 and write the opening phrase.
        Engine.Frame(0.02f);
        Assert.Same(gradings[0], efectous.camEffect.colorGrading);
        Assert.Single(GameObject.FindGameObjectsWithTag("Item 1"));
        Assert.StartsWith("Cuando te encuentras", memory.Frases.text);

        // A collider from no pool gets destroyed, but the phrase, walls, next pool and grading
        // stay as they were.
        var stray = new GameObject("Stray");
        var opening = memory.Frases.text;
        player.SendMessage("OnTriggerEnter", stray.AddComponent<Collider>());
        Assert.False(stray);
        Assert.Equal((opening, 5, 0), (memory.Frases.text, WallsLeft(), GameObject.FindGameObjectsWithTag("Item 2").Length));
        Assert.Same(gradings[0], efectous.camEffect.colorGrading);

        // Picking item n clears area n, selects gradings[n] (color n+1), reveals one item of pool
        // n + 1 except after the fifth pick, makes icon n - 1 opaque and changes the phrase.
        for (int n = 1; n <= 5; n++)
        {
            var phrase = memory.Frases.text;
            var picked = GameObject.FindGameObjectsWithTag("Item " + n).Single();
            player.SendMessage("OnTriggerEnter", picked.AddComponent<Collider>());
            Assert.False(picked);
            Assert.Empty(GameObject.FindGameObjectsWithTag("Nivel " + n));
            Assert.Equal(5 - n, WallsLeft());
            Assert.Same(gradings[n], efectous.camEffect.colorGrading);
            Assert.Equal(n < 5 ? 1 : 0, GameObject.FindGameObjectsWithTag("Item " + (n + 1)).Length);
            Assert.Equal(1, icons[n - 1].color.a);
            Assert.NotEqual(phrase, memory.Frases.text);
        }
    }

    [Fact]
    public void GradingOutsideOneToSixFallsBackToTheFirst()
    {
        var efectous = new GameObject("Camera").AddComponent<Efectous>();
        efectous.camEffect = new PostProcessingProfile();
        efectous.color1 = new ColorGradingModel();
        efectous.color6 = new ColorGradingModel();
        efectous.ActivarColor(6);
        // Seven is out of range, so the grading returns to color1 rather than keeping the color6
        // set just before.
        efectous.ActivarColor(7);
        Assert.Same(efectous.color1, efectous.camEffect.colorGrading);
    }

    [Fact]
    public void MusicStartsOnTheBaseTrackAndFadesLayersOverFrames()
    {
        var music = new GameObject("Music").AddComponent<MusicManager>();
        var tracks = Enumerable.Range(0, 6).Select(_ => music.gameObject.AddComponent<AudioSource>()).ToArray();
        (music.original, music.mochila, music.auriculares, music.ukeleles, music.vinilos, music.yo) = (tracks[0], tracks[1], tracks[2], tracks[3], tracks[4], tracks[5]);
        Engine.Frame(0.1f);
        Assert.Equal(new float[] { 1, 0, 0, 0, 0, 0 }, tracks.Select(track => track.volume));

        music.fadeInYo();
        music.fadeOutOriginal();
        // One 0.1 s frame moves both volumes only partway; ten more frames (1 s) bring yo to
        // exactly 1 and original to exactly 0.
        Engine.Frame(0.1f);
        Assert.InRange(music.yo.volume, 0.1f, 0.9f);
        Assert.InRange(music.original.volume, 0.1f, 0.9f);
        for (int i = 0; i < 10; i++)
            Engine.Frame(0.1f);
        Assert.Equal((1f, 0f), (music.yo.volume, music.original.volume));
    }

    [Fact]
    public void DeathTimerDestroysItsObjectLeavingTheParticleWhereItWas()
    {
        var particle = new GameObject("Particle") { tag = "Particle" };
        var burst = new GameObject("Burst");
        burst.transform.position = new Vector3(2, 3, 0);
        var timer = burst.AddComponent<DeathTimer>();
        timer.timer = 1;
        timer.particle = particle;
        var bare = new GameObject("Bare");
        bare.AddComponent<DeathTimer>().timer = 1;

        // After 0.6 s both objects are alive; after 1.2 s, past the 1 s timer, both are gone,
        // including bare, which has no particle. Only burst leaves one new Particle-tagged copy at
        // its own position.
        Engine.Frame(0.6f);
        Assert.True(burst && bare);
        Engine.Frame(0.6f);
        Assert.False(burst || bare);
        var copy = GameObject.FindGameObjectsWithTag("Particle").Except(new[] { particle }).Single();
        Assert.Equal(new Vector3(2, 3, 0), copy.transform.position);
    }
}
