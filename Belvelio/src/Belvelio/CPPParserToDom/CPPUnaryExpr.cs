/*
 * Builds a UnaryExpr from a unary operator node: the operator from its text and the single
 * operand, stored as Right, from the first child that yields an expression.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    public class CPPUnaryExpr : CPPExpression, IUnaryExpr
    {
        public CPPUnaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            UnaryExpr graph = new UnaryExpr();
            return GetGraph(graph, father);
        }

        public UnaryExpr GetGraph(UnaryExpr graph, CSharpGraph father)
        {
            CPPAST latestChild = null;
            base.GetGraph(graph, father);
            graph.Operator = UnaryExpr.OperatorFromString(getText());
            latestChild = getFirstChild();
            while (latestChild != null)
            {
                if (latestChild.Type == CppTokenTypes.ELIST)
                {
                    // Groups are unwrapped to their last consecutive expression, so ELIST(a, b)
                    // gives b.
                    while (latestChild.Type == CppTokenTypes.ELIST)
                    {
                        latestChild = latestChild.getFirstChild();
                    }
                    while (latestChild is CPPExpression && latestChild.getNextSibling() != null)
                    {
                        latestChild = latestChild.getNextSibling();
                    }
                }

                if (latestChild is CPPExpression)
                {
                    graph.Right = CPPExpression.Parse((CPPExpression)latestChild, graph);
                    // Only the first operand found is used.
                    break;
                }
                // After a group descent that ended on a non-expression, the walk continues from
                // there inside the group, not after it.
                latestChild = latestChild.getNextSibling();
            }

            return graph;
        }
    }
}
