/*
 * Drives the example's scenes through Scenes.Command, as a player at standard input would, and
 * checks the resulting texts, HUD values and target angles. Each test begins with Engine.Play,
 * which clears the shared world; the static constructor has already registered the scenes once.
 * The helpers look objects up by name in Engine.Objects, so a name from a closed scene gives null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using Xunit;

// The stand-in's world is shared, so the tests run one at a time, each from an empty world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameTests()
    {
        Scenes.Register();
    }

    static GameObject Find(string name)
    {
        return Engine.Objects.Find(g => g.name == name);
    }

    static string Text(string name)
    {
        // Throws NullReferenceException when no object has that name.
        return Find(name).GetComponent<TextMeshProUGUI>().text;
    }

    static string[] Hud()
    {
        return new[] { Text("Score"), Text("HiScore"), Text("Lives") };
    }

    static void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Scenes.Command(command);
        }
    }

    [Fact]
    public void BootOpensTitleKeepingGameDataOrQuitsWithoutIt()
    {
        Engine.Play("Boot");
        Run("wait 0.1");
        // Five frames on, AutoStart is gone, GameData has survived the switch to Title, and the
        // button shows its plain label.
        Assert.Equal("GameData  Play=Play", Scenes.Show());

        Engine.Scenes["NoData"] = () => new GameObject("AutoStart").AddComponent<AutoStart>();
        Engine.Play("NoData");
        Run("wait 0.1");
        Assert.True(Find("AutoStart").GetComponent<AutoStart>().MissingGameData);
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void PlayButtonHoversAndOpensTheGame()
    {
        Engine.Play("Title");
        Run("enter Play");
        Assert.Equal("> Play <", Text("Play"));
        Run("exit Play");
        Assert.Equal("Play", Text("Play"));
        Run("click Play");
        Assert.Null(Find("Play"));
        Assert.NotNull(Find("Targets"));
    }

    [Fact]
    public void HudShowsScoreSessionBestAndLives()
    {
        Engine.Play("Boot");
        Run("wait 0.1", "click Play", "press S", "press S", "press L");
        // Two S presses and one L are expected to give score 2, best 2 and lives 4; a fresh Game
        // then shows score 0 and lives 5 while the best stays 2.
        Assert.Equal(new[] { "2", "2", "4" }, Hud());
        Run("click Back", "click Play", "wait 0.1");
        Assert.Equal(new[] { "0", "2", "5" }, Hud());
        Run("press S");
        Assert.Equal(new[] { "1", "2", "5" }, Hud());

        Engine.Play("Game");
        Run("press S");
        Assert.Equal("1", Text("Score"));
        // Without Boot there is no GameData, and the best-score text is expected to stay null.
        Assert.Null(Text("HiScore"));
    }

    [Fact]
    public async Task TargetsRiseOneAtATimeAndDropWhenHit()
    {
        Engine.Play("Game");
        Run("wait 0.02");
        var loop = Find("Targets").GetComponent<TargetMechanicsLoop>();
        // SingleOrDefault throws if two targets are raised at once, so every call also asserts
        // that at most one is raised.
        GameObject Raised() => loop.Targets.SingleOrDefault(t => t.transform.eulerAngles.x == 0f);
        var first = Raised();
        // After 0.02 + 2.9 s the first target is expected to be still raised; 0.2 s more and
        // another has risen.
        Run("wait 2.9");
        Assert.Same(first, Raised());
        Run("wait 0.2");
        Assert.NotSame(first, Raised());

        var hit = Raised();
        Run("click " + hit.name);
        Assert.Null(Raised());
        Assert.Equal(3f - 0.1f, loop.TimerDelayAtStart);
        Assert.NotNull(Find("Hit"));
        Run("wait 2.1");
        Assert.Null(Find("Hit"));

        loop.TimerDelayAtStart = loop.MinimumDelay;
        GameObject last = hit, shown = null;
        // 500 frames are 10 s at the minimum delay; each target that rises after a gap must differ
        // from the one before it.
        for (int frame = 0; frame < 500; frame++)
        {
            Run("wait 0.02");
            var raised = Raised();
            if (raised != null && shown == null)
            {
                Assert.NotSame(last, raised);
                last = raised;
            }
            shown = raised;
        }
        while (Raised() == null)
        {
            Run("wait 0.02");
        }
        Run("click " + Raised().name);
        Assert.Equal(loop.MinimumDelay, loop.TimerDelayAtStart);

        // A single target rises again, and the second cycle does not freeze the game
        Engine.Play("Game");
        loop = Find("Targets").GetComponent<TargetMechanicsLoop>();
        loop.Targets = new[] { loop.Targets[0] };
        // Runs on another thread with a 5 s limit, so a frozen loop fails with a TimeoutException
        // instead of hanging the run.
        await Task.Run(() => Run("wait 3.1")).WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Same(loop.Targets[0], Raised());
    }
}
