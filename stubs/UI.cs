// Stand-in for the Unity engine's UI components and sprites.
namespace UnityEngine{
    // A picture; only its name is kept
    public class Sprite : Object
    {
    }
}

namespace UnityEngine.UI{
    // A text on the screen
    public class Text : Component
    {
        /// <summary>What it shows.</summary>
        public string text = "";
    }

    // A picture on the screen
    public class Image : Component
    {
        /// <summary>What it shows.</summary>
        public Sprite sprite;
    }

    // A button; a click runs its listeners while it is interactable
    public class Button : Component
    {
        /// <summary>Whether a click works.</summary>
        public bool interactable = true;
        /// <summary>The listeners that a click runs.</summary>
        public System.Action onClick;
    }
}
