/*
 * Resets the TMP editor input to the empty main function skeleton, the same text GameManager sets
 * at startup.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class ClearEditor : MonoBehaviour
{
    public InputField EditorText;
    public TextMeshProUGUI uGUI;
    public TMP_InputField inputField;

    public void ClearText()
    {
        inputField.text = "void main()\n{\n\t\n}";
    }
}
