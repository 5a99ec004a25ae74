/*
 * Builds a TypeOfExpr by scanning the token's children for nodes of type Type and converting each
 * one into a TypeRef.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCTypeOfExpr : ObjectiveCPrimaryExpression, ITypeOfExpr
	{
		public ObjectiveCTypeOfExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			TypeOfExpr graph = new TypeOfExpr();
			return GetGraph(graph,father);
		}
		
		public TypeOfExpr GetGraph(TypeOfExpr graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			
			for (ObjectiveCAST t = getFirstChild(); t != null; t = t.getNextSibling())
			{
				// When there are several Type children, the last one wins. When there are none,
				// graph.Type is left unset.
				if (t.Type == ObjectiveCLexerTokenTypes.Type)
				{
					graph.Type = (TypeRef) ((ObjectiveCTypeRef)t).GetGraph(graph);
				}
			}
			
			return graph;
		}
	}
}
