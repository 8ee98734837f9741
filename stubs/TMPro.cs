// A plain stand-in for TextMesh Pro (TMPro), part of the Unity engine: only the members that src/
// and the example call.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        string value = "";

        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : UIBehaviour
    {
        string value = "";

        public TMP_Text textComponent;

        public string text
        {
            get => value;
            set
            {
                this.value = value ?? "";
                if (textComponent != null) textComponent.text = this.value;
            }
        }
    }
}
