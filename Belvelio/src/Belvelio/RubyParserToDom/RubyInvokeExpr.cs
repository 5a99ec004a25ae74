/*
 * Wraps a call target in a MethodRef under a new MethodInvokeExpr, fills the call's parameters
 * from every RubyArgs child, and registers the call as a root expression.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
    /// <summary>A call: the target built by the caller, the arguments from the argument lists among the children.</summary>
    public class RubyInvokeExpr : RubyPrimaryFollowExpression, IInvokeExpr
    {
        public RubyInvokeExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public MethodInvokeExpr ParseInvoke(Expression target)
        {
            MethodInvokeExpr graph = new MethodInvokeExpr();
            // The call takes the target's current parent as its father, and that parent is read
            // before the target is re-parented to the MethodRef below.
            GetGraph((IGraph)graph, target == null ? null : target._father);
            MethodRef mr = new MethodRef();
            mr._no = ++mno;
            mr._father = graph;
            mr.LinePragma = LinePragma;
            mr.Target = target;
            if (target != null)
                target._father = mr;
            graph.Target = mr;
            for (RubyAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child is RubyArgs)
                    ((RubyArgs)child).GetGraph(graph.Parameters, graph);
            }
            // Parameters gets the call as its parent even when no RubyArgs child was found.
            graph.Parameters._father = graph;
            AddRootExpression(graph, null, "Expression");
            return graph;
        }
    }
}
