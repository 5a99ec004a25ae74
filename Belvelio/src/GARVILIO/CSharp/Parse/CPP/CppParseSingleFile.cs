/*
 * Does for C++ what the Apex variant does, wiring a CppLexer and a CppRecognizer into the shared
 * ParseSingleFile steps and forwarding the file name, the compilation-unit run and the error flag
 * to the recognizer.
 */
using System.IO;
using antlr;

namespace GARVILIO.CSharp.Parse.CPP
{
    class CppParseSingleFile : ParseSingleFile
    {
        public CppParseSingleFile(string fileName, string preProcessedFile) : base(fileName, preProcessedFile) { }
        protected override CharScanner GetLexer(TextReader reader) { return new CppLexer(reader); }
        protected override LLkParser GetParser(CharScanner lexer) { return new CppRecognizer(lexer); } 
        /// <summary>
        /// Each cast here relies on the parser being the CppRecognizer built by GetParser; a
        /// different LLkParser yields null and then a NullReferenceException.
        /// </summary>
        protected override void SetRealFileName(ref LLkParser parser, string realFileName) { (parser as CppRecognizer).RealFileName = realFileName; }
        protected override void RunCompilationUnit(ref LLkParser parser) { (parser as CppRecognizer).compilationUnit(); }
        protected override bool ErrorOccured(LLkParser parser) { return (parser as CppRecognizer).ErrorOccured; }

    } // end class CppParseSingleFile
} // end namespace GARVILIO.CSharp.Parse.CPP
