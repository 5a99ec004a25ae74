/*
 * Marks a try node in the tree; asking it for a graph by parent alone throws
 * MethodAccessException.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptTryStmt : JavascriptAST, ITryStmt
    {
        public JavascriptTryStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on TryStmt");
        }
    }
}
