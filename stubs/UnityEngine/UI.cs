// Stand-in for the Unity engine's UI: a Text holds its string; nothing is drawn.
namespace UnityEngine.UI;

public class Text : Component
{
	public string text;
}
