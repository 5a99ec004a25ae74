/*
 * An increment node that behaves exactly as the statement-list base it extends.
 */
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptIncStmt : JavascriptStatements, IIncStmt
    {
        public JavascriptIncStmt(BaseAST tok) : base(tok) { }
    }
}
