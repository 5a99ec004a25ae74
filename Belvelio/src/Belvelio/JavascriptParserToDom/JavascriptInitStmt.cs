/*
 * An init node that behaves exactly as its statement-list base, adding no members.
 */
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptInitStmt : JavascriptStatements, IInitStmt
    {
        public JavascriptInitStmt(antlr.BaseAST tok) : base(tok) { }
    }
}
