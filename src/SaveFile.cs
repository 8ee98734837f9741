/*
 * Writes the editor's TMP text to Resources/testcase.txt, replacing any old copy, with the same
 * save steps as Run and Compile but starting no process.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Debug = UnityEngine.Debug;

public class SaveFile : MonoBehaviour
{
    public TextMeshProUGUI uGUI;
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
        while (IsFileLocked(file)) ;
        Debug.Log("dummy text 2");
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
