// A plain stand-in for the Unity engine, not the engine: the few UI and event types the scripts name.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        private string value = "";

        public string text
        {
            get { return value; }
            set { this.value = value ?? ""; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable { }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    // Only so that the namespace exists.
    internal static class SceneNamespaceMarker { }
}
