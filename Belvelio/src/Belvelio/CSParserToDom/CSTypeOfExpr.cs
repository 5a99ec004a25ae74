/*
 * Turns a typeof parse node into a TypeOfExpr whose Type is built from its TYPE_REF child; other
 * children are ignored.
 */
using System;
using Belvelio.ParserToDom;
using Plugin;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSTypeOfExpr : CSPrimaryExpression,ITypeOfExpr
	{
		public CSTypeOfExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			TypeOfExpr v = new TypeOfExpr();
			return GetGraph(v,father);
		}

		public TypeOfExpr GetGraph(TypeOfExpr graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST _ast = this.getFirstChild();
			while (_ast != null)
			{
				// If several TYPE_REF children appear, the last one wins; with none, Type stays as
				// the base call left it.
				if (_ast.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					graph.Type = (TypeRef)((CSTypeRef)_ast).GetGraph(graph);
				}
				_ast = _ast.getNextSibling();
			}

			return graph;
		}
    }
}
