/*
 * Lets the player pick an intersection by clicking it and steer it through the shared
 * ControlPanel. A click points the panel at this intersection's ChangeItemDirection, enables only
 * the buttons for open sides and sets a default heading; the panel's buttons then change that
 * heading. Trigger entries only print where the entering object lies relative to this
 * intersection.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectIntersections : MonoBehaviour
{
    /// <summary>
    /// Open sides of the intersection; they map to panel buttons 0 to 3 in this declared order.
    /// </summary>
    public bool left, down, right, up;
    public ChangeItemDirection direction_controller;
    public ControlPanel control_panel;

    // Start is called before the first frame update
    void Start()
    {
        // Every panel button starts disabled, so none works before an intersection is clicked.
        DeactivateButtons();
        // Replaces any inspector value with the child's ChangeItemDirection, so a child must carry
        // one.
        direction_controller = GetComponentInChildren<ChangeItemDirection>();
    }

    /// <summary>
    /// Unity only calls this when the object has a collider under the mouse.
    /// </summary>
    private void OnMouseDown()
    {
        // Done first so the panel's buttons act on this intersection rather than on the one
        // clicked before.
        control_panel.Intersection = direction_controller;
        // A side flagged false disables its button; an open side enables its button and becomes the
        // current heading, so the last open side checked (order left, down, right, up) wins.
        if (!left)
        {
            control_panel.buttons[0].interactable = false;
        }
        else
        {
            control_panel.buttons[0].interactable = true;
            direction_controller.Direction = Vector3.left;
        }
        if (!down)
        {
            control_panel.buttons[1].interactable = false;
        }
        else
        {
            control_panel.buttons[1].interactable = true;
            direction_controller.Direction = Vector3.down;
        }
        if (!right)
        {
            control_panel.buttons[2].interactable = false;
        }
        else
        {
            control_panel.buttons[2].interactable = true;
            direction_controller.Direction = Vector3.right;
        }
        if (!up)
        {
            control_panel.buttons[3].interactable = false;
        }
        else
        {
            control_panel.buttons[3].interactable = true;
            direction_controller.Direction = Vector3.up;
        }
    }


    private void DeactivateButtons()
    {
        for (int i = 0; i < control_panel.buttons.Count; i++)
        {
            control_panel.buttons[i].interactable = false;
        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
       
        // Equal x or y positions print nothing for that axis, since neither branch matches.
        if ((collision.transform.position.x > this.transform.position.x))
        {
            print("The object is to the right");
        }
        else if ((collision.transform.position.x < this.transform.position.x))
        {
            print("The object is to the left");
        }
        if((collision.transform.position.y > this.transform.position.y))
        {
            print("The object is above.");
        }
        else if ((collision.transform.position.y < this.transform.position.y))
        {
            print("The object is below.");
        }
    }
}
