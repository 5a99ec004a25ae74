/*
 * Turns a simple identifier node into a Dom.UnknownReference carrying the identifier text, father
 * and position. It registers the reference under that name with AddSymbol. GetName just returns a
 * node's text.
 */
using Belvelio.Parser.Apex;

namespace Belvelio.ApexParserToDom
{
	public class ApexIdent : Belvelio.ApexParserToDom.ApexPrimaryExpression,Belvelio.ParserToDom.IIdent,Belvelio.ParserToDom.IPrimaryExpression
	{
		public ApexIdent(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Belvelio.Dom.UnknownReference graph = new Belvelio.Dom.UnknownReference();
			graph.VariableName = this.getText();
			// Father and position are assigned here directly, since this override does not call
			// base.GetGraph.
			graph._father = father;
			graph.LinePragma = LinePragma;
			AddSymbol(graph,graph.VariableName);
			return graph;
		}
	
		public static string GetName(ApexIdent qiTok)
		{
			return qiTok.getText();
		}
	}
}
