/*
 * Tests ParseSingleFile's recovery from parse errors with a tiny lexer, parser and subclass that
 * feed it one "name = number ;" statement per line. Source writes the text to a fresh file, and
 * StmtParseSingleFile hands that file to ParseFile. The tests then check the resulting tree, the
 * line numbers its nodes keep, NumDeletedLinesInFile, and the parse error that escapes when too
 * many bad lines follow one another.
 */
using System;
using System.IO;
using antlr;
using antlr.collections;
using GARVILIO.CSharp.Parse;
using Xunit;

// Source sets TEMP, and changing the environment while another test reads it crashed Mono's test host now and then.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A tiny language over the runtime, "name = number ;" per statement, to drive ParseSingleFile.
class StmtLexer : CharScanner
{
    public const int ID = 4, NUM = 5, ASSIGN = 6, SEMI = 7;

    public StmtLexer(TextReader r) : base(new CharBuffer(r)) { }

    public override IToken nextToken()
    {
        for (;;)
        {
            // Clears the text buffer so getText returns only this token's characters, not any
            // skipped whitespace.
            resetText();
            char c = LA(1);
            if (c == EOF_CHAR) return makeToken(Token.EOF_TYPE);
            // newline() advances the line count, so the nodes built later carry the source line
            // the tests check.
            if (c == '\n') { consume(); newline(); continue; }
            if (char.IsWhiteSpace(c)) { consume(); continue; }
            // Any character that is not a letter, digit or '=' lexes as SEMI, so "+" also ends a
            // statement.
            int type = char.IsLetter(c) ? ID : char.IsDigit(c) ? NUM : c == '=' ? ASSIGN : SEMI;
            // Only ID and NUM (4 and 5) run on, and both take letters and digits: "a1" is one ID
            // and "1a" one NUM, while "=" and ";" stay one character each.
            do consume(); while (type <= NUM && char.IsLetterOrDigit(LA(1)));
            IToken t = makeToken(type);
            t.setText(getText());
            return t;
        }
    }
}

class StmtParser : LLkParser
{
    /// <summary>
    /// The factory makes LinePragmaCommonAST nodes, whose Line the test reads after the cast.
    /// </summary>
    public StmtParser(TokenStream lexer) : base(lexer, 1) { astFactory = new LinePragmaASTFactory(); }

    public void compilation_unit()
    {
        ASTPair currentAST = ASTPair.GetInstance();
        while (LA(1) != Token.EOF_TYPE)
        {
            // Each node is created from LT(1) before match consumes that token.
            AST id = astFactory.create(LT(1)); match(StmtLexer.ID);
            AST assign = astFactory.create(LT(1)); match(StmtLexer.ASSIGN);
            AST num = astFactory.create(LT(1)); match(StmtLexer.NUM);
            match(StmtLexer.SEMI);
            // Builds '=' as the root with the name and number as children, printed as "( = a 1 )".
            astFactory.addASTChild(currentAST, astFactory.make(assign, id, num));
        }
        returnAST = currentAST.root;
        ASTPair.PutInstance(currentAST);
    }
}

class StmtParseSingleFile : ParseSingleFile
{
    public StmtParseSingleFile(string file) : base(file, file) { }
    protected override CharScanner GetLexer(TextReader reader) { return new StmtLexer(reader); }
    protected override LLkParser GetParser(CharScanner lexer) { return new StmtParser(lexer); }
    protected override void SetRealFileName(ref LLkParser parser, string realFileName) { }
    protected override void RunCompilationUnit(ref LLkParser parser) { ((StmtParser)parser).compilation_unit(); }
    /// <summary>
    /// Reports no error of its own, so the failures here are the exceptions that match throws.
    /// </summary>
    protected override bool ErrorOccured(LLkParser parser) { return false; }
}

public class ParseSingleFileTests
{
    static string Source(string text)
    {
        // The retry copies go to %TEMP%\<random>; a scratch TEMP keeps them apart.
        string temp = Path.Combine(Path.GetTempPath(), "garvilio-tests");
        Directory.CreateDirectory(temp);
        Environment.SetEnvironmentVariable("TEMP", temp);
        // The "N" format gives 32 hex digits without dashes, a new file name on each call.
        string file = Path.Combine(temp, Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllText(file, text);
        return file;
    }

    [Theory]
    [InlineData("b = = 2", 1)]  // blanked at once
    [InlineData("b = = 2;", 2)] // first left as ";", which fails again, then blanked
    public void BadLineIsBlankedAndTheFileParsedAgain(string badLine, int testedLines)
    {
        string file = Source("a = 1;\n" + badLine + "\nc = 3;\n");
        var parse = new StmtParseSingleFile(file);

        AST tree = parse.ParseFile(true).getAST();
        File.Delete(file);

        Assert.Equal(" ( = a 1 ) ( = c 3 )", tree.ToStringList());
        Assert.Equal(3, ((LinePragmaCommonAST)tree.getNextSibling()).Line);
        Assert.Equal(testedLines, parse.NumDeletedLinesInFile);
    }

    [Fact]
    public void TooManyBadLinesInARowGiveUpWithTheParseError()
    {
        string file = Source("a = 1;\n=\n=\n=\n=\n=\n=\n=\nc = 3;\n");
        var parse = new StmtParseSingleFile(file);

        var e = Assert.Throws<MismatchedTokenException>(() => parse.ParseFile(true));
        File.Delete(file);
        Assert.Equal(8, e.getLine());
    }
}
