// Stand-in of UnityEngine.UI: the text and image components' data, no drawing.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}
