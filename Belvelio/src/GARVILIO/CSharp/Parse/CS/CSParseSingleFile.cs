/*
 * Plugs the C# lexer and parser into the generic single-file parsing base class by overriding its
 * factory and hook methods. GetLexer builds a CSLexer over a reader and GetParser wraps that lexer
 * in a CSParser. The remaining overrides cast the generic antlr parser back to CSParser to set the
 * real file name, run the compilation_unit rule and read the error flag.
 */
using System.IO;
using antlr;
using CodeCritic.Parser;

namespace GARVILIO.CSharp.Parse.CS
{
    /// <summary>
    /// Basic parsing class for C# files.
    /// Will process a single file.
    /// </summary>
    class CSParseSingleFile : ParseSingleFile
    {
        #region Constructors

        /// <summary>
        /// Base constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CSParseSingleFile(string fileName, string preProcessedFile)
            : base(fileName, preProcessedFile)
        { }
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override CharScanner GetLexer(TextReader reader)
        {
            return new CSLexer(reader);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override LLkParser GetParser(CharScanner lexer)
        {
            // The cast requires a CSLexer such as the one GetLexer returns; any other CharScanner
            // throws InvalidCastException.
            return new CSParser((CSLexer)lexer);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SetRealFileName(ref LLkParser parser, string realFileName)
        {
            ((CSParser)parser).RealFileName = realFileName;
        }

        /// <summary>
        /// Parsing starts at the compilation_unit rule; like the other hooks, this needs a parser
        /// created by GetParser or the cast fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void RunCompilationUnit(ref LLkParser parser)
        {
            ((CSParser)parser).compilation_unit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool ErrorOccured(LLkParser parser)
        {
            // Reports the CSParser's ErrorOccured flag as the result, so the value is only
            // meaningful once RunCompilationUnit has run.
            return ((CSParser)parser).ErrorOccured;

        }
    }
}
