/*
 * Drives the game end to end through its own text commands. Each test gets a fresh class instance
 * whose constructor captures console output, calls Program.AddLevels and loads Level1; Play then
 * feeds commands to Program.Command one at a time. Assertions read scene state from the static
 * Engine and SceneManager, finding the single instance of a script type, active or not, and
 * comparing object positions as x-y pairs. The object list, the active scene and the console
 * writer are process-wide, so tests run one at a time, and each test starts clean only because
 * LoadScene clears the engine first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the start's own level and plays it through the start's commands, as a player does.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Debug.Log and print write through Console, so this captures every logged line for the
        // log assertions; xUnit builds a new instance per test, so each test reads only its own
        // text.
        Console.SetOut(output);
        Program.AddLevels();
        SceneManager.LoadScene("Level1");
    }

    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>
    /// Single throws on zero or several matches, so this also asserts the scene holds exactly one
    /// T; passing true counts deactivated objects such as a dead walker.
    /// </summary>
    static T One<T>() => Object.FindObjectsOfType<T>(true).Single();

    /// <summary>
    /// Positions are compared with exact float equality, e.g. (1f, 0f) after the walker's first
    /// whole step.
    /// </summary>
    static (float, float) At(Component component) => (component.transform.position.x, component.transform.position.y);

    [Fact]
    public void WalkerLeavesTheSpawnerAndStepsOneWholeCell()
    {
        // The first frame also runs MapArray over a tilemap with empty cells.
        Play("run 1");
        WalkerBehaivior walker = One<WalkerBehaivior>();
        Assert.Equal((0f, 0f), At(walker));
        Assert.Equal(Vector3.right, walker.direction);
        Play("run 12");
        Assert.Equal((1f, 0f), At(walker));
    }

    [Fact]
    public void ClickingTheJunctionHandsItToTheControlPanel()
    {
        Play("run 1", "press Left");
        ControlPanel panel = One<ControlPanel>();
        Assert.Null(panel.Intersection);
        Play("click 3 0");
        Assert.Same(One<ChangeItemDirection>(), panel.Intersection);
        Assert.Equal(new[] { false, false, true, true }, panel.buttons.Select(b => b.interactable));
        Assert.Equal(Vector3.up, panel.Intersection.Direction);
    }

    [Fact]
    public void SteeredWalkerTurnsOnTheJunctionAndScores()
    {
        Play("run 5", "click 3 0", "press Up");
        WalkerBehaivior walker = One<WalkerBehaivior>();
        // The loop ends after 120 frames or as soon as the walker is deactivated or removed from
        // Engine.objects; every frame it must sit on row y 0 or column x 3.
        for (int frame = 0; frame < 120 && walker.gameObject.activeSelf && Engine.objects.Contains(walker.gameObject); frame++)
        {
            Engine.Frame();
            Assert.True(At(walker).Item2 == 0 || At(walker).Item1 == 3, $"off the pipe at {At(walker)}");
        }
        Play("run 1");
        GameLoopManager game = One<GameLoopManager>();
        Assert.Equal(1, game.current_count);
        Assert.Empty(Object.FindObjectsOfType<WalkerBehaivior>(true));
        Assert.Equal("You Win", game.endgame_Text.text);
        Assert.True(game.next_round_button.activeSelf);
        Assert.False(game.Restart_button.activeSelf);

        Play("press Next", "run 1");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Assert.Equal(2, Object.FindObjectsOfType<WalkerBehaivior>().Length);
    }

    [Fact]
    public void UnsteeredWalkerDiesAndRestartRebuildsTheLevel()
    {
        Play("run 120");
        GameLoopManager game = One<GameLoopManager>();
        Assert.Equal(0, game.lives_count);
        Assert.False(One<WalkerBehaivior>().gameObject.activeSelf);
        Assert.Equal("You Lose", game.endgame_Text.text);
        Assert.True(game.Restart_button.activeSelf);
        Assert.False(game.next_round_button.activeSelf);

        Play("press Restart", "run 1");
        game = One<GameLoopManager>();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, game.lives_count);
        Assert.False(game.endgame_Text.enabled);
        Assert.Single(Object.FindObjectsOfType<WalkerBehaivior>(true));
    }

    [Fact]
    public void LivesAndGoalReachedTogetherShowTheWin()
    {
        Play("run 1");
        GameLoopManager game = One<GameLoopManager>();
        // Forcing the lose and win conditions together checks that the win text shows and both
        // buttons become active.
        game.lives_count = 0;
        game.current_count = game.goal_count;
        Play("run 1");
        Assert.Equal("You Win", game.endgame_Text.text);
        Assert.True(game.Restart_button.activeSelf && game.next_round_button.activeSelf);
    }

    [Fact]
    public void ScriptsLogTheObjectAndCellUnderTheMouseAndTheSideOfEntry()
    {
        Play("run 20", "click 3 0", "run 1");
        Assert.Contains("Junction", output.ToString());
        Assert.Contains("Grid (3, 0, 0)", output.ToString());

        // Emptying the writer's buffer leaves only what the next commands log.
        output.GetStringBuilder().Clear();
        Play("click 1 3", "run 1");
        // Lines starting with "Level1" are dropped; exactly one line must remain, its cell text
        // formatted by Vector3Int.ToString as "(1, 3, 0)".
        Assert.Equal(new[] { "Grid (1, 3, 0)" }, output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => !l.StartsWith("Level1")));

        Play("run 20");
        Assert.Contains("The object is to the left", output.ToString());
    }
}
