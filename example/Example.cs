// The host's part, which Unity's player and the scene do: builds the scene as the Inspector wires
// it, calls each behaviour's Start, then plays the lines read from standard input, running a frame
// and printing the screen after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Example
{
    /// <summary>
    /// Set by Build and read by Play and Screen; each Build replaces them along with the scene, so
    /// they never point into an old scene.
    /// </summary>
    static GameObject mainPanel, symbolTable, outputPanel;
    static TMP_InputField editor;
    static TextMeshProUGUI symbolTableText;
    static Text title, output, terminal;
    static InputField terminalField;
    /// <summary>
    /// The command names that Play accepts, each mapped to its button behaviour's click handler.
    /// </summary>
    static Dictionary<string, Action> buttons;

    public static void Main()
    {
        // Build must come first: Play and Screen read the static fields, which stay null until
        // Build sets them.
        Build();
        Play(Console.In, Console.Out);
    }

    public static void Build()
    {
        // Clearing the scene keeps a previous Build's behaviours from being found and sent Update,
        // and resetting quit keeps a previous exit from ending the next Play at once.
        Object.scene.Clear();
        Application.quit = false;
        // Make adds an Image by default; Screen prints this panel's Image color as the header of
        // every screen.
        mainPanel = Make(null);
        var buttonPanel = Make(mainPanel);
        var editorPanel = Make(mainPanel);
        editor = Make(editorPanel).AddComponent<TMP_InputField>();
        var editorText = Make<TextMeshProUGUI>(editor.gameObject);
        // Linked so that setting editor.text also sets editorText.text, which is the text the
        // compile, run and save behaviours are given.
        editor.textComponent = editorText;
        symbolTable = Make(mainPanel);
        symbolTableText = Make<TextMeshProUGUI>(symbolTable);
        title = Make<Text>(mainPanel);
        title.text = "Output";
        outputPanel = Make(mainPanel, false);
        output = Make<Text>(outputPanel);
        var terminalPanel = Make(mainPanel, false);
        var terminalScrollView = Make(terminalPanel);
        terminal = Make<Text>(terminalScrollView);
        terminalField = Make(terminalPanel).AddComponent<InputField>();
        Make<Text>(terminalField.gameObject);
        terminalField.gameObject.AddComponent<TerminalTextSubmit>();
        // An inactive panel hides its children too, so Screen shows the output panel first, and
        // the behaviour on the terminal field gets no Start or Update until the panel becomes
        // active.
        terminalPanel.SetActive(false);

        var gameManager = mainPanel.AddComponent<GameManager>();
        gameManager.inputField = editor;
        gameManager.outputScrollView = symbolTable;

        // Set by the first Button call whose behaviour is a ChangeTheme; every later call that
        // passes a field name writes into it through reflection, so the ChangeTheme button has to
        // be made first.
        ChangeTheme theme = null;
        // A button with its Image and label, the behaviour that its On Click calls, and its place
        // among ChangeTheme's buttons.
        T Button<T>(string themeField = null) where T : MonoBehaviour, new()
        {
            var o = Make(buttonPanel);
            var behaviour = o.AddComponent<T>();
            theme ??= behaviour as ChangeTheme;
            var button = o.AddComponent<Button>();
            var label = Make<TextMeshProUGUI>(o);
            if (themeField != null)
            {
                // For "compile" this fills ChangeTheme's compile field with the Button and
                // compileText with the label; a name with no such public field makes GetField
                // return null and the call throw.
                typeof(ChangeTheme).GetField(themeField).SetValue(theme, button);
                typeof(ChangeTheme).GetField(themeField + "Text").SetValue(theme, label);
            }
            return behaviour;
        }

        Button<ChangeTheme>("changeTheme");
        theme.darkTheme = Shades(0.12f, 0.18f, 0.25f, 0.9f);
        theme.lightTheme = Shades(0.94f, 0.85f, 0.75f, 0.1f);
        theme.mainProgramPanel = mainPanel;
        theme.buttonPanel = buttonPanel;
        theme.editorPanel = editorPanel;
        theme.terminalScrollView = terminalScrollView;
        theme.editorScrollView = symbolTable;
        theme.terminalText = terminal;
        theme.terminalInput = terminalField;
        theme.inputField = editor;
        theme.editorText = editorText;
        theme.editorScrollViewText = symbolTableText;

        var compile = Button<Compile>("compile");
        compile.uGUI = editorText;
        compile.OutputPanel = output;
        var run = Button<Run>("run");
        run.uGUI = editorText;
        run.OutputPanel = output;
        var save = Button<SaveFile>("save");
        save.uGUI = editorText;
        var clearEditor = Button<ClearEditor>("clearEditor");
        clearEditor.inputField = editor;
        var clearOutput = Button<ClearOutput>("clearOutput");
        clearOutput.OutputText = output;
        clearOutput.TerminalText = terminalField;
        var submit = Button<SubmitTerminal>("submit");
        submit.TerminalText = terminalField;
        submit.OutputPanel = terminal;
        var toggleEditor = Button<Editor>("toggleEditor");
        toggleEditor.scrollView = symbolTable;
        var toggleEditorOutput = Button<EditorOutput>("toggleEditorOutput");
        toggleEditorOutput.scrollView = symbolTable;
        toggleEditorOutput.scrollViewText = symbolTableText;
        // These two take no field name, so ChangeTheme holds no reference to them; both are given
        // the same two panels and title.
        var switchOutput = Button<SwitchOutput>();
        var switchTerminal = Button<SwitchTerminal>();
        switchOutput.OutputPanel = switchTerminal.OutputPanel = outputPanel;
        switchOutput.TerminalPanel = switchTerminal.TerminalPanel = terminalPanel;
        switchOutput.TitleText = switchTerminal.TitleText = title;
        var exit = Button<Exit>();

        buttons = new Dictionary<string, Action>
        {
            ["compile"] = compile.GenerateCodeFile,
            ["run"] = run.GenerateCodeFile,
            ["save"] = save.GenerateCodeFile,
            ["theme"] = theme.ThemeChange,
            ["clear editor"] = clearEditor.ClearText,
            ["clear output"] = clearOutput.ClearText,
            ["submit"] = submit.submit,
            ["toggle editor"] = toggleEditor.OpenEditor,
            ["toggle editor output"] = toggleEditorOutput.ToggleOutputWindow,
            ["output"] = switchOutput.SwitchToOutput,
            ["terminal"] = switchTerminal.SwitchToTerminal,
            ["exit"] = exit.ExitApplication,
        };
        // Start reaches only behaviours on active objects, so the terminal field's behaviour is
        // skipped here.
        Frame("Start");
    }

    // Plays each line: a button's name clicks it, "edit" replaces the editor's text with the lines
    // up to ".", "> TEXT" types TEXT into the terminal field and presses Return.
    public static void Play(TextReader input, TextWriter screen)
    {
        screen.Write(Screen());
        string line;
        // After Application.Quit sets the flag, no further line is read.
        while (!Application.quit && (line = input.ReadLine()) != null)
        {
            if (line == "edit")
            {
                var lines = new List<string>();
                while ((line = input.ReadLine()) != null && line != ".") lines.Add(line);
                editor.text = string.Join("\n", lines);
            }
            else if (line.StartsWith("> "))
            {
                terminalField.text = line.Substring(2);
                terminalField.isFocused = true;
                // Return is down for exactly one frame: it is cleared right after the Update
                // below, so GetKeyDown(KeyCode.Return) is true only during that frame.
                Input.keyDown = KeyCode.Return;
            }
            else if (buttons.TryGetValue(line, out var click))
            {
                Handle(click);
            }
            // Each line, even one that matches no command, runs one Update frame and prints a
            // screen.
            Frame("Update");
            Input.keyDown = null;
            screen.Write(Screen());
        }
    }

    static void Frame(string message)
    {
        // The list is taken once, before any message is sent, so an object activated during this
        // frame is first updated in the next one; each behaviour is wrapped on its own, so one
        // that throws does not stop the rest.
        foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            Handle(() => behaviour.SendMessage(message));
    }

    // As Unity does, a handler that throws is logged and the program goes on.
    static void Handle(Action handler)
    {
        try
        {
            handler();
        }
        catch (Exception e)
        {
            // SendMessage calls through reflection, which wraps the method's exception in a
            // TargetInvocationException; the inner one is printed instead.
            Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
        }
    }

    static string Screen()
    {
        var screen = new StringWriter();
        screen.WriteLine($"=== {mainPanel.GetComponent<Image>().color} ===");
        screen.WriteLine(editor.text);
        if (symbolTable.activeInHierarchy) screen.WriteLine($"--- symbol table ---\n{symbolTableText.text}");
        screen.WriteLine($"--- {title.text} ---");
        // While the output panel is hidden, the terminal transcript is shown, followed by "> " and
        // the field's unsent text.
        screen.WriteLine(outputPanel.activeInHierarchy ? output.text : $"{terminal.text}> {terminalField.text}");
        return screen.ToString();
    }

    static GameObject Make(GameObject parent, bool image = true)
    {
        var o = new GameObject(parent);
        if (image) o.AddComponent<Image>();
        return o;
    }

    /// <summary>
    /// Passes false so the new object holds only T and no Image.
    /// </summary>
    static T Make<T>(GameObject parent) where T : Component, new() => Make(parent, false).AddComponent<T>();

    /// <summary>
    /// Four grays fill the ten colors: backgrounds reuse main, panel and button, and every text
    /// color is the text gray.
    /// </summary>
    static Theme Shades(float main, float panel, float button, float text) => new Theme
    {
        mainProgramColor = Gray(main),
        buttonPanelColor = Gray(panel),
        buttonBackgroundColor = Gray(button),
        buttonTextColor = Gray(text),
        editorBackgroundColor = Gray(main),
        editorTextColor = Gray(text),
        outputBackgroundColor = Gray(panel),
        outputTextColor = Gray(text),
        terminalBackgroundColor = Gray(button),
        terminalTextColor = Gray(text),
    };

    /// <summary>
    /// Alpha defaults to 1, so Gray(0.12f) prints as RGBA(0.120, 0.120, 0.120, 1.000).
    /// </summary>
    static Color Gray(float value) => new Color(value, value, value);
}
