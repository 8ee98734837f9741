/*
 * Shows the terminal panel, hides the output panel and sets the title to Terminal, mirroring
 * SwitchOutput.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchTerminal : MonoBehaviour
{
    public GameObject OutputPanel;
    public GameObject TerminalPanel;
    public Text TitleText;

    public void SwitchToTerminal()
    {
        TitleText.text = "Terminal";             
        OutputPanel.SetActive(false);
        TerminalPanel.SetActive(true);
    }
}
