/*
 * Tests of the menu and end-scene scripts: scene loads from the door, Play and LevelManager, Quit
 * and the link recording their requests in Application, hover feedback, and the two video scripts
 * timed over frames.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class MenuTests : SceneTest
{
    static string ActiveScene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void DoorAndPlayButtonsLoadTheirScenes()
    {
        var door = new GameObject("Door");
        door.AddComponent<Final>();
        // Final is given a fresh Player's collider and must still make End active.
        door.SendMessage("OnTriggerEnter", new GameObject("Player").AddComponent<Collider>());
        Assert.Equal("End", ActiveScene());

        var play = new GameObject("Play");
        play.AddComponent<PlayButton>();
        play.SendMessage("OnMouseDown");
        Assert.Equal("Nivel1", ActiveScene());

        var levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
        levelManager.loadName = "MainMenu";
        // Loading MainMenu, not Nivel1, shows that startGame uses loadName rather than a fixed
        // name.
        levelManager.startGame();
        Assert.Equal("MainMenu", ActiveScene());
    }

    [Fact]
    public void QuitAndLinkAskTheApplication()
    {
        var quitButton = new GameObject("Quit");
        quitButton.AddComponent<Quit>();
        quitButton.SendMessage("OnMouseDown");
        Assert.True(Application.quitRequested);

        var link = new GameObject("Link");
        link.AddComponent<ggjURL>();
        link.SendMessage("OnMouseEnter");
        Assert.Equal(new Vector3(0.8f, 0.8f, 0), link.transform.localScale);
        link.SendMessage("OnMouseExit");
        // The scale starts at 1 and exit sets 0.7, so exit sets a fixed size rather than undoing
        // the hover.
        Assert.Equal(new Vector3(0.7f, 0.7f, 0), link.transform.localScale);
        link.SendMessage("OnMouseDown");
        Assert.Equal("https://globalgamejam.org/", Application.openedURL);
    }

    [Fact]
    public void HoverSwapsTheCloudAndTheTextColour()
    {
        var cloud = new GameObject("Cloud");
        var renderer = cloud.AddComponent<SpriteRenderer>();
        var buttons = cloud.AddComponent<MainMenuButtons>();
        buttons.NormalCloud = new Sprite();
        buttons.SaturatedCloud = new Sprite();
        var language = new GameObject("Language");
        var text = language.AddComponent<Text>();
        language.AddComponent<LanguageSelectorButton>();
        Engine.Frame(0.02f);
        Assert.Same(buttons.NormalCloud, renderer.sprite);

        cloud.SendMessage("OnMouseEnter");
        language.SendMessage("OnMouseEnter");
        Assert.Same(buttons.SaturatedCloud, renderer.sprite);
        Assert.Equal(new Color(0.9f, 0.9f, 0.38f, 1), text.color);

        cloud.SendMessage("OnMouseExit");
        language.SendMessage("OnMouseExit");
        Assert.Same(buttons.NormalCloud, renderer.sprite);
        // Each component is clamped before comparing, as the renderer clamps colours, so any value
        // of 1 or more counts as white.
        Assert.Equal(new float[] { 1, 1, 1, 1 }, new[] { text.color.r, text.color.g, text.color.b, text.color.a }.Select(c => Math.Clamp(c, 0, 1)));
    }

    [Fact]
    public void IntroPlaysOnAwakeAndClosesOnceItsClipHasRun()
    {
        var intro = new GameObject("Intro");
        var player = intro.AddComponent<VideoPlayer>();
        // With playOnAwake off, the player is still expected to play after the first frame, so
        // VideoPlayerCloser must start it. Its time reads 0.4, 0.8 and then 1.2, when it stops,
        // and the fourth frame finds it disabled.
        player.playOnAwake = false;
        player.clip = new VideoClip { length = 1 };
        intro.AddComponent<VideoPlayerCloser>();
        Engine.Frame(0.4f);
        Assert.True(player.isPlaying && player.enabled);
        for (int i = 0; i < 3; i++)
            Engine.Frame(0.4f);
        Assert.False(player.enabled);
    }

    [Fact]
    public void EndVideoReturnsToTheMenuOnceItStops()
    {
        // End is made active first so that the change back to MainMenu shows. The player stops on
        // the second frame (1.2 ≥ 1), and the scene changes on the third.
        SceneManager.LoadScene("End");
        var end = new GameObject("End video");
        var player = end.AddComponent<VideoPlayer>();
        player.clip = new VideoClip { length = 1 };
        end.AddComponent<quit>().vid = player;
        Engine.Frame(0.6f);
        Engine.Frame(0.6f);
        Assert.Equal("End", ActiveScene());
        Engine.Frame(0.6f);
        Assert.Equal("MainMenu", ActiveScene());
    }
}
