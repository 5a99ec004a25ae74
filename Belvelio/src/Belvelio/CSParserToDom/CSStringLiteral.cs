/*
 * Turns a string literal node into a StringLiteral whose Value is the node text as it stands, with
 * no escape processing here, and whose ResultType is the built-in string definition.
 */
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSStringLiteral : CSPrimitiveExpr,IStringLiteral
	{
		public CSStringLiteral(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			StringLiteral graph = new StringLiteral();
			return GetGraph(graph,father);
		}

		public StringLiteral GetGraph(StringLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Value = getText();
			graph.ResultType = AddBuiltInDefinition("string"); // Due to output of graph in CxPluginLibrary
			return graph;
		}
    }
}
