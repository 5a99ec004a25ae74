/*
 * Builds a CastExpr from a cast node by walking its children in order until an operand is found.
 * nxtChild is a single saved resume point: descending into a block or type definition saves where
 * to continue, and when the inner children run out the walk jumps back there once and clears it.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// Walks the children: TYPE gives the target type, and the first expression found becomes the
    /// operand; OBJBLOCK, CLASS_DEF, STRUCT_DEF, UNION_DEF and ENUM_DEF are descended into.
    /// </summary>
    public class CPPCastExpr : CPPExpression, ICastExpr
    {
        public CPPCastExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CastExpr graph = new CastExpr();
            return GetGraph(graph, father);
        }

        public CastExpr GetGraph(CastExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            CPPAST child = getFirstChild();
            CPPAST nxtChild = null;
            while (child is not null)
            {
                if (child.Type == CppTokenTypes.TYPE)
                {
                    // A TYPE child is cast to CPPTypeRef; a later TYPE child replaces an earlier
                    // target type.
                    graph.TargetType = (TypeRef)((CPPTypeRef)child).GetGraph(graph);
                }
                else if (child is CPPSubExpr)
                {
                    // The sub-expression's first child is parsed in its place, and the walk goes
                    // on so that a following member access can be built on it.
                    graph.Expression =
                        CPPExpression.Parse((CPPExpression)child.getFirstChild(), graph);
                }
                else if (graph.Expression is not null && child is CPPMemberAccessExpr)
                {
                    // A member access after an operand is built on that operand; the result is
                    // re-parented to the cast and ends the walk.
                    graph.Expression = ((CPPMemberAccessExpr)child).ParseMemberAccess(graph.Expression);
                    graph.Expression._father = graph;
                    break;
                }
                else if (child is CPPExpression)
                {
                    // Any other expression, including a member access with no operand before it,
                    // is parsed here and ends the walk.
                    graph.Expression = CPPExpression.Parse((CPPExpression)child, graph);
                    break;
                }
                else if (child.Type == CppTokenTypes.ELIST)
                {
                    CPPAST forChild1 = child.getFirstChild();
                    while (forChild1 is not null)
                    {
                        CPPAST forChild2 = forChild1.getNextSibling();
                        // Only the group's last element is used, and only if it is an expression;
                        // the group always ends the walk.
                        if (forChild1 is CPPExpression && forChild2 == null)
                        {
                            graph.Expression =
                                CPPExpression.Parse((CPPExpression)forChild1, graph);
                        }
                        forChild1 = forChild2;
                    }
                    break;
                }
                else if (child.Type == CppTokenTypes.OBJBLOCK)
                {
                    // OBJBLOCK keeps the first saved resume point, so nested descents return to the
                    // outermost sibling.
                    if (nxtChild is null)
                    {
                        nxtChild = child.getNextSibling();
                    }
                    child = child.getFirstChild();
                    continue;
                }
                else if (child.Type == CppTokenTypes.STRUCT_DEF || 
                         child.Type == CppTokenTypes.CLASS_DEF ||
                         child.Type == CppTokenTypes.ENUM_DEF ||
                         child.Type == CppTokenTypes.UNION_DEF)
                {
                    // Unlike OBJBLOCK, each definition overwrites the resume point, so the walk
                    // resumes after the innermost definition entered.
                    nxtChild = child.getNextSibling();
                    child = child.getFirstChild();
                    continue;
                }
                child = child.getNextSibling();
                if (child is null) {
                    child = nxtChild;
                    nxtChild = null;
                }
            }
            return graph;
        }
    }
}
