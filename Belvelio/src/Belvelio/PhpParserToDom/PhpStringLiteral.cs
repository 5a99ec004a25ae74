/*
 * Converts a string-literal parse node into a StringLiteral typed as the built-in String. Value
 * comes from the token text, or for heredoc and nowdoc nodes from the first child's text.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;

namespace Belvelio.PhpParserToDom
{
	public class PhpStringLiteral: PhpPrimitiveExpr, IStringLiteral
	{
		public PhpStringLiteral(antlr.BaseAST tok): base(tok)
		{
		}
		
		override public IGraph GetGraph(CSharpGraph father)
		{
			StringLiteral graph = new StringLiteral();
			return GetGraph(graph, father);
		}
		
		public StringLiteral GetGraph(StringLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			graph.Value = getText();
			
			if (Type == PhpParser.HEREDOC_CONST || Type == PhpParser.NOWDOC_CONST)
			{
				if (getFirstChild() != null)
				{
					graph.Value = getFirstChild().getText();
					graph.LinePragma.Length = graph.Value.Length;
				}
			}
			
			// Every kind except nowdoc gets two more columns of length, e.g. a 5-character heredoc
			// body ends with length 7.
			if (Type != PhpParser.NOWDOC_CONST) 
			{
				graph.LinePragma.Length = graph.LinePragma.Length + 2;
			}
			
			graph.ResultType = this.AddBuiltInDefinition("String");
			
			return graph;
		}
	}
}
