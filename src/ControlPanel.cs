/*
 * Lets the player set the heading of whichever intersection was last clicked; each button method
 * overwrites that intersection's Direction, which it then gives to walkers entering its trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControlPanel : MonoBehaviour
{
    Vector3 direction;
    public List<Button> buttons = new List<Button>();
    /// <summary>
    /// SelectIntersections assigns this on click, so it stays null until some intersection is
    /// clicked.
    /// </summary>
    public ChangeItemDirection Intersection;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Left()
    {
        Intersection.Direction = Vector3.left;
    }
    public void Down()
    {
        Intersection.Direction = Vector3.down;
    }
    public void Right()
    {
        Intersection.Direction = Vector3.right;
    }
    public void Up()
    {
        Intersection.Direction = Vector3.up;
    }
   
}
