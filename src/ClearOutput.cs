/*
 * Clears the output text if it is active, otherwise the terminal input if that is active, also
 * resetting SubmitTerminal's pending command string; with neither active, nothing changes.
 */
using UnityEngine.UI;
using UnityEngine;

public class ClearOutput : MonoBehaviour
{
    public Text OutputText;
    public InputField TerminalText;

    public void ClearText()
    {
        if (OutputText.IsActive())
        {
            OutputText.text = "";
            return;
        } else if (TerminalText.IsActive())
        {
            TerminalText.text = null;
            FindObjectOfType<SubmitTerminal>().TerminalCommands = null;
        } else return;
    }

}
