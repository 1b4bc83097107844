// A stand-in for the Unity engine's UI text: there is no renderer, so the host prints it.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
