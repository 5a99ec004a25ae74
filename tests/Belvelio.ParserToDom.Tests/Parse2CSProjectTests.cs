using System;
using System.IO;
using System.Text.RegularExpressions;
using Belvelio.CSParserToDom;
using Belvelio.Vb6ParserToDom;
using Belvelio.VbScriptParserToDom;
using Xunit;

public class Parse2CSProjectTests
{
    class Page : VbScriptProject
    {
        public Page() : base(new string[0]) { }
        public string Script(string file) { return convertASP(file); }
    }

    class Vb6 : Vb6Project
    {
        public Vb6() : base(new string[0]) { }
        public string Preprocess(string file) { return File.ReadAllText(getPreProcessor().PreprocessCU(file)); }
    }

    static string Source(string ext, string text)
    {
        string f = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ext);
        File.WriteAllText(f, text);
        return f;
    }

    // The VBScript of an HTML page keeps its source lines; event attributes become functions that a
    // pseudo-constructor calls.
    [Fact]
    public void VbScriptIsExtractedFromPageOnItsSourceLines()
    {
        Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
        CSAST.filename = "page.htm";
        string page = Source(".htm", "<html><body>\n<input type=\"button\" onclick=\"vbscript:MsgBox 1\">\n" +
            "<script language=\"vbscript\">\nSub Greet()\nEnd Sub\n</script><script type=\"text/javascript\">var js;</script></body></html>");

        string[] lines = new Page().Script(page).Replace("\r", "").Split('\n');

        Assert.StartsWith("function onclick___", lines[1].Trim());
        Assert.EndsWith("():MsgBox 1", lines[1]);
        Assert.Equal("end function", lines[2]);
        Assert.Equal("Sub Greet()", lines[3]);
        Assert.Equal("End Sub", lines[4]);
        Assert.DoesNotContain("var js", string.Join("\n", lines));
        Assert.Matches(@"^function CX_PseudoConstructor\(\):while\(1\):onclick___\w+\(\):end while end function$", lines[lines.Length - 1].Trim());
    }

    // Two elements with a click handler each: each handler gets a function of its own name.
    [Fact]
    public void SameEventOnTwoElementsGivesTwoFunctions()
    {
        Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
        CSAST.filename = "page.htm";
        string page = Source(".htm", "<html><body>\n<input onclick=\"vbscript:A\">\n<input onclick=\"vbscript:B\">\n</body></html>");

        MatchCollection names = Regex.Matches(new Page().Script(page), @"function (onclick___\w+)\(\):");

        Assert.Equal(2, names.Count);
        Assert.NotEqual(names[0].Groups[1].Value, names[1].Groups[1].Value);
    }

    // VB6: "Set" is dropped in place, the text is lower-cased, and ElseIf becomes Else + a nested If closed
    // before the End If, with every line kept.
    [Fact]
    public void Vb6PreprocessorRewritesSetAndElseIf()
    {
        string src = Source(".bas", "If a Then\r\nSet x = y\r\nElseIf b Then\r\nx = 2\r\nEnd If");

        Assert.Equal("if a then\r\n    x = y else\r\n    if b then\r\nx = 2\r\nend if end if\r\n", new Vb6().Preprocess(src));
    }

    // VB6: an ElseIf branch holding a block If; the added End If goes to the End If of the ElseIf's block.
    [Fact]
    public void Vb6ElseIfAroundNestedIfClosesAtItsOwnEndIf()
    {
        string src = Source(".bas", "If a Then\r\nElseIf b Then\r\nIf c Then\r\nx = 2\r\nEnd If\r\nEnd If");

        Assert.Equal("if a then else\r\n    if b then\r\nif c then\r\nx = 2\r\nend if\r\nend if end if\r\n", new Vb6().Preprocess(src));
    }
}
