/*
 * Turns an identifier node into an UnknownReference named by the node text and registers that name
 * through AddSymbol. Instead of calling base.GetGraph, it sets the parent and the line position
 * itself.
 */
using antlr;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Plugin;
using Log = Belvelio.Log;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CSParserToDom
{
    public class CSIdent : CSPrimaryExpression,IIdent
    {
		public CSIdent(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			UnknownReference graph = new UnknownReference();
			graph.VariableName = this.getText();
            graph._father = father;
			graph.LinePragma = LinePragma;
			AddSymbol(graph, graph.VariableName);

			return graph;
		}
    }
}
