using UnityEngine;

public class MouseSelect : MonoBehaviour
{

    Camera main_camera;


    // Start is called before the first frame update
    void Start()
    {
        main_camera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {

        // Zero-length ray acts as a point test at the cursor's world position.
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y), Vector2.zero);

        if (hit.collider != null)
        {
            Debug.Log(hit.collider.gameObject.name);
        }
    }
}
