// Stand-in for Unity's UI package (UnityEngine.UI): the widgets' state only, with Unity's clamps.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		float current;

		public float minValue = 0f;
		public float maxValue = 1f;
		public float value { get { return current; } set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		public Sprite sprite;
		public float fillAmount { get { return fill; } set { fill = value < 0f ? 0f : value > 1f ? 1f : value; } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
