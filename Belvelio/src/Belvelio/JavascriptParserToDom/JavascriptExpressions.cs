/*
 * Defines an AST node type with no graph of its own: any call to GetGraph throws
 * MethodAccessException.
 */
using System;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptExpressions : JavascriptAST, Belvelio.ParserToDom.IExpressions
    {
        public JavascriptExpressions(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Expressions");
        }
    }
}
