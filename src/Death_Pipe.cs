using UnityEngine;

public class Death_Pipe : MonoBehaviour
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
            // Only decrements; GameLoopManager polls the count each frame to show the loss screen.
            game_manager.lives_count -= 1;
            // Walker is hidden rather than destroyed.
            collision.gameObject.SetActive(false);
        }
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
