/*
 * Builds a SubExpr whose single inner expression is parsed from the node's first child, with the
 * SubExpr as father.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    public class CPPSubExpr : CPPExpression, ISubExpr
    {
        public CPPSubExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            SubExpr graph = new SubExpr();
            return GetGraph(graph, father);
        }

        public SubExpr GetGraph(SubExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            CPPAST child = getFirstChild();
            // In a group only the last element is used, and only if it is an expression, so
            // ELIST(a, b) gives b and ELIST(a, x) with a non-expression x gives nothing.
            if (child.Type == CppTokenTypes.ELIST)
            {
                CPPAST children;
                for (CPPAST cur = child.getFirstChild(); cur is not null; cur = children)
                {
                    children = cur.getNextSibling();
                    if (cur is CPPExpression && children == null)
                    {
                        graph.Expression = CPPExpression.Parse((CPPExpression) cur, graph);
                    }
                }
            }
            else if (child is CPPExpression)
            {
                graph.Expression = CPPExpression.Parse((CPPExpression) child, graph);
            }

            // A non-expression first child leaves Expression unset.
            return graph;
        }
    }
}
