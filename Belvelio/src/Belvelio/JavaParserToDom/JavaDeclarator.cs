/*
 * Turns a Java declarator and its following sibling nodes into one Declarator entry of a
 * DeclaratorCollection. The single-argument GetGraph throws, so callers must use the overload that
 * takes the collection. That overload reads the name and initializer by token type, falls back to
 * a null literal, registers the definition and appends the entry.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using antlr;
using System.Runtime.CompilerServices;

namespace Belvelio.JavaParserToDom
{
	public class JavaDeclarator : JavaAST, IDeclarator
	{
		private const int IdentType = 68;
		private const int ClassQualifiedIdType = 69;
		private const int DeclaratorAssignType = 99;
		private const int GlobalInitType = 29;
		private const int ExprType = 28;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JavaDeclarator(BaseAST tok) : base(tok)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Declarator");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DeclaratorCollection GetGraph(DeclaratorCollection graph,
			CSharpGraph father)
		{
			base.GetGraph((IGraph)graph, father);

			Declarator decl = new Declarator();			
			decl._father = graph;

			// Each identifier-typed sibling overwrites Name, so the last one seen wins; for
			// example, with siblings ident "a" and then ident "b", the name becomes "b".
			for (JavaAST curr = this; curr != null; curr = curr.getNextSibling())
			{
				if (curr.Type == IdentType || 
					curr.Type == ClassQualifiedIdType)
					decl.Name = curr.getText();
				
				else if (curr.Type == DeclaratorAssignType)
				{
					JavaAST child = curr.getFirstChild();
					if (child != null)
					{
						// Only the assignment node's first child decides the initializer. A
						// global-init child builds an array initializer from the assignment node's
						// own token, and an expression child parses that child.
						if (child.Type == GlobalInitType)
						{
							decl.InitExpression = JavaExpression.Parse(new JavaArrayInitExpr(curr._tok), graph);
							decl.InitExpression._father = decl;							
						}
						else if (child.Type == ExprType)
						{
						    try
						    {
						        decl.InitExpression =
						            JavaExpression.Parse(new JavaExpression(child._tok), graph);
						        decl.InitExpression._father = decl;
						    }
						    catch(Exception ex)
						    {
						        ex.ToString();
                            }
						    
						}

						// A root expression is recorded for every initializer child except
						// built-in types and object creations.
						if (!(child is JavaBuiltInType) &&
							!(child is JavaObjectCreateExpr))
						{
							AddRootExpression(decl.InitExpression, decl.GetType(), "InitExpression");
						}
					}
				}
			}

			// When no initializer was found, a NullLiteral is used, so InitExpression is non-null
			// from here on.
			if (decl.InitExpression == null)
			{
				NullLiteral literal = new NullLiteral();
				decl.InitExpression = literal;
				decl.InitExpression._father = decl;
			}

			AddDefinition(decl, decl.Name, null);

			graph.Add(decl);
			return graph;
		}
	}
}
