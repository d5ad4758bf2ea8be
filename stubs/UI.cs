// Stand-in for Unity's UI and event system, not the real ones: the fields that the game scripts
// read and write, with no drawing.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Behaviour { }

    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        /// <summary>The event system that woke last.</summary>
        public static EventSystem current { get; private set; }
        void Awake() { current = this; }
    }
}
