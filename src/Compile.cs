using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Debug = UnityEngine.Debug;

public class Compile : MonoBehaviour
{
    public TMP_InputField inputField;
    public TextMeshProUGUI uGUI;

    public Text EditorPanel;
    public Text OutputPanel;

    public void GenerateCodeFile()
    {
        string fpath = Application.dataPath + "/Resources/testcase.txt";
        Debug.Log(fpath);
        var file = new FileInfo(fpath);
        if (file.Exists)
        {
            file.Delete();
        }
        Debug.Log(uGUI.text);
        File.WriteAllText(fpath, uGUI.text);
        while (IsFileLocked(file));
        Debug.Log("dummy text 2");
        CallTerminal();
    }
    public void CallTerminal()
    {
        ProcessStartInfo cmdsi = new ProcessStartInfo("cmd.exe");
        Debug.Log(cmdsi.FileName);
        cmdsi.UseShellExecute = false;
        cmdsi.RedirectStandardError = true;
        cmdsi.RedirectStandardOutput = true;

        // Each step runs only if the one before it succeeded, so a flex or bison error stops the
        // build before gcc.
        cmdsi.Arguments = "/C cd " + Application.dataPath + "/Resources" + " && flex kLex.l && bison -dy kYacc.y && gcc lex.yy.c y.tab.c -o hello.exe";

        using Process cmd = Process.Start(cmdsi);
        // Reads stderr alongside stdout, so neither pipe can fill and stall the build, and waits for
        // exit, so the UI freezes until the whole build ends.
        var stderrRead = cmd.StandardError.ReadToEndAsync();
        var stdout = cmd.StandardOutput.ReadToEnd();
        var stderr = stderrRead.Result;
        cmd.WaitForExit();

        // Output is appended, so the results of earlier builds stay in the panel until it is
        // cleared.
        OutputPanel.text += stdout;
        OutputPanel.text += stderr;

        Debug.Log(stdout);
    }
    private bool IsFileLocked(FileInfo file)
    {
        FileStream stream = null;

        try
        {
            stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        }
        catch (IOException)
        {
            //the file is unavailable because it is:
            //still being written to
            //or being processed by another thread
            //or does not exist (has already been processed)
            return true;
        }
        finally
        {
            if (stream != null)
                stream.Close();
        }

        //file is not locked
        return false;
    }

}
