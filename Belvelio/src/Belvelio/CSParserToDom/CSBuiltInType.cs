/*
 * Turns a built-in type keyword node into a BuiltInType whose TypeName is the node text.
 */
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSBuiltInType : CSPrimaryExpression,IBuiltInType
	{
		public CSBuiltInType(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			BuiltInType v = new BuiltInType();
			return GetGraph(v,father);
		}

		public BuiltInType GetGraph(BuiltInType graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			graph.TypeName = this.getText();
			// The definition is looked up by that same text, so a node reading "int" gets the int
			// definition.
			graph.Definition = AddBuiltInDefinition(graph.TypeName);

			return graph;
		}
    }
}
