/*
 * Builds a ReturnStmt graph node whose returned expression is parsed from the expression child and
 * then recorded as a root expression; no scope is opened.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptReturnStmt : JavascriptStatement, IReturnStmt
    {
        public JavascriptReturnStmt(BaseAST tok) : base(tok) { }


        public override IGraph GetGraph(CSharpGraph father)
        {
            ReturnStmt graph = new ReturnStmt();
            return GetGraph(graph, father);
        }
        
        public ReturnStmt GetGraph(ReturnStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
   
            while (child != null)
            {
                 if (child.Type == JavascriptTokenTypes.EXPR)
                {
                    graph.Expression = JavascriptExpression.Parse((JavascriptExpression)child, graph);
                }
                child = child.getNextSibling();
            }
            // This runs even when no expression child was found, so a node without one passes an
            // unset Expression.
            AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            return graph;
        }
    }
}
