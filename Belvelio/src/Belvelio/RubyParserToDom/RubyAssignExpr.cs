/*
 * Builds an AssignExpr from an assignment node. The operator is parsed from the node's own text.
 * The first child becomes the left operand and its next sibling the right, each converted by
 * RubyExpression.Parse with the new graph as parent.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
    /// <summary>An assignment: the left operand, the operator from the node text, the right operand.</summary>
    public class RubyAssignExpr : RubyExpression, IAssignExpr
    {
        public RubyAssignExpr(antlr.BaseAST tok)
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
            base.GetGraph(graph, father);
            graph.Operator = AssignExpr.OperatorFromString(getText());
            RubyAST left = getFirstChild();
            // A node with no children leaves both operands null. A child that is not a
            // RubyExpression leaves its side of the graph unset rather than failing.
            RubyAST right = left == null ? null : left.getNextSibling();
            if (left is RubyExpression)
                graph.Left = RubyExpression.Parse((RubyExpression)left, graph);
            if (right is RubyExpression)
                graph.Right = RubyExpression.Parse((RubyExpression)right, graph);
            return graph;
        }
    }
}
