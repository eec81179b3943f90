using UnityEngine;

public class GoalPipe : MonoBehaviour
{

    public GameLoopManager game_manager;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Contains("Player"))
        {
            // The goal count rises once per walker because the walker is destroyed right after.
            game_manager.current_count += 1;
            Destroy(collision.gameObject);
            
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
