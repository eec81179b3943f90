/*
 * Moves a walker one unit of direction per step, each step a coroutine interpolating over
 * time_to_move seconds. Update starts a step whenever none runs; ChangeItemDirection sets
 * direction_changed to cut a step short, and the next step starts from where the walker stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WalkerBehaivior : MonoBehaviour
{
    public float time_to_move = 0.2f;
    bool is_moving;
    public bool direction_changed;
    public Vector3 position_origin;
    public Vector3 position_target;
    public Vector3 direction;


    // Update is called once per frame
    void Update()
    {
        if(is_moving == false)
        {
            StartCoroutine(MoveObject(direction));
        }
        
    }


    private IEnumerator MoveObject(Vector3 direction)
    {
        is_moving = true;

        float elapsed_time = 0;
        position_origin = this.transform.position;

        position_target = position_origin + direction;

        while (elapsed_time < time_to_move && direction_changed == false)
        {
            // At 0.1 s into a 0.2 s step the walker sits halfway between origin and target.
            this.transform.position = Vector3.Lerp(position_origin, position_target, (elapsed_time / time_to_move));
            elapsed_time = elapsed_time + Time.deltaTime;
           
            yield return null;
        }
        // Only a finished step snaps to its target; an interrupted one keeps its partial position.
        if (direction_changed == false)
        {
            this.transform.position = position_target;
        }

        is_moving = false;
        // Cleared so the next step runs in full with the new direction.
        direction_changed = false;
        
    }
}
