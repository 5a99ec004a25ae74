using GARVILIO.CSharp;
using GARVILIO.CSharp.Parse;
using System.IO;

namespace GARVILIO.CSharp.Parse.Php
{
internal class PhpParseSingleFile : ParseSingleFile
{
    /// <summary>
    /// Constructor - note new parameter for preprocessed file. This is because we need to refer to the original file for error reporting, but we also need the pre-processed file because
    /// not all the code needs parsing. This allows languages to do more intricate manipulation of code.
    /// </summary>
    /// <param name="fileName">The original unprocessed file.</param>
    /// <param name="preProcessedFile">Pre-processed file.</param>
    public PhpParseSingleFile(string fileName, string preProcessedFile)
        : base(fileName, preProcessedFile)
    {
    }

    /// <summary>
    /// The parser built in GetParser expects this exact lexer type.
    /// </summary>
    protected override antlr.CharScanner GetLexer(TextReader reader)
    {
        return new PHPLexer(reader);
    }

    protected override antlr.LLkParser GetParser(antlr.CharScanner lexer)
    {
        // The "as" casts here and below yield null if the object is not the PHP type. The failure
        // then only shows as a NullReferenceException when the parser is used.
        return new PhpParser(lexer as PHPLexer);
    }
    
    protected override void SetRealFileName(ref antlr.LLkParser parser, string realFileName)
    {
        (parser as PhpParser).RealFileName = realFileName;
    }

    /// <summary>
    /// The PHP grammar's entry rule is compilationUnit. The parse happens here, and the error flag
    /// is read afterwards.
    /// </summary>
    protected override void RunCompilationUnit(ref antlr.LLkParser parser)
    {
        (parser as PhpParser).compilationUnit();
    }

    protected override bool ErrorOccured(antlr.LLkParser parser)
    {
        return (parser as PhpParser).ErrorOccured;
    }
}
}
