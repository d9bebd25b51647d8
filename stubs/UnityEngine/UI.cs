// Stand-in for the Unity engine's UI: the values of an Image and a Text, drawn by nothing.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Component
	{
		public string text = "";
	}
}
