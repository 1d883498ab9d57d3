// Stand-in for Unity's UI module, namespace UnityEngine.UI: labels, buttons and images keep the
// values the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;

		/// <summary>The button's own Image.</summary>
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Image : Component
	{
		public float fillAmount = 1f;
		public Sprite overrideSprite;
	}
}
