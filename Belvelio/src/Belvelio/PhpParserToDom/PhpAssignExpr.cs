using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// An assignment: the left operand, the operator from the node text, the right operand.
    /// </summary>
    public class PhpAssignExpr : PhpExpression, IAssignExpr
    {
        /// <summary>
        /// The class an object creation on the right of the assignment being built names, else the
        /// base object type; PhpExpression.Parse records it for the variable on the left.
        /// </summary>
        public static string s_lastObjectTypeName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpAssignExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            AssignExpr graph = new AssignExpr();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssignExpr GetGraph(AssignExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // String concatenation ".=" is modelled as "+=", as PhpBinaryExpr models "." as "+".
            graph.Operator = AssignExpr.OperatorFromString(getText() == ".=" ? "+=" : getText());

            PhpAST left = getFirstChild();
            PhpAST right = left == null ? null : left.getNextSibling();
            PhpObjectCreateExpr create = right as PhpObjectCreateExpr;
            s_lastObjectTypeName = create != null && create.ClassName != null ? create.ClassName : _BaseObjectType;
            try
            {
                if (left is PhpExpression)
                    graph.Left = PhpExpression.Parse((PhpExpression)left, graph);
            }
            finally
            {
                s_lastObjectTypeName = _BaseObjectType;
            }
            if (right is PhpExpression)
                graph.Right = PhpExpression.Parse((PhpExpression)right, graph);
            return graph;
        }
    }
}
