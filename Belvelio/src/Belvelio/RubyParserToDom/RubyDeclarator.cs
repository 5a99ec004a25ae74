/*
 * Builds one Declarator from this declarator node and the sibling nodes after it. It takes the
 * name from identifier nodes and the initializer from the children of a type-93 node. It then
 * registers the name as a definition and appends the declarator to the given DeclaratorCollection.
 * Only the collection overload produces output; the single-argument GetGraph always throws.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO;
using GARVILIO.CSharp.Parse;
using antlr.collections;

namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Declarator AST.
	/// </summary>
	public class RubyDeclarator : RubyAST, IDeclarator
	{

		/// <summary>
		/// Constructor for Declarator.
		/// </summary>
		/// <param name="tok">AST Token.</param>
		public RubyDeclarator(antlr.BaseAST tok) : base(tok)
		{
		}
		/////////////////////////////////////////////////////////////

		/// <summary>
		/// Not supported by Declarator. Should not be called.
		/// </summary>
		/// <param name="father">Father of the node.</param>
		/// <returns>By signature, IGraph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Declarator");
		}

		/// <summary>
		/// Returns the DeclaratorCollection.
		/// </summary>
		/// <param name="graph">The DeclaratorCollection.</param>
		/// <param name="father">Father of the node.</param>
		/// <returns>The DeclaratorCollection.</returns>
		public DeclaratorCollection GetGraph(DeclaratorCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			Declarator declarator;
			declarator = new Declarator();
			declarator._father = graph;
			// The walk starts at this node and follows its siblings rather than its children, so
			// every node found there feeds the same single Declarator, and a later RubyIdent
			// overwrites an earlier name.
			for (RubyAST node = (RubyAST)this; node != null; node = (RubyAST)node.getNextSibling())
			{
				if (node is RubyIdent)
				{
					declarator.Name = node.getText();
				}
				else if (node is RubyQualIdent)
				{
					RubyQualIdent.GetFullName((RubyQualIdent)node);
				}
				else if (node.Type == 93)
				{
					for (RubyAST it = (RubyAST)node.getFirstChild(); it != null; it = (RubyAST)it.getNextSibling())
					{
						if (it.Type == 45)
						{
							// The array initializer is built from the enclosing type-93 node's
							// token, not from the type-45 child's token.
							declarator.InitExpression = RubyExpression.Parse(new RubyArrayInitExpr(node._tok), graph);
							declarator.InitExpression._father = declarator;
						}
						else if (it.Type == 21)
						{
							try
							{
								// A parse failure is swallowed and leaves InitExpression
								// unchanged, possibly null, which the NullLiteral step below then
								// covers.
								declarator.InitExpression = RubyExpression.Parse(new RubyExpression(it._tok), graph);
								declarator.InitExpression._father = declarator;
							}
							catch (Exception e)
							{
								e.ToString();
							}

						}
						else if ((((it is RubyIdent)) && !(((declarator.Name != null) && (declarator.Name != "")))))
						{
							// An identifier inside the initializer node sets the name only when no
							// non-empty name was set yet, so a sibling RubyIdent takes precedence.
							declarator.Name = it.getText();
						}
						else if ((((it is RubyQualIdent)) && !(((declarator.Name != null) && (declarator.Name != "")))))
						{
							declarator.Name = RubyQualIdent.GetFullName((RubyQualIdent)it);
						}
						else if (it is RubyPrimaryExpression)
						{
							try
							{
								declarator.InitExpression = RubyExpression.Parse((RubyPrimaryExpression)it, graph);
								declarator.InitExpression._father = declarator;
							}
							catch (Exception e)
							{
								e.ToString();
							}
						}
						if ((!(it is RubyBuiltInType)) && (!(it is RubyObjectCreateExpr)))
						{
							// This runs once for each child that is neither a built-in type nor an
							// object creation, passing whatever InitExpression holds at that
							// point.
							this.AddRootExpression(declarator.InitExpression, declarator.GetType(), "InitExpression");
						}
					}
				}
			}
			// Ensures the declarator always leaves with a non-null InitExpression, parented to the
			// declarator.
			if (declarator.InitExpression == null)
			{
				NullLiteral nulLiteral = new NullLiteral();
				declarator.InitExpression = nulLiteral;
				declarator.InitExpression._father = declarator;
			}

			AddDefinition(declarator, declarator.Name, null);
			graph.Add(declarator);
			// The same collection instance that was passed in is returned.
			return graph;
		}		

	}
}
