/*
 * Runs the VB.NET, VBScript and JScript preprocessors over small sources written to temporary
 * files and compares the rewritten text. Create reaches each preprocessor type by name through
 * reflection on PreProcessor's assembly. Preprocess writes the source with the given extension,
 * calls PreprocessCU, optionally passes the returned path through a second step, then reads that
 * output and deletes both files. The expected arrays fix the exact spacing each rewrite leaves,
 * including the empty entries that trailing line breaks produce.
 */
using System;
using System.IO;
using GARVILIO.CSharp.Parse;
using Xunit;

public class PreprocessorTests
{
    // The preprocessors are internal to the assembly; they are reached through their public base.
    static PreProcessor Create(string typeName)
    {
        // GetType returns null for an unknown name and CreateInstance then throws, so a renamed
        // preprocessor fails the test here.
        return (PreProcessor)Activator.CreateInstance(typeof(PreProcessor).Assembly.GetType(typeName));
    }

    static string[] Preprocess(PreProcessor p, string source, string extension, Func<string, string> then = null)
    {
        // The Guid makes the input name unique per call, so tests running together never share a
        // file.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        File.WriteAllText(file, source);
        string output = p.PreprocessCU(file);
        if (then != null) output = then(output);
        // Carriage returns are dropped before splitting on line feeds so either line ending
        // compares the same; text ending in a line feed yields a final empty entry.
        string[] lines = File.ReadAllText(output).Replace("\r", "").Split('\n');
        File.Delete(file);
        File.Delete(output);
        return lines;
    }

    // The VB.NET preprocessor also runs its second pass, preProcessFile, on the written file.
    static string[] PreprocessVbNet(string source)
    {
        PreProcessor p = Create("GARVILIO.CSharp.Parse.VbNet.VbNetPreprocessor");
        // preProcessFile is looked up by name on the concrete type and invoked with the path
        // PreprocessCU wrote; the string it returns is the path that is read back.
        return Preprocess(p, source, ".vb", tmp => (string)p.GetType().GetMethod("preProcessFile").Invoke(p, new object[] { tmp }));
    }

    [Fact]
    public void VbNetSourceIsRewrittenLineForLine()
    {
        string[] lines = PreprocessVbNet(
            "Partial Public Class Foo\r\n  Dim a, b As Integer\r\n  Public Overrides Function Bar() As String ' note\r\n" +
            "    If x IsNot Nothing Then Return CType(y, String)\r\n    Dim q = From o In orders Select o\r\n  End Function\r\nEnd Class\r\n");

        // Seven source lines come back as seven, and the output ends with two line breaks, which
        // give the two empty entries at the end.
        Assert.Equal(new[] {
            "        public class foo",
            "  dim a as any, b as integer",
            "  public           function bar() as string ",
            "    if x =    nothing then return Cxtype(y, string)",
            "    dim q  as any =linq(orders)",
            "  end function",
            "end class",
            "",
            "" }, lines);
    }

    [Fact]
    public void VbScriptSourceIsRewritten()
    {
        string[] lines = Preprocess(Create("GARVILIO.CSharp.Parse.VbScript.VbScriptPreprocessor"),
            "Function Foo(a)\r\n  Set x = CreateObject(\"A\")\r\n  If a => 1 Then Foo = CStr(a) Else Foo = \"\"\r\n  On Error Resume Next\r\nEnd Function\r\n",
            ".vbs");

        // Only the first five lines are checked, so trailing lines in the output do not affect
        // this test.
        Assert.Equal("function foo(a)", lines[0]);
        Assert.Equal("      x = createobject(\"a\")", lines[1]);
        Assert.Equal("  if a >= 1 then foo = _str(a) else foo = \"\"", lines[2]);
        Assert.Equal("on_error(\"resume next\")", lines[3]);
        Assert.Equal("end function", lines[4]);
    }

    // Events field, generic clause, 2-D array bounds and an end-region directive at the line end.
    [Fact]
    public void VbNetDeclarationsAndRegionsAreRewritten()
    {
        string[] lines = PreprocessVbNet(
            "Class Foo\r\n#Region \"R\"\r\n  Private WithEvents btn As Button\r\n  Dim l As List( Of String) = x\r\n" +
            "  Dim m(2, 3) As Integer\r\n#End Region\r\nEnd Class\r\n");

        Assert.Equal(new[] {
            "class foo",
            "",
            "  private            btn as button",
            "  dim l as list            = x",
            "dim m(2, 3) as  integer: ",
            "",
            "end class",
            "",
            "" }, lines);
    }

    // An else whose next line opens a nested if, an elseif branch holding a block if, two cast kinds and
    // a last server block without its closing marker.
    [Fact]
    public void VbScriptBlocksCastsAndOpenServerBlockKeepTheirShape()
    {
        string[] lines = Preprocess(Create("GARVILIO.CSharp.Parse.VbScript.VbScriptPreprocessor"),
            "If a Then\r\nElse\r\n  If b Then\r\n    x = CInt(b)\r\n  End If\r\nEnd If\r\n" +
            "If c Then\r\nElseIf d Then\r\n  If e Then\r\n    y = CStr(e)\r\n  End If\r\nEnd If\r\n<% z\r\n",
            ".vbs");

        // Thirteen source lines give thirteen rewritten ones and then four empty entries; the
        // ElseIf is rewritten as else with a nested if on the next line, which is why the closing
        // line carries end if twice.
        Assert.Equal(new[] {
            "if a then",
            "else",
            "  if b then",
            "    x = _int(b)",
            "  end if",
            "end if",
            "if c then else",
            "    if d then",
            "  if e then",
            "    y = _str(e)",
            "  end if",
            "end if end if",
            "<% z",
            "",
            "",
            "",
            "" }, lines);
    }

    [Fact]
    public void JScriptSourceIsRewritten()
    {
        string[] lines = Preprocess(Create("GARVILIO.CSharp.Parse.JScript.JScriptPreprocessor"),
            "var a = 1;\nfunction () { a++; }\nvar b = $('#x');\nif (a !== b) { x = new Object(); }\n", ".js");

        // Four source lines give four plus the empty entry after the last line feed; var turns
        // into spaces of the same width, a++ into ++a and !== into !=.
        Assert.Equal(new[] {
            "    a = 1;",
            "Function () { ++a; }",
            "    b = JQ_ry('#x');",
            "if (a != b) { x = new CxObjt(); }",
            "" }, lines);
    }
}
