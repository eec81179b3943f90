using UnityEngine;

public class ChangeItemDirection : MonoBehaviour
{
    public Vector3 Direction;
    // Start is called before the first frame update
    void Start()
    {

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag.Contains("Player"))
        {
            WalkerBehaivior target = collision.GetComponent<WalkerBehaivior>();
            // Sets the walker's new heading and restarts its step from where it stands, so it
            // turns exactly at this trigger.
            target.direction = this.Direction;
            target.position_origin = target.transform.position;
            target.position_target = target.position_origin + target.direction;
            // Makes the walker's running step coroutine stop without snapping to its old target.
            target.direction_changed = true;
        }
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
