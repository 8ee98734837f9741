// A plain stand-in for the Unity engine's UI (UnityEngine.UI): only the members that src/ and the
// example call.
using UnityEngine;

namespace UnityEngine.UI
{
    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() => gameObject.activeInHierarchy;
    }

    public class Graphic : UIBehaviour
    {
        public Color color;
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        string value = "";

        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class Button : UIBehaviour { }

    public class InputField : UIBehaviour
    {
        string value = "";

        public string text { get => value; set => this.value = value ?? ""; }

        public bool isFocused { get; internal set; }
    }
}
