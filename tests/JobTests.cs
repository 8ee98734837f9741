/*
 * Checks each non-compiler button by playing lines through Example.Play and reading the final
 * screen or the files written under Application.dataPath. The constructor rebuilds the scene
 * before every test, and the static Play and Resource helpers are shared with CompilerTests. Some
 * tests reach the behaviours through FindObjectOfType to seed state before playing.
 */
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The jobs share Resources and the scene's objects, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public const string Template = "void main()\n{\n\t\n}";
    /// <summary>
    /// Resources lives in the Assets folder beside the test binaries; save writes testcase.txt
    /// there, and the symbol table view reads symbolTable.txt from it.
    /// </summary>
    static readonly string resources = Path.Combine(Application.dataPath, "Resources");

    public JobTests() => Example.Build();

    // Plays the lines through the example and returns the last screen.
    public static string Play(string lines)
    {
        var screen = new StringWriter();
        Example.Play(new StringReader(lines), screen);
        var all = screen.ToString();
        // Every screen begins with the main panel's color, so the last "=== RGBA" marks the final
        // screen; for "" that is the one printed after Start.
        return all.Substring(all.LastIndexOf("=== RGBA"));
    }

    public static string Resource(string name) => Path.Combine(resources, name);

    [Fact]
    public void StartShowsTheTemplateAndHidesTheSymbolTable()
    {
        var screen = Play("");
        Assert.Contains(Template, screen);
        Assert.DoesNotContain("symbol table", screen);
    }

    [Fact]
    public void SaveWritesTheEditorsText()
    {
        Play("edit\nint a;\nvoid main() { }\n.\nsave");
        Assert.Equal("int a;\nvoid main() { }", File.ReadAllText(Resource("testcase.txt")));
    }

    [Fact]
    public void SwitchPanelsShowsTheTerminalThenTheOutput()
    {
        Assert.Contains("--- Terminal ---\n> ", Play("terminal"));
        Assert.Contains("--- Output ---", Play("output"));
    }

    [Fact]
    public void ClearOutputEmptiesTheShownPanel()
    {
        Object.FindObjectOfType<Compile>().OutputPanel.text = "old output";
        Assert.EndsWith("--- Output ---\n\n", Play("clear output"));

        var terminal = Object.FindObjectOfType<SubmitTerminal>();
        terminal.TerminalText.text = "echo queued";
        // Queued commands are seeded directly so the test can check that clearing the output drops
        // them as well as the field's text.
        terminal.TerminalCommands = "&& echo queued ";
        Assert.EndsWith("> \n", Play("terminal\nclear output"));
        Assert.Null(terminal.TerminalCommands);
    }

    [Fact]
    public void ClearEditorRestoresTheTemplate()
    {
        Assert.Contains(Template, Play("edit\nint a;\n.\nclear editor"));
    }

    [Fact]
    public void ThemeAppliesDarkThenLight()
    {
        Assert.StartsWith("=== RGBA(0.120, 0.120, 0.120, 1.000)", Play("theme"));
        // The first press applies the dark theme (main 0.12), the second the light one (main
        // 0.94).
        Assert.StartsWith("=== RGBA(0.940, 0.940, 0.940, 1.000)", Play("theme"));
    }

    [Fact]
    public void SymbolTableViewShowsTheFileAndHides()
    {
        // With no file to read, toggling the view keeps the symbol table hidden.
        File.Delete(Resource("symbolTable.txt"));
        Assert.DoesNotContain("symbol table", Play("toggle editor output"));

        // Writing this file directly lets the view be checked without a compile or run.
        File.WriteAllText(Resource("symbolTable.txt"), "a int variable global 1");
        Assert.Contains("--- symbol table ---\na int variable global 1", Play("toggle editor output"));
        Assert.DoesNotContain("symbol table", Play("toggle editor"));
    }

    [Fact]
    public void ExitEndsThePlay()
    {
        // The "clear editor" after "exit" is never played, so the edited text stays on screen.
        Assert.Contains("int a;", Play("edit\nint a;\n.\nexit\nclear editor"));
    }
}
