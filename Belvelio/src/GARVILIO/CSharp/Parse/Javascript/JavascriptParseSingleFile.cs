/*
 * Provides the JavaScript pieces that the ParseSingleFile base class calls: a lexer over the
 * reader, a parser built on that lexer, and a run of the parser's translation_unit rule.
 */
using System.IO;
using antlr;


namespace GARVILIO.CSharp.Parse.Javascript
{
    class JavascriptParseSingleFile : ParseSingleFile
    {
        public JavascriptParseSingleFile(string fileName, string preProcessedFile)
            : base(fileName, preProcessedFile)
        {
        }

        protected override CharScanner GetLexer(TextReader reader)
        {
            return new JavascriptLexer(reader);
        }

        protected override LLkParser GetParser(CharScanner lexer)
        {
            // Node class and factory are both set to CxASTNode before initializeASTFactory runs,
            // so the tree is built from that node type.
            JavascriptParserWrapper csParser = new JavascriptParserWrapper((TokenStream)lexer, true);
            csParser.setASTNodeClass(typeof(CxASTNode).FullName);
            LinePragmaASTFactory factory = new LinePragmaASTFactory();
            factory.setASTNodeType(typeof(CxASTNode).FullName);
            csParser.setASTFactory(factory);
            JavascriptParser.initializeASTFactory(csParser.getASTFactory());
            return csParser;
        }

        /// <summary>
        /// Left empty, so the real file name is never passed to the parser.
        /// </summary>
        protected override void SetRealFileName(ref LLkParser parser, string realFileName)
        {

        }

        protected override void RunCompilationUnit(ref LLkParser parser)
        {
            JavascriptParserWrapper o = (JavascriptParserWrapper)parser;
            o.translation_unit();

        }

        protected override bool ErrorOccured(LLkParser parser)
        {
            // Returns false whatever the parser's state, so this check never reports an error.
            return false;
        }

    }
}
