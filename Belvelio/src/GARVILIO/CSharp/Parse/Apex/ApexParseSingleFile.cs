/*
 * Plugs the Apex grammar into the shared ParseSingleFile flow by supplying an ApexLexer over the
 * reader and an ApexRecognizer over that lexer, then forwarding the file name, the
 * compilation-unit run and the error flag to the recognizer.
 */
using System.IO;
using antlr;

namespace GARVILIO.CSharp.Parse.Apex
{
    class ApexParseSingleFile : ParseSingleFile
    {
        public ApexParseSingleFile(string fileName, string preProcessedFile) : base(fileName, preProcessedFile) { }
        protected override CharScanner GetLexer(TextReader reader) { return new ApexLexer(reader); }
        protected override LLkParser GetParser(CharScanner lexer) { return new ApexRecognizer(lexer); }
        /// <summary>
        /// These casts assume the parser came from GetParser; any other LLkParser makes "as" return
        /// null, and the member access throws NullReferenceException.
        /// </summary>
        protected override void SetRealFileName(ref LLkParser parser, string realFileName) { (parser as ApexRecognizer).RealFileName = realFileName; }
        protected override void RunCompilationUnit(ref LLkParser parser) { (parser as ApexRecognizer).compilationUnit(); }
        protected override bool ErrorOccured(LLkParser parser) { return (parser as ApexRecognizer).ErrorOccured; }

    } // end class ApexParseSingleFile
} // end namespace GARVILIO.CSharp.Parse.Apex
