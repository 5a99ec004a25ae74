/*
 * Turns a this-reference token into an empty ThisRef node. The untyped GetGraph creates it, and
 * the typed overload only applies the common setup from the base class.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCThisRefExpr : ObjectiveCPrimaryExpression, IThisRefExpr
	{
		public ObjectiveCThisRefExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			ThisRef graph = new ThisRef();
			
			return GetGraph(graph,father);
		}
		
		public ThisRef GetGraph(ThisRef graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			
			return graph;
		}
	}
}
