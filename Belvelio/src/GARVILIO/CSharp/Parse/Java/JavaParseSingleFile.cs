/*
 * Supplies the Java pieces of a single-file parse: a JavaLexer over the reader, a JavaRecognizer
 * over that lexer, and hooks that set the real file name, run compilationUnit and read its error
 * flag.
 */
using System.IO;
using System.Windows.Forms;

using antlr;
using antlr.collections;

using GARVILIO;

namespace GARVILIO.CSharp.Parse.Java {
    internal class JavaParseSingleFile : ParseSingleFile {
    
        public JavaParseSingleFile(string fileName, string preProcessedFile)
                : base(fileName, preProcessedFile) {
            ;
        }

        protected override CharScanner GetLexer(System.IO.TextReader reader) {
            return new JavaLexer(reader);
        }

        protected override LLkParser GetParser(CharScanner lexer) {
            // The cast needs the lexer built by GetLexer; any other scanner type throws
            // InvalidCastException.
            return new JavaRecognizer((JavaLexer)lexer);
        }

        protected override void SetRealFileName(ref LLkParser parser, string realFileName) {
            ((JavaRecognizer)parser).RealFileName = realFileName;
        }

        protected override void RunCompilationUnit(ref LLkParser parser) {
            ((JavaRecognizer)parser).compilationUnit();
        }

        /// <summary>
        /// Reads the recognizer's own error flag.
        /// </summary>
        protected override bool ErrorOccured(LLkParser parser) {
            return ((JavaRecognizer)parser).ErrorOccured;
        }
    }
}
