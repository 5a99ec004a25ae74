/*
 * Marks a finally node in the parsed tree. Asking it for a graph by parent alone throws, so a
 * finally graph is made only through the two-argument call that the try statement uses.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptFinallyStmt : JavascriptAST, IFinallyStmt
    {
        public JavascriptFinallyStmt(BaseAST tok) : base(tok) { }
       
        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on FinallyStmt");
        }
    }
}
