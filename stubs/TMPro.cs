// A plain stand-in for the TextMesh Pro text that the scripts in src/ call, not the engine's package.
namespace TMPro;

public class TextMeshProUGUI : UnityEngine.Behaviour
{
    public string text;
}
