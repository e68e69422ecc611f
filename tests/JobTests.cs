/*
 * Runs the example host's entry point with scripted input lines and checks the engine state it
 * leaves: loaded scene, menu scale, quit flag, open panels, timer text, dealt cards and the
 * surviving music object. Some tests drive extra frames through Time.Frame after the input ends.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one class, so the tests run one at a time.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so this clears the static state each test would
    /// otherwise inherit; a leftover hasQuit would stop the input loop at once.
    /// </summary>
    public JobTests()
    {
        GameObject.scene.Clear();
        BGMusic.instance = null;
        Application.hasQuit = false;
    }

    static void Run(params string[] lines)
    {
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        // The entry point is found through the assembly holding BGMusic and gets an empty argument
        // array.
        typeof(BGMusic).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
    }

    static GameObject[] Named(string name) => GameObject.scene.Where(obj => obj.name == name).ToArray();

    [Fact]
    public void MenuPlaysScalesAndExits()
    {
        Run("MainMenu play Level1", "MainMenu scale 2", "MainMenu exit");
        Assert.Equal("Level1", SceneManager.loadedScene);
        Assert.Equal(new Vector2(0.5f, 2), Named("Menu")[0].transform.localScale);
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void LoadingGoesBackToTheMainMenu()
    {
        Run("MainMenu play Level1", "loading load");
        Assert.Equal("MainMenu", SceneManager.loadedScene);
    }

    [Theory]
    [InlineData("LevelMudah", 3, 9)]
    [InlineData("LevelSedang", 11, 14)]
    [InlineData("LevelSusah", 16, 19)]
    public void RandomLevelLoadsALevelOfItsDifficulty(string handler, int first, int last)
    {
        // Levels load by build index, whose text the stub keeps as the scene name; fifty runs
        // sample the random pick.
        for (int i = 0; i < 50; i++)
        {
            Run("RandomLevel " + handler);
            Assert.InRange(int.Parse(SceneManager.loadedScene), first, last);
        }
    }

    [Theory]
    [InlineData("Mudah", "caramainMudah")]
    [InlineData("Sedang", "caramainsedang")]
    [InlineData("Susah", "caramainsusah")]
    public void HowToPlayPanelOpensOnlyAfterItsClipEnds(string button, string opener)
    {
        // Layout gives each clip 1.5 s; "wait 1.4" runs 14 frames of 0.1 s, short of that, and the
        // 0.2 s frame below passes it.
        Run("CaraBermain " + button, "CaraBermain " + opener, "wait 1.4");
        Predicate<GameObject> shown = obj => obj.name.StartsWith("Cara") && obj.activeSelf;
        Assert.DoesNotContain(GameObject.scene, shown);
        Time.Frame(0.2f);
        Assert.Equal("Cara" + button, GameObject.scene.FindAll(shown).Single().name);
    }

    [Fact]
    public void TimerCountsDownOpensGameOverOnceAndStops()
    {
        Run();
        var timer = Timer.instance;
        // Four frames of 0.75 s are 3 s; the 76 below bring the total to 80 frames, or 60 s.
        for (int i = 0; i < 4; i++) Time.Frame(0.75f);
        Assert.Equal("00:57", timer.timerText.text);
        for (int i = 0; i < 76; i++) Time.Frame(0.75f);
        Assert.True(timer.GameOverPanel.activeSelf);
        // Hiding the panel and running one more frame checks that it is not shown again.
        timer.GameOverPanel.SetActive(false);
        Time.Frame(1);
        Assert.False(timer.GameOverPanel.activeSelf);
        Assert.Equal("00:00", timer.timerText.text);
    }

    [Fact]
    public void BoardsDealTheirCardsUnderTheCardField()
    {
        Run();
        var cards = Named("CardField").Select(field => field.transform.children.Select(card => card.gameObject.name));
        Assert.Equal(new[] { 12, 16 }.Select(count => Enumerable.Range(0, count).Select(i => "" + i)), cards);
    }

    [Fact]
    public void MusicSurvivesSceneLoadsAndItsDuplicateIsDestroyed()
    {
        // The second Run reloads MainMenu, and only kept objects survive it; the new layout adds
        // another Music object, so equality means there is one Music, the same one.
        Run();
        var music = Named("Music");
        Run("MainMenu play Level1");
        Assert.Equal(music, Named("Music"));
    }
}
