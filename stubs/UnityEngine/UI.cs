// Stand-in for Unity's uGUI (UnityEngine.UI Text, Image, InputField, RectTransform) and EventSystems: components that
// hold their values; the host selects an input field by sending OnSelect/OnDeselect as the event system would (a press
// elsewhere deselects it with a PointerEventData whose raycast names the object pressed).
namespace UnityEngine {
	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
	}
	public class Text : Graphic {
		public string text = "";
	}
	public class Image : Graphic {
		public Sprite overrideSprite;
	}
	public class InputField : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	public class BaseEventData { }
	public struct RaycastResult { public GameObject gameObject; }
	public class PointerEventData : BaseEventData { public RaycastResult pointerCurrentRaycast; }
	public interface IEventSystemHandler { }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect (BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect (BaseEventData eventData); }
}
