// The start: builds the levels in code, as a scene would, and passes the player's typed input to the
// engine stand-in in stubs/.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        // Builders must be registered before LoadScene, since LoadScene looks the name up in
        // SceneManager.builders and an unknown name throws.
        AddLevels();
        SceneManager.LoadScene("Level1");
        string line;
        // ReadLine returns null at the end of input, which ends the loop; each line runs on its
        // own, so a throwing command still lets later lines run.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception error)
            {
                // As the engine's console does, a script's error is shown and the game goes on.
                Console.WriteLine(error.GetType().Name + ": " + error.Message);
            }
        }
    }

    public static void AddLevels()
    {
        // Level1 has one life, needs one goal and spawns at x 0; Level2 has two lives, needs two
        // goals and spawns at x 0 and -2; each names the other as next, so finishing either loads
        // the other.
        SceneManager.builders["Level1"] = () => Build(1, 1, "Level2", 0);
        SceneManager.builders["Level2"] = () => Build(2, 2, "Level1", 0, -2);
    }

    // Runs one line of the player's input, then prints what the screen shows.
    public static void Command(string line)
    {
        // Empty entries are dropped, so extra spaces don't matter, and a blank line gives verb ""
        // and falls through to the usage line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        if (verb == "run" && words.Length == 2 && int.TryParse(words[1], out int frames))
        {
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
            }
        }
        else if (verb == "click" && words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
        {
            Engine.Click(x, y);
        }
        else if (verb == "press" && words.Length == 2 && Object.FindObjectsOfType<Button>(true).FirstOrDefault(b => b.gameObject.name == words[1]) is Button button)
        {
            button.Press();
        }
        else
        {
            Console.WriteLine("usage: run N | click X Y | press Left|Down|Right|Up|Restart|Next");
            // Unrecognised input skips the status line below.
            return;
        }

        // Takes the first GameLoopManager on an active object; with none the index throws, and
        // Main prints the error.
        TextMeshProUGUI end = Object.FindObjectsOfType<GameLoopManager>()[0].endgame_Text;
        // Each walker's x and y get at most two decimals: 3 prints as "3", 2.5 as "2.5".
        string walkers = string.Join(" ", Object.FindObjectsOfType<WalkerBehaivior>().Select(w => $"({w.transform.position.x:0.##}, {w.transform.position.y:0.##})"));
        string buttons = string.Join(" ", Object.FindObjectsOfType<Button>().Where(b => b.interactable).Select(b => b.gameObject.name));
        Console.WriteLine($"{SceneManager.GetActiveScene().name} | walkers: {walkers} | buttons: {buttons}" + (end.enabled ? " | " + end.text : ""));
    }

    // A level: spawners on the pipe along y = 0 heading right, a junction at (3, 0) whose up pipe
    // leads to the goal at (3, 2), and the death pipe at (5, 0).
    static void Build(int lives, int goals, string next, params int[] spawners)
    {
        // Built outside the scene, this prefab never updates or collides itself; spawners clone
        // it, and Instantiate keeps its Player tag and copies its components.
        GameObject walker = new GameObject("Walker", false) { tag = "Player" };
        walker.AddComponent<WalkerBehaivior>();
        walker.AddComponent<Collider2D>().size = new Vector2(0.1f, 0.1f);

        GameLoopManager game = Make<GameLoopManager>("GameLoopManager");
        game.lives_count = lives;
        game.goal_count = goals;
        game.next_scene = next;
        game.endgame_Text = Make<TextMeshProUGUI>("EndText");
        game.background = Make<Image>("Background");
        Button restart = Make<Button>("Restart");
        restart.onClick = game.Restart_level;
        game.Restart_button = restart.gameObject;
        Button next_round = Make<Button>("Next");
        next_round.onClick = game.next_level;
        game.next_round_button = next_round.gameObject;

        ControlPanel panel = Make<ControlPanel>("ControlPanel");
        foreach (Action steer in new Action[] { panel.Left, panel.Down, panel.Right, panel.Up })
        {
            // Each button is named after the panel method it calls, so "press Left" finds the
            // button wired to panel.Left.
            Button button = Make<Button>(steer.Method.Name);
            button.onClick = steer;
            panel.buttons.Add(button);
        }

        foreach (int x in spawners)
        {
            Walker_Spawner spawner = Make<Walker_Spawner>("Walker_Spawner", x, 0);
            spawner.spawn_direction = Vector3.right;
            spawner.walker = walker;
        }
        SelectIntersections junction = Make<SelectIntersections>("Junction", 3, 0, 1);
        junction.right = true;
        junction.up = true;
        junction.control_panel = panel;
        // Small enough beside the walker's collider that the two first overlap on the junction's centre.
        ChangeItemDirection turn = Make<ChangeItemDirection>("Turn", 3, 0, 0.05f);
        // Parenting puts Turn in the junction's tree, which GetComponentInChildren walks through
        // transform.parent.
        turn.transform.parent = junction.transform;
        turn.Direction = Vector3.right;
        Make<GoalPipe>("GoalPipe", 3, 2, 1).game_manager = game;
        Make<Death_Pipe>("Death_Pipe", 5, 0, 1).game_manager = game;
        Make<ComplexNonInteractablePipe>("ComplexNonInteractablePipe", 3, 1, 1);

        Grid grid = Make<Grid>("Grid");
        Tilemap map = grid.gameObject.AddComponent<Tilemap>();
        grid.gameObject.AddComponent<MapArray>();
        TileBase pipe = new TileBase { name = "pipe" };
        // Pipe runs from the leftmost spawner to x 5, so Level1 covers 0 to 5 and Level2 -2 to 5;
        // Min needs at least one spawner.
        for (int x = spawners.Min(); x <= 5; x++)
        {
            map.SetTile(new Vector3Int(x, 0, 0), pipe);
        }
        map.SetTile(new Vector3Int(3, 1, 0), pipe);
        map.SetTile(new Vector3Int(3, 2, 0), pipe);
        // The rock's cell lies inside the block already covered: for Level1 cellBounds spans x 0
        // to 5 and y 0 to 2, six by three.
        map.SetTile(new Vector3Int(5, 2, 0), new TileBase { name = "rock" });

        Camera camera = Make<Camera>("Main Camera");
        // ScreenToWorldPoint adds this position, so "click 3 2" reaches world (3, 2, -10), and hit
        // tests read only x and y, so the goal's collider holds that point.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.gameObject.AddComponent<MouseSelect>();
        camera.gameObject.AddComponent<GetGridCoordinate>().grid = grid;
    }

    // A new scene object at (x, y) with the component, and a square collider where a size is given.
    static T Make<T>(string name, float x = 0, float y = 0, float size = 0) where T : Component, new()
    {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        // At the default size of 0 no collider is added, so the object can't be clicked or overlap
        // anything.
        if (size > 0)
        {
            thing.AddComponent<Collider2D>().size = new Vector2(size, size);
        }
        return thing.AddComponent<T>();
    }
}
