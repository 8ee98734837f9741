/*
 * Saves the editor's TMP text to Resources/testcase.txt and then runs hello.exe from the Resources
 * folder, the program that Compile's flex, bison and gcc command builds. GenerateCodeFile deletes
 * any old file, writes the new text and waits until the file can be opened exclusively. Only then
 * does it call CallTerminal, which blocks until the program exits and then appends its stdout and
 * then its stderr to OutputPanel.
 */
using System.Diagnostics;
using System.IO;
using TMPro;
using UnityEngine;
using Debug = UnityEngine.Debug;
using UnityEngine.UI;

public class Run : MonoBehaviour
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

        // cmd /C runs the chain and exits; && runs hello.exe only if the cd into Resources
        // succeeded.
        cmdsi.Arguments = "/C cd "+ Application.dataPath + "/Resources" + " && " + "hello.exe";

        using Process cmd = Process.Start(cmdsi);
        // Stderr is read alongside stdout, so a child that fills the stderr pipe first cannot stall
        // this read.
        var stderrRead = cmd.StandardError.ReadToEndAsync();
        var stdout = cmd.StandardOutput.ReadToEnd();
        var stderr = stderrRead.Result;
        cmd.WaitForExit();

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
