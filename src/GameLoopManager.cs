/*
 * Tracks lives and delivered walkers for a level and shows the end screen. Death_Pipe lowers
 * lives_count and GoalPipe raises current_count; Update checks both every frame and reveals the
 * lose or win text, the backdrop and the matching button, whose handlers reload this scene or load
 * next_scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameLoopManager : MonoBehaviour
{
    public int lives_count;
    public int goal_count;
    public int current_count;


    public TextMeshProUGUI endgame_Text;
    public Image background;
    public GameObject Restart_button;
    public GameObject next_round_button;
    private string current_scene;
    public string next_scene;

    // Start is called before the first frame update
    void Start()
    {
        endgame_Text.enabled = false;
        background.enabled = false;
        Restart_button.SetActive(false);
        next_round_button.SetActive(false);
        // Captured once at start so Restart_level reloads the scene that was active when the level
        // began.
        current_scene = SceneManager.GetActiveScene().name;
    }

    public void Restart_level()
    {
        SceneManager.LoadScene(current_scene);
    }
    public void next_level()
    {
        SceneManager.LoadScene(next_scene);
    }
       

    // Update is called once per frame
    void Update()
    {
        if (lives_count <= 0)
        {
            endgame_Text.text = "You Lose";
            endgame_Text.enabled = true;
            background.enabled = true;
            Restart_button.SetActive(true);
        }
        // When goal_count and current_count are both 0, this holds on the first frame and the win
        // screen shows at once.
        if (current_count >= goal_count)
        {
            endgame_Text.text = "You Win";
            endgame_Text.enabled = true;
            background.enabled = true;
            next_round_button.SetActive(true);
        }
    }
}
