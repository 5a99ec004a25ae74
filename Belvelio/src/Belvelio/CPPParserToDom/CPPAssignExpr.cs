/*
 * Turns an assignment node of the C++ syntax tree into an AssignExpr: the operator comes from the
 * node's text, and its first and second children become the left and right sides. Each side is
 * handed to CPPExpression.Parse with the new AssignExpr as father, so nested nodes hang beneath
 * it.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// Child order is left then right. A group (ELIST) is searched for EXPR children, and the
    /// last one wins.
    /// </summary>
    public class CPPAssignExpr : CPPExpression, IAssignExpr
    {
        public CPPAssignExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            AssignExpr graph = new AssignExpr();
            return GetGraph(graph, father);
        }

        public AssignExpr GetGraph(AssignExpr graph, CSharpGraph father)
        {
            CPPAST leftTok = null;
            // Runs the shared expression setup first, which records father in _father before any
            // child is parsed.
            base.GetGraph(graph, father);
            graph.Operator = AssignExpr.OperatorFromString(getText());
            leftTok = getFirstChild();

            if (leftTok is CPPExpression)
            {
                graph.Left = CPPExpression.Parse((CPPExpression) leftTok, graph);
            }
            else if (leftTok.Type == CppTokenTypes.ELIST)
            {
                for (CPPAST cur = leftTok.getFirstChild(); cur != null; cur = cur.getNextSibling())
                {
                    if (cur.Type == CppTokenTypes.EXPR)
                    {
                        graph.Left = CPPExpression.Parse((CPPExpression)cur, graph);
                    }
                }
            }
            // Steps from the first child itself, so when that child was a group the right side is
            // the node after the whole group.
            leftTok = leftTok.getNextSibling();

            // A missing second child leaves Right unset rather than failing.
            if (leftTok is not null && leftTok is CPPExpression)
            {
                graph.Right = CPPExpression.Parse((CPPExpression) leftTok, graph);
            }
            else if (leftTok is not null && leftTok.Type == CppTokenTypes.ELIST)
            {
                for (CPPAST cur = leftTok.getFirstChild(); cur is not null; cur = cur.getNextSibling())
                {
                    if (cur.Type == CppTokenTypes.EXPR)
                    {
                        graph.Right = CPPExpression.Parse((CPPExpression)cur, graph);
                    }
                }
            }
            return graph;
        }
    }
}
