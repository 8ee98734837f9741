/*
 * Hides the assigned scroll view; EditorOutput.ToggleOutputWindow is the call that shows one.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Debug = UnityEngine.Debug;

public class Editor : MonoBehaviour
{
    public GameObject scrollView;
    public TMP_InputField inputField;

    public void OpenEditor()
    {
        scrollView.SetActive(false);
    }
}
