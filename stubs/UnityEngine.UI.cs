// A plain stand-in for the Unity engine's UI API that the scripts in src/ call, not the engine.
namespace UnityEngine.UI;

public class Button : Behaviour
{
    public bool interactable = true;
    public System.Action onClick;

    // A press runs the click action only on an active object's interactable button.
    public void Press()
    {
        if (gameObject.activeSelf && interactable)
        {
            onClick();
        }
    }
}

public class Image : Behaviour
{
}
