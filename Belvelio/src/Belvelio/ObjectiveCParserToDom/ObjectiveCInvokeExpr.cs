/*
 * Turns a method-call node that follows an already parsed target into a MethodInvokeExpr. The
 * target is wrapped in a MethodRef, and arguments come from each ObjectiveCArgs child, appended in
 * order.
 */
using Belvelio.Dom;
using antlr;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCInvokeExpr:ObjectiveCPrimaryFollowExpression, Belvelio.ParserToDom.IInvokeExpr
	{
		public ObjectiveCInvokeExpr(antlr.BaseAST tok): base(tok)
		{
		}

		public Belvelio.Dom.MethodInvokeExpr ParseInvoke(Belvelio.Dom.Expression targ)
        {            
			MethodInvokeExpr graph = new MethodInvokeExpr();
            MethodRef refer = new MethodRef();            
            targ._father = refer;
            refer._father = graph;
            refer.Target = targ;
            
            graph.Target = refer;
			for (ObjectiveCAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				// Several Args children all append to the same parameter list.
				if (child is ObjectiveCArgs)
				{
					((ObjectiveCArgs)child).GetGraph(graph.Parameters, graph);
				}
			}            

			graph.LinePragma = LinePragma;
			return graph;
		}
	}
}
