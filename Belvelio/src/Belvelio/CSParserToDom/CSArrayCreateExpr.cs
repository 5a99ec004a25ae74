/*
 * Builds an ArrayCreateExpr node from an array-creation parse subtree in one pass over its
 * children. A type child sets CreateType, a child read through CSIndexerExpr fills Sizes, and an
 * initializer child or loose expression children fill Initializer. Rank children add
 * RankSpecifiers. After the walk, DimensionCount is taken from the number of sizes and may be
 * raised to the initializer's nesting depth.
 */
using System;
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Plugin;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSArrayCreateExpr : CSPrimaryExpression,IArrayCreateExpr
	{
		public CSArrayCreateExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ArrayCreateExpr v = new ArrayCreateExpr();
			return GetGraph(v,father);
		}

		public ArrayCreateExpr GetGraph(ArrayCreateExpr graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST _ast = this.getFirstChild();
			while (_ast != null)
			{
				if (_ast is CSBuiltInType || _ast is CSQualIdent)
				{
					graph.CreateType = (TypeRef)new CSTypeRef(_ast._tok).GetGraph(graph);
				}
				else if (_ast.Type == 24)
				{
					new CSIndexerExpr(_ast._tok).ParseIndexerSizes(graph.Sizes);
					// Sizes belongs to this node, so its parent link is pointed back at graph
					// after it is filled.
					graph.Sizes._father = graph;
				}
				else if (_ast is CSArrayInitExpr)
				{
					graph.Initializer = (ArrayInitializer)((CSArrayInitExpr)_ast).GetGraph(graph);
				}
				else if (_ast is CSExpression)
				{
					// Loose expression children share one initializer, created on the first of
					// them; for three children 1, 2 and 3, it ends with three values.
					if (graph.Initializer == null)
					{
						graph.Initializer = new ArrayInitializer();
						graph.Initializer._father = graph;
					}
					graph.Initializer.InitialValues.Add(CSExpression.Parse((CSExpression)_ast,graph));
				}
				else if (_ast is CSArrayRankExpr)
				{
					RankSpecifier rk = new RankSpecifier();
					// The node text is read as the dimension count, and int.Parse throws
					// FormatException on text that is not a number.
					rk.Dimensions = int.Parse(_ast.getText());
					rk._father = graph;
					graph.RankSpecifiers.Add(rk);

				}
				else if (_ast.Type == 34)
				{
					RankSpecifier rk = new RankSpecifier();
					rk.Dimensions = int.Parse(_ast.getText());
					rk._father = graph;
					graph.RankSpecifiers.Add(rk);
				}


				_ast = _ast.getNextSibling();
			}

			graph.DimensionCount = graph.Sizes.Count;
			if(graph.Initializer != null && graph.Initializer.InitialValues.Count >0)
			{
				// For a nested initializer such as {{1,2},{3,4},{5,6}}, the count is raised to the
				// nesting depth, here 2, when that exceeds the sizes.
				if(graph.Initializer.InitialValues[0] as ArrayInitializer != null || graph.Initializer.InitialValues[0] as ArrayCreateExpr != null)
				{
					int depth = InitializerDepth(graph.Initializer);
					if (depth > graph.DimensionCount)
						graph.DimensionCount = depth;
				}
			}

			return graph;
		}
    }
}
