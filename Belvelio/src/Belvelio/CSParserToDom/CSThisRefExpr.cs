/*
 * Turns a this-reference node into a ThisRef graph node, setting only what the base GetGraph
 * fills; the typed overload accepts a node the caller created.
 */
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSThisRefExpr : CSPrimaryExpression,IThisRefExpr
	{
		public CSThisRefExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ThisRef v = new ThisRef();
			return GetGraph(v,father);
		}

		public ThisRef GetGraph(ThisRef graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			return graph;
		}
    }
}
