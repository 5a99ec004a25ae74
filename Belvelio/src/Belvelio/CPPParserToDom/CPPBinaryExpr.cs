/*
 * Builds a BinaryExpr from a binary operator node: the operator from its text, the left operand
 * from its first child and the right operand from the next child. A group (ELIST) is unwrapped
 * down through nested groups, then moved along to its last expression, so for children ELIST(a, b)
 * and c the left operand is b and the right is c.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    public class CPPBinaryExpr : CPPExpression, IBinaryExpr
    {
        public CPPBinaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            BinaryExpr graph = new BinaryExpr();
            return GetGraph(graph, father);
        }

        public BinaryExpr GetGraph(BinaryExpr graph, CSharpGraph father)
        {
            CPPAST leftTok = null, qf = null;
            base.GetGraph(graph, father);
            graph.Operator = BinaryExpr.OperatorFromString(getText());
            leftTok = getFirstChild();
            qf = null;

            // A node with no children yields only the operator, with both operands unset.
            if (leftTok == null)
            {
                return graph;
            }

            if (leftTok.Type == CppTokenTypes.ELIST)
            {
                // qf keeps the outer group so the right operand is looked for after the group, not
                // after the element picked inside it.
                qf = leftTok;
                while (leftTok.Type == CppTokenTypes.ELIST)
                {
                    leftTok = leftTok.getFirstChild();
                }
                // Stops early on a non-expression sibling; the check below then leaves that side
                // unset.
                while (leftTok is CPPExpression &&  leftTok.getNextSibling() != null)
                {
                    leftTok = leftTok.getNextSibling();
                }
            }

            if (leftTok is CPPExpression)
            {
                graph.Left = CPPExpression.Parse((CPPExpression) leftTok, graph);
            }

            if (qf != null)
            {
                leftTok = qf;
            }

            leftTok = leftTok.getNextSibling();
            if (leftTok != null)
            {
                if (leftTok.Type == CppTokenTypes.ELIST)
                {
                    while (leftTok.Type == CppTokenTypes.ELIST)
                    {
                        leftTok = leftTok.getFirstChild();
                    }
                    while (leftTok is CPPExpression && leftTok.getNextSibling() != null)
                    {
                        leftTok = leftTok.getNextSibling();
                    }
                }

                if (leftTok is CPPExpression)
                {
                    graph.Right = CPPExpression.Parse((CPPExpression) leftTok, graph);
                }
            }

            return graph;
        }
    }
}
