// Stand-in for Unity's UI and event system and for TextMesh Pro (not the real packages): the
// components that src/ reads and writes, holding their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class Button : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
    public class PointerEventData { }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }
}

namespace UnityEngine.Events
{
    // Nothing in src/ calls into this namespace; InteractEvent.cs only imports it.
    public class UnityEvent { }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_Text : MonoBehaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }
}
