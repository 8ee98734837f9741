/*
 * Switches the editor UI between two color themes set in the inspector. Each ThemeChange call
 * flips a dark/light flag and picks the matching Theme. It then writes that theme's colors onto
 * the Image components of the buttons, panels and scroll views, and onto the button, editor and
 * terminal text. Every object it writes to must be assigned and must carry the component looked
 * up, or the call throws partway with some colors already changed.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Ten colors for one look, serializable so each theme can be filled in from the inspector;
/// ChangeTheme holds one instance for dark and one for light.
/// </summary>
[System.Serializable]
public struct Theme {
    public Color mainProgramColor;
    public Color buttonPanelColor;
    public Color buttonBackgroundColor;
    public Color buttonTextColor;
    public Color editorBackgroundColor;
    public Color editorTextColor;
    public Color outputBackgroundColor;
    public Color outputTextColor;
    public Color terminalBackgroundColor;
    public Color terminalTextColor;
}

public class ChangeTheme : MonoBehaviour
{
    /// <summary>
    /// Starts false, so the first ThemeChange applies darkTheme; this class applies no colors until
    /// that first call.
    /// </summary>
    private bool isDarkTheme = false;
    public Theme darkTheme;
    public Theme lightTheme;
    public Button compile;
    public Button changeTheme;
    public Button save;
    public Button run;
    public Button clearEditor;
    public Button clearOutput;
    public Button submit;
    public Button toggleEditor;
    public Button toggleEditorOutput;

    public GameObject mainProgramPanel;
    public GameObject buttonPanel;
    public GameObject editorPanel;
    public GameObject errorPanel;
    public GameObject terminalScrollView;
    public GameObject editorScrollView;
    
    public Text terminalText;
    public InputField terminalInput;

    public TMP_InputField inputField;
    public TextMeshProUGUI editorText;
    public TextMeshProUGUI editorScrollViewText;

    public TextMeshProUGUI editorLabelText;
    public TextMeshProUGUI terminalLabelText;

    public TextMeshProUGUI compileText;
    public TextMeshProUGUI changeThemeText;
    public TextMeshProUGUI saveText;
    public TextMeshProUGUI runText;
    public TextMeshProUGUI clearEditorText;
    public TextMeshProUGUI clearOutputText;
    public TextMeshProUGUI submitText;
    public TextMeshProUGUI toggleEditorText;
    public TextMeshProUGUI toggleEditorOutputText;



    public void ThemeChange()
    {
        // Flipping before picking makes calls alternate: false becomes true and dark is applied,
        // then true becomes false and light is applied.
        isDarkTheme = !isDarkTheme;
        Theme theme = isDarkTheme ? darkTheme : lightTheme;

        // Button color Theme
        compile.GetComponent<Image>().color = theme.buttonBackgroundColor;
        toggleEditor.GetComponent<Image>().color = theme.buttonBackgroundColor;
        toggleEditorOutput.GetComponent<Image>().color = theme.buttonBackgroundColor;
        changeTheme.GetComponent<Image>().color = theme.buttonBackgroundColor;
        save.GetComponent<Image>().color = theme.buttonBackgroundColor;
        run.GetComponent<Image>().color = theme.buttonBackgroundColor;
        clearEditor.GetComponent<Image>().color = theme.buttonBackgroundColor;
        clearOutput.GetComponent<Image>().color = theme.buttonBackgroundColor;
        submit.GetComponent<Image>().color = theme.buttonBackgroundColor;
        mainProgramPanel.GetComponent<Image>().color = theme.mainProgramColor;
        // editorPanel takes the terminal background color rather than the editor one, while the
        // editor scroll view and the TMP input field take editorBackgroundColor.
        terminalScrollView.GetComponent<Image>().color = theme.terminalBackgroundColor;
        editorPanel.GetComponent<Image>().color = theme.terminalBackgroundColor;
        editorScrollView.GetComponent<Image>().color = theme.editorBackgroundColor;
        buttonPanel.GetComponent<Image>().color = theme.buttonPanelColor;
        editorText.color = theme.editorTextColor;
        editorScrollViewText.color = theme.editorTextColor;
        compileText.color = theme.buttonTextColor;
        changeThemeText.color = theme.buttonTextColor;
        saveText.color = theme.buttonTextColor;
        runText.color = theme.buttonTextColor;
        clearEditorText.color = theme.buttonTextColor;
        clearOutputText.color = theme.buttonTextColor;
        submitText.color = theme.buttonTextColor;
        toggleEditorText.color = theme.buttonTextColor;
        toggleEditorOutputText.color = theme.buttonTextColor;
        // The terminal Text and the Text child of the terminal input both take terminalTextColor,
        // so the two share one color.
        terminalText.GetComponent<Text>().color = theme.terminalTextColor;
        terminalInput.GetComponent<Image>().color = theme.terminalBackgroundColor;
        terminalInput.GetComponentInChildren<Text>().color = theme.terminalTextColor;
        inputField.GetComponent<Image>().color = theme.editorBackgroundColor;
    }
}
