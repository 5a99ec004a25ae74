/*
 * Builds a TernaryExpr from a conditional node: its first child gives the test, and the two
 * children after it give the true and false branches, each parsed with the TernaryExpr as father.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    public class CPPTernaryExpr : CPPExpression, ITernaryExpr
    {
        public CPPTernaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TernaryExpr graph = new TernaryExpr();
            return GetGraph(graph, father);
        }

        public TernaryExpr GetGraph(TernaryExpr graph, CSharpGraph father)
        {
            CPPAST child = null, child2 = null;
            base.GetGraph(graph, father);
            child = getFirstChild();
            // child2 keeps the first child, so the branches are found after it even when the test
            // came from inside a group.
            child2 = child;
            if (child != null)
            {
                if (child.Type == CppTokenTypes.ELIST)
                {
                    while (child.Type == CppTokenTypes.ELIST)
                    {
                        child = child.getFirstChild();
                    }
                    while (child is CPPExpression && child.getNextSibling() != null)
                    {
                        child = child.getNextSibling();
                    }
                }
            }
            if (child is CPPExpression)
            {
                graph.Test = CPPExpression.Parse((CPPExpression) child, graph);
                // E.g. children ELIST(x, y), t, f give test y, true t, false f; if t is missing or
                // not an expression, the false branch is not read either.
                child = child2.getNextSibling();
                if (child != null && child is CPPExpression)
                {
                    graph.True = CPPExpression.Parse((CPPExpression) child, graph);
                    child = child.getNextSibling();
                    if (child != null && child is CPPExpression)
                    {
                        graph.False = CPPExpression.Parse((CPPExpression) child, graph);
                    }
                }
            }
            return graph;
        }
    }
}
