/*
 * Maps a string token to a StringLiteral whose value is the token text exactly as getText returns
 * it, with no unescaping. The result type is the built-in String definition.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCStringLiteral : ObjectiveCPrimitiveExpr, IStringLiteral
	{
		public ObjectiveCStringLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			StringLiteral graph = new StringLiteral();
			return GetGraph(graph,father);
		}
		
		public StringLiteral GetGraph(StringLiteral graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			
			graph.Value = getText();
			graph.ResultType = AddBuiltInDefinition("String"); //System.String ;
			return graph;
		}
	}
}
