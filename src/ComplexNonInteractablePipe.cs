using UnityEngine;

/// <summary>
/// Holds per-side flags for a pipe the player cannot change; the trigger is fetched but never acted
/// on.
/// </summary>
public class ComplexNonInteractablePipe : MonoBehaviour
{

    Collider2D trigger;
    public bool[] directions;


    // Start is called before the first frame update
    void Start()
    {
        trigger = GetComponent<Collider2D>();
        
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
