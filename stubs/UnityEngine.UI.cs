// Stand-in for Unity's UI components (UnityEngine.UI): only the state the scripts set and read.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Image : Component
    {
        public float fillAmount { get; set; } = 1f;
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
    }

    public class Toggle : Component
    {
        public bool isOn { get; set; }
    }
}
