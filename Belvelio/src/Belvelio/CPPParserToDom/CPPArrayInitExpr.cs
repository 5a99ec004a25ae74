using System;

using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.CPPParserToDom
{
	/// <summary>
	/// Summary description for CPPArrayInitExpr.
	/// </summary>
	public class CPPArrayInitExpr : CPPPrimaryExpression, IArrayInitExpr
	{
		public CPPArrayInitExpr(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ArrayInitializer graph = new ArrayInitializer();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// Fills the given initializer from this node's children and returns the same instance. A
		/// ARRAY_INIT child is unwrapped to its first child before it is tested.
		/// </summary>
		public ArrayInitializer GetGraph(ArrayInitializer graph, CSharpGraph father)
		{
			#region Child 1
			
			// Move to first child if there are any at all
			CPPAST child1 = getFirstChild();

			#region Base Parsing
			base.GetGraph(graph, father);
			#endregion

			#region Child 2

			// main loop
			bool isMultiLevel = (child1 != null && child1.Type == CppTokenTypes.EXPR);
			while (child1 != null)
			{
				#region Child 2 - Global
				// Move to first child if there are any at all
				CPPAST child2 = child1;

				if (child1.Type == CppTokenTypes.ARRAY_INIT) 
				{
					child2 = child1.getFirstChild();
				}

				#endregion

				// Walks this group and every later sibling of it. Only CPPExpression nodes become
				// values; other tokens in the group are skipped. A group that starts the
				// initializer is the flat list itself; a nested group gets its own initializer.
				if (child2 != null && child2.Type == CppTokenTypes.EXPR) 
				{
					ArrayInitializer ai = graph;
					if (!isMultiLevel)
					{
						// array of arrays
						ai = new ArrayInitializer();

						// store array grammar element
						graph.InitialValues.Add(ai);
					}

					while (child2 != null) 
					{
						if (child2 is CPPExpression) 
						{
							#region Child 3 - Expression

							ai.InitialValues.Add(CPPExpression.Parse((CPPExpression)child2, ai));

							#endregion
						}

						child2 = child2.getNextSibling();
					}

					if (isMultiLevel)
					{
						break;
					}
				}

				// Reached only when the group did not trigger the multi-level break, so flat lists
				// go through every top-level child.
				child1 = child1.getNextSibling();
			}

			#endregion

			#endregion

			return graph;
		}
	}

}
