/*
 * Drives the compiler and terminal buttons through Example.Play and checks the last screen it
 * prints. Each test starts from the scene that the constructor builds. The tests share the
 * Resources folder, hello.exe and the symbol table that compile and run leave behind, which is why
 * they run one at a time. The terminal test runs shell commands, so it needs a shell with echo and
 * seq.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static JobTests;

public class CompilerTests
{
    /// <summary>
    /// The symbol table test expects these source lines: count and add on 1 and 2, sum on 4, i on
    /// 9, so adding or removing a line here shifts its numbers.
    /// </summary>
    const string Program = @"int total = 0, count;
int add(int a, int b)
{
    float sum = a + b * 2;
    return sum;
}
void main()
{
    int i = 0;
    while (i < 10) {
        if (i % 2 == 0) total = add(total, i);
        else count = count - 1;
        i = i + 1;
    }
    return;
}";

    /// <summary>
    /// Each test gets a fresh scene and a cleared quit flag; the editor starts on the template, not
    /// on a previous test's text.
    /// </summary>
    public CompilerTests() => Example.Build();

    [Fact]
    public void CompileBuildsHelloWithNoMessage()
    {
        File.Delete(Resource("hello.exe"));
        Assert.EndsWith("--- Output ---\n\n", Play("compile"));
        Assert.True(File.Exists(Resource("hello.exe")));
    }

    [Fact]
    public void RunChecksTheProgram()
    {
        Assert.EndsWith("--- Output ---\nParsing successful\n\n", Play($"edit\n{Program}\n.\ncompile\nrun"));
    }

    [Fact]
    public void SyntaxErrorGivesItsLineAndToken()
    {
        // Lines count from the first edited line: "void main()" is 1, so "int = 4;" is 3.
        Assert.EndsWith("Syntax error at line 3 near '='\n\n", Play("edit\nvoid main()\n{\n    int = 4;\n}\n.\ncompile\nrun"));
        // Clearing first keeps the previous message off this screen; run works here without a
        // compile in between.
        Assert.EndsWith("Syntax error at line 2 near '@'\n\n", Play("clear output\nedit\nint a;\nchar b @;\n.\nrun"));
    }

    [Fact]
    public void SymbolTableGivesTypeKindScopeAndLine()
    {
        var screen = Play($"edit\n{Program}\n.\ncompile\nrun\ntoggle editor output");
        Assert.Matches(@"count +int +variable +global +1\n", screen);
        Assert.Matches(@"add +int +function +global +2\n", screen);
        Assert.Matches(@"b +int +parameter +add +2\n", screen);
        Assert.Matches(@"sum +float +variable +add +4\n", screen);
        Assert.Matches(@"i +int +variable +main +9\n", screen);
    }

    [Fact]
    public void TerminalRunsTypedLines()
    {
        Assert.EndsWith(">>> echo hello\nhello\n> \n", Play("terminal\n> echo hello"));
        // An empty submit still echoes the ">>> " prompt onto the transcript.
        Assert.EndsWith("hello\n>>> \n> \n", Play("submit"));

        Object.FindObjectOfType<SubmitTerminal>().TerminalText.text = "echo one\necho two";
        Assert.EndsWith(">>> echo one\necho two\none\ntwo\n> \n", Play("submit"));

        // A command that fills the stderr pipe still finishes.
        var flood = Task.Run(() => Play("> seq 30000 1>&2"));
        Assert.True(flood.Wait(TimeSpan.FromSeconds(30)));
        Assert.EndsWith("29999\n30000\n> \n", flood.Result);
    }
}
