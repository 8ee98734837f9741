/*
 * Runs the lines typed in the terminal input as cmd.exe commands inside the Resources folder.
 * submit echoes the trimmed input to OutputPanel and chains each nonempty line onto
 * TerminalCommands. CallTerminal then runs the chain, appends stdout then stderr, and clears both
 * the command string and the input.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class SubmitTerminal : MonoBehaviour
{
    public InputField TerminalText;
    public Text OutputPanel;
    public String TerminalCommands;

    public void submit()
    {
        String stripTerminalText = TerminalText.text.Trim();
        String[] commands = TerminalText.text.Split('\n');

        OutputPanel.text += ">>> " + stripTerminalText + "\n";

        if (stripTerminalText.Length > 0)
        {
            for (int i = 0; i < commands.Length; i++)
            {
                if (commands[i] == "") continue;
                Debug.Log(commands[i]);
                // Each line gets an && prefix, so input "dir\necho hi" gives "&& dir && echo hi "
                // and the arguments become /C cd <dataPath>/Resources && dir && echo hi; each
                // command runs only if those before it succeeded.
                TerminalCommands += "&& " + commands[i] + " ";
            }
        }

        Debug.Log(TerminalCommands);
        CallTerminal();
    }
    public void CallTerminal()
    {
        ProcessStartInfo cmdsi = new ProcessStartInfo("cmd.exe");
        Debug.Log(cmdsi.FileName);
        cmdsi.UseShellExecute = false;
        cmdsi.RedirectStandardError = true;
        cmdsi.RedirectStandardOutput = true;

        cmdsi.Arguments = "/C cd " + Application.dataPath + "/Resources " + TerminalCommands;

        using Process cmd = Process.Start(cmdsi);
        var stderrRead = cmd.StandardError.ReadToEndAsync();
        var stdout = cmd.StandardOutput.ReadToEnd();
        var stderr = stderrRead.Result;
        cmd.WaitForExit();

        OutputPanel.text += stdout;
        OutputPanel.text += stderr;

        Debug.Log(stdout);

        TerminalCommands = "";
        TerminalText.text = "";

    }
}
