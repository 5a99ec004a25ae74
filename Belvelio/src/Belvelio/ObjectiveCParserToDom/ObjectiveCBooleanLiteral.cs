/*
 * Maps a boolean token to a BooleanLiteral whose value comes from the token text and whose result
 * type is the built-in bool.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCBooleanLiteral : ObjectiveCPrimitiveExpr, IBooleanLiteral
	{
		public ObjectiveCBooleanLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			BooleanLiteral graph = new BooleanLiteral();
			return GetGraph(graph,father);
		}
		
		public BooleanLiteral GetGraph(BooleanLiteral graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			
			string text = getText();
			
			// The comparison ignores case, so TRUE, true, YES and yes give true. Any other text,
			// such as NO or FALSE, gives false.
			if (text.ToUpper() == "TRUE" ||  text.ToUpper() == "YES")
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
