/*
 * Turns a base-reference token into an empty BaseRef graph node. The untyped GetGraph creates the
 * node, and the typed overload only applies the common setup from the base class.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCBaseRefExpr : ObjectiveCPrimaryExpression, IBaseRefExpr
	{
		public ObjectiveCBaseRefExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		public override IGraph GetGraph(CSharpGraph father)
		{
			BaseRef graph = new BaseRef();			
			return GetGraph(graph,father);
		}
		public BaseRef GetGraph(BaseRef graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			
			return graph;
		}
	}
}
