// Stand-in for the engine's UI, event system and text packages: components that hold what a script
// sets on them, and the pointer handler interfaces. Nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerEnterHandler : IEventSystemHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler : IEventSystemHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}

namespace TMPro
{
	public class TMP_Text : Behaviour
	{
		public string text = "";

		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}
}
