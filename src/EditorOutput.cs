/*
 * Loads all of Resources/symbolTable.txt into the scroll view text, then shows that view; if the
 * file is absent the read throws.
 */
using System.IO;
using TMPro;
using UnityEngine;


public class EditorOutput : MonoBehaviour
{
    public GameObject scrollView;
    public TextMeshProUGUI scrollViewText;
    public void ToggleOutputWindow()
    {
        string filePath = File.ReadAllText(Application.dataPath + "/Resources/symbolTable.txt");
        scrollViewText.text = filePath;
        scrollView.SetActive(true);
    }
}
