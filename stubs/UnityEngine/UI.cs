// A plain stand-in for the Unity engine: the UI label that the HUD writes.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
