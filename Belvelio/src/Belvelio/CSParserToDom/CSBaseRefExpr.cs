/*
 * Turns a base-reference parse node into a BaseRef graph node, setting only the fields the base
 * GetGraph fills; the typed overload lets a caller pass a node it already created.
 */
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSBaseRefExpr : CSPrimaryExpression,IBaseRefExpr
	{
		public CSBaseRefExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			BaseRef v = new BaseRef();
			return GetGraph(v,father);
		}

		public BaseRef GetGraph(BaseRef graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			return graph;
		}
    }
}
