/*
 * Turns a boolean literal parse node into a BooleanLiteral whose ResultType is the built-in bool
 * definition.
 */
using System;
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSBooleanLiteral : CSPrimitiveExpr,IBooleanLiteral
	{
		public CSBooleanLiteral(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			BooleanLiteral graph = new BooleanLiteral();
			return GetGraph(graph,father);
		}

		public BooleanLiteral GetGraph(BooleanLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			string dataValue = this.getText();
			// The match ignores case, so "True" or "TRUE" gives true, and any other text, "false"
			// included, gives false.
			if (dataValue.ToUpper() == "TRUE")
			{
				graph.Value = true;
			}
			else
			{
				graph.Value = false;
			}
			graph.ResultType = AddBuiltInDefinition("bool"); 

			return graph;
		}
    }
}
