// Stand-in for the Unity engine's UI components: only the members the scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
        public Image image { get; } = new Image();
    }
}
