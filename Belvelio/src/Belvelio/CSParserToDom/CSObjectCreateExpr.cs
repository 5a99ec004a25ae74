/*
 * Builds an ObjectCreateExpr from an object-creation parse subtree. The argument list child fills
 * Parameters, and a type reference, qualified name or built-in type child sets CreateType.
 * Afterwards it attaches an empty constructor Definition, registers the node through
 * AddRootExpression, and narrows the position to the type name.
 */
using System;
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSObjectCreateExpr : CSPrimaryExpression,IObjectCreateExpr
	{
		public CSObjectCreateExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ObjectCreateExpr v = new ObjectCreateExpr();
			return GetGraph(v,father);
		}

		public ObjectCreateExpr GetGraph(ObjectCreateExpr graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST _ast = this.getFirstChild();
			while (_ast != null)
			{
				if (_ast.Type == CSharpTokenTypes.EXPR_LIST)
				{
					((CSArgs)_ast).GetGraph(graph.Parameters, graph);
				}
				else if (_ast.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					graph.CreateType = (TypeRef)((CSTypeRef)_ast).GetGraph(graph);
				}
				else if (_ast is CSQualIdent)
				{
					graph.CreateType = (TypeRef)new CSTypeRef(_ast._tok).GetGraph(graph);
				}
				else if (_ast is CSBuiltInType)
				{
					graph.CreateType = (TypeRef)new CSTypeRef(_ast._tok).GetGraph(graph);
				}

				_ast = _ast.getNextSibling();
			}

			graph.ConstructorDefinition = new Definition();
			AddRootExpression(graph, graph.GetType(), "InitExpression");

			graph.LinePragma = LinePragma;
			// With a type name, the position becomes that name's span; for a type named Foo,
			// Column moves back 3 and Length becomes 3.
			if (graph.CreateType != null && graph.CreateType.TypeName != null)
			{
				graph.LinePragma.Length = graph.CreateType.TypeName.Length;
				graph.LinePragma.Column -= graph.CreateType.TypeName.Length;
			}
			return graph;
		}
    }
}
