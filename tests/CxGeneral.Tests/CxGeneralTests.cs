/*
 * Pins the behaviour of CxGeneral's text helpers. FrenchLetters.Replace folds accents, ligatures
 * and typographic marks to plain ASCII. The C preprocessing helpers expand macros and blank out
 * #undef and #ifdef directives. The FilesExtensions checks match a file name against a project
 * type.
 */
using Belvelio;
using CxGeneral;
using Xunit;

public class CxGeneralTests
{
    [Theory]
    [InlineData("café à l’été", "cafe a l'ete")]
    [InlineData("cœur Ærø…", "ceur Aro.")]
    [InlineData("plain", "plain")]
    public void FrenchLetters_folds_accents_and_typographic_marks(string text, string expected)
    {
        Assert.Equal(expected, FrenchLetters.Replace(text));
    }

    [Fact]
    public void ProcessMacro_expands_defined_macros_after_their_definition()
    {
        string source = "int a = N;\n#define N 10\n#define MAX(x, y) ((x) > (y) ? (x) : (y))\n#define CAT(a, b) a ## b\nint b = MAX(N,\n 3);\nint CAT(v, 1) = N; char *s = \"N\"; // N\n";

        string result = PreProcessingHelpers.ProcessMacro(source, "t.c");

        // N before its #define stays as it is. MAX's arguments span a line break, and the
        // expansion is followed by \r\n before the rest of the line. ## pastes v and 1 into v1. N
        // inside the string literal and the // comment is not replaced.
        Assert.Equal("int a = N;\n#define N 10\n#define MAX(x, y) ((x) > (y) ? (x) : (y))\n#define CAT(a, b) a ## b\nint b = ((10) > (3) ? (10) : (3))\r\n;\nint v1 = 10; char *s = \"N\"; // N\n", result);
    }

    [Fact]
    public void ProcessMacro_does_not_expand_a_macro_inside_itself()
    {
        // LOOP is replaced once by its body, and the LOOP inside that body is left as written.
        Assert.Equal("#define LOOP LOOP + 1\nx = LOOP + 1;", PreProcessingHelpers.ProcessMacro("#define LOOP LOOP + 1\nx = LOOP;", "t.c"));
    }

    [Fact]
    public void RemoveUndef_and_ProcessIfDef_blank_directives_keeping_offsets()
    {
        string source = "a\n#undef X\n#ifdef X\nb\n#else\nc\n#endif\nd";

        string result = PreProcessingHelpers.ProcessIfDef(PreProcessingHelpers.RemoveUndef(source, "t.c"), "t.c");

        // Equal length and line count show that directives are overwritten in place, so offsets
        // and line numbers still match the source.
        Assert.Equal(source.Length, result.Length);
        Assert.Equal(source.Split('\n').Length, result.Split('\n').Length);
        Assert.Contains("b", result);
        // The test expects the #ifdef branch, b, to stay and the #else branch, c, to be blanked.
        Assert.DoesNotContain("c", result);
        Assert.DoesNotContain("#endif", result);
        Assert.DoesNotContain("undef", result);
    }

    [Fact]
    public void ProcessIfDef_blanks_the_else_branch_of_a_file_ending_at_endif()
    {
        // No newline follows #endif, so the directive ends the text.
        string source = "#ifdef X\nb\n#else\nc\n#endif";

        string result = PreProcessingHelpers.ProcessIfDef(source, "t.c");

        Assert.Equal(source.Length, result.Length);
        Assert.Contains("b", result);
        Assert.DoesNotContain("c", result);
    }

    [Theory]
    [InlineData("src/main.CPP", ExtensionType.C, true, "src/main")]
    [InlineData("page.aspx", ExtensionType.C, false, "page.aspx")]
    [InlineData("Module1.bas", ExtensionType.VB6, true, "Module1")]
    public void FilesExtensions_match_a_file_to_a_project_type(string file, ExtensionType type, bool known, string withoutExtension)
    {
        Assert.Equal(known, FilesExtensions.hasKnownExtension(file, type));
        Assert.Equal(withoutExtension, FilesExtensions.removeKnownExtension(file, type));
    }
}
