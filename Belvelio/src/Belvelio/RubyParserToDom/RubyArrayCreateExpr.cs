/*
 * Turns an array-creation parse node into an ArrayCreateExpr DOM node by walking its children
 * once. Nested array-create children supply dimension sizes, which
 * RubyIndexerExpr.ParseIndexerSizes writes into graph.Sizes. Type-like tokens and literals set
 * CreateType. Array-init nodes or other expressions fill Initializer. After the loop,
 * DimensionCount is taken from Sizes.Count and can be raised to the depth that InitializerDepth
 * reports for a nested initializer.
 */
using System;
//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyArrayCreateExpr.
	/// </summary>
	public class RubyArrayCreateExpr : RubyPrimaryExpression, IArrayCreateExpr
	{
		public RubyArrayCreateExpr(antlr.BaseAST tok) : base(tok)
		{}
		
		#region GetGraph

		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new Belvelio.Dom.ArrayCreateExpr(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public Belvelio.Dom.ArrayCreateExpr GetGraph(Belvelio.Dom.ArrayCreateExpr graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);

			// Fill The Graph
			RubyAST tok = (RubyAST)getFirstChild();

			while (tok != null)
			{
                if (tok is RubyArrayCreateExpr)
                {
                    RubyAST firstChild = (RubyAST)tok.getFirstChild();
					if (firstChild != null)
					{
                        #region Parse Dimensions
						// A first child of type 21 is parsed directly as an indexer. Otherwise the
						// code walks down the chain of nested array-create nodes, where each
						// node's type-21 sibling adds sizes, and the innermost node that is not an
						// array-create is parsed last.
						if (firstChild.Type == 21)
							new RubyIndexerExpr(firstChild._tok).ParseIndexerSizes(graph.Sizes);
						else
						{
							while (firstChild is RubyArrayCreateExpr)
							{
								if ( (firstChild.getNextSibling() != null) && 
									(firstChild.getNextSibling().Type == 21) )
									new RubyIndexerExpr(firstChild.getNextSibling()._tok).ParseIndexerSizes(graph.Sizes);
								firstChild = (RubyAST)firstChild.getFirstChild();
							}

							if( firstChild != null )
						    	new RubyIndexerExpr(firstChild._tok).ParseIndexerSizes(graph.Sizes);

						}

                        // Set Father
                        graph.Sizes._father = graph;
                        #endregion
					}
                }
				else
				{
					if (tok is RubyTypeRef)
					{
						graph.CreateType = (TypeRef)((RubyTypeRef)tok).GetGraph(graph);
					}
                
					// Literals are also wrapped in a RubyTypeRef, so an element literal sets
					// CreateType; when several matching siblings occur, the last one processed
					// wins.
					if (tok is RubyBuiltInType || tok is RubyQualIdent || tok is RubyIdent || 
						tok is RubyIntegerLiteral || tok is RubyRealLiteral )
					{
						graph.CreateType = (TypeRef)new RubyTypeRef(tok._tok).GetGraph(graph);
					}
					else if (tok is RubyStringLiteral || tok is RubyBooleanLiteral || tok is RubyCharLiteral)
					{
						graph.CreateType = (TypeRef)new RubyTypeRef(tok._tok).GetGraph(graph);
					}
					else if (tok.Type != 21) 
					{
						if (tok is RubyArrayInitExpr)
						{
							graph.Initializer = (ArrayInitializer)((RubyArrayInitExpr)tok).GetGraph(graph);
						}
						else if (tok is RubyExpression)
						{
							// The initializer is created on the first loose expression, and its
							// father is set then, so every later expression is added to that same
							// collection.
							if (graph.Initializer == null)
							{ 
								graph.Initializer = new ArrayInitializer();
								graph.Initializer._father = graph;
							}
							graph.Initializer.InitialValues.Add(RubyExpression.Parse((RubyExpression)tok, graph));
						}
					}
				}
				tok = (RubyAST)tok.getNextSibling();
			}

			// Resolve The Dimension Count
			graph.DimensionCount = graph.Sizes.Count;
			// Resolve for [][] = {1} => DimentionCount = 2
			if( (graph.Initializer != null)	&& 
				(graph.Initializer.InitialValues.Count > 0) )
			{
				// The depth check runs only when the first initial value is itself an initializer
				// or a creation. For example, if Sizes.Count is 1 and InitializerDepth returns 2,
				// DimensionCount becomes 2. A flat initializer keeps Sizes.Count.
				if( (graph.Initializer.InitialValues[0] is ArrayInitializer) || 
					(graph.Initializer.InitialValues[0] is Belvelio.Dom.ArrayCreateExpr) )
				{
					int depth = InitializerDepth(graph.Initializer);
					if (depth > graph.DimensionCount)
					{
						graph.DimensionCount = depth;
					}
				}
			}

			return graph;
		}
		#endregion
	}
}
