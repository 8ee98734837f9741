/*
 * Shows the output panel, hides the terminal panel and sets the title to Output; SwitchTerminal
 * does the reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchOutput : MonoBehaviour
{
    public GameObject OutputPanel;
    public GameObject TerminalPanel;
    public Text TitleText;

    public void SwitchToOutput()
    {
        TitleText.text = "Output";
        OutputPanel.SetActive(true);
        TerminalPanel.SetActive(false);
    }
}
