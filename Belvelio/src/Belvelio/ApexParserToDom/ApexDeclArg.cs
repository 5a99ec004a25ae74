/*
 * Converts a parameter declaration node into a Dom.ParamDecl by dispatching on each child's token
 * type. The children supply the type, the name and its position, the params modifier, annotations,
 * and ref or out direction. Once all children are read, the name and type are registered as one
 * definition through AddDefinition.
 */
using System;
using Belvelio.Parser.Apex;

namespace Belvelio.ApexParserToDom
{	
	public class ApexDeclArg : Belvelio.ApexParserToDom.ApexExpression,Belvelio.ParserToDom.IDeclArg
	{
		public ApexDeclArg(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.ParamDecl graph = new Belvelio.Dom.ParamDecl();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.ParamDecl GetGraph(Belvelio.Dom.ParamDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph,father);
			for(ApexAST t = getFirstChild();t != null;t = t.getNextSibling())
			{
				if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.TYPE_REF)
				{
					graph.Type = (Belvelio.Dom.TypeRef)((ApexTypeRef)t).GetGraph(graph);
				}
				else if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.IDENT)
				{
					graph.Name = t.getText();
					// The identifier token's position replaces any position set earlier by
					// base.GetGraph, so the declaration points at its name.
					graph.LinePragma = t.LinePragma;
				}
				else if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.MODIFIERS)
				{
					// Only the first modifier child is checked, and only the exact, case-sensitive
					// text "params" sets IsParams.
					ApexAST modifier = t.getFirstChild();
					if(modifier != null)
					{
						if(modifier.getText() == "params")
							graph.IsParams = true;
					}
				}
				else if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.ANNOTATION)
					((ApexCustomAttributes)t).GetGraph(graph.CustomAttributes, graph);
				else if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_ref)
					graph.Direction = Belvelio.Dom.ParamDirection.Ref;
				else if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_out)
					graph.Direction = Belvelio.Dom.ParamDirection.Out;
			}
			// This runs after the loop so it sees the final Name and Type. With no IDENT or
			// TYPE_REF child, those values are passed on as they stand.
			AddDefinition(graph, graph.Name, graph.Type);
			return graph;
		}
	}
}
