/*
 * Converts a declarator node and the siblings that follow it into one Declarator, adds it to a
 * DeclaratorCollection and registers it under its name. The name comes from an IDENT or DOT node.
 * The initializer comes from the first child of an ASSIGN node and is parsed as an array
 * initializer or as an expression. A declarator with no initializer gets a NullLiteral. The
 * single-argument GetGraph always throws.
 */
using System;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCDeclarator: ObjectiveCAST, Belvelio.ParserToDom.IDeclarator
	{
		public ObjectiveCDeclarator(antlr.BaseAST tok): base(tok)
		{
		}

		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Declarator");
		}

		/// <summary>
		/// Reads this node and all following siblings as a single declarator, taking the name from
		/// IDENT or DOT and the initial value from ASSIGN.
		/// </summary>
		public Belvelio.Dom.DeclaratorCollection GetGraph(Belvelio.Dom.DeclaratorCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			Belvelio.Dom.Declarator declare = new Belvelio.Dom.Declarator();			
			declare._father = graph;

			// The loop starts at this node rather than its first child, so this node's own type
			// counts too; if several IDENT or DOT nodes appear, the last one sets the name.
			for (ObjectiveCAST child = this; child != null; child = child.getNextSibling())
			{
				if (child.Type == ObjectiveCTokenTypes.IDENT || child.Type == ObjectiveCTokenTypes.DOT)
				{
					declare.Name = child.getText();
				}
				else if (child.Type == ObjectiveCTokenTypes.ASSIGN)
				{
					ObjectiveCAST initial = child.getFirstChild();
					if(initial != null)
					{
						if (initial.Type == ObjectiveCTokenTypes.ARRAY_INIT)
						{
							// An ARRAY_INIT initial builds the initializer from the ASSIGN node
							// itself, so its children are scanned as array values.
							declare.InitExpression = ObjectiveCExpression.Parse(new ObjectiveCArrayInitExpr(child._tok), graph);
							declare.InitExpression._father = declare;
						}
						else if (initial.Type == ObjectiveCTokenTypes.EXPR)
						{
							// Exceptions from parsing the expression are caught and dropped, so
							// InitExpression stays unset and the NullLiteral default below
							// applies.
							try
							{
								declare.InitExpression = ObjectiveCExpression.Parse(new ObjectiveCExpression(initial._tok), graph);
								declare.InitExpression._father = declare;
							}
							catch(Exception ex)
							{
								ex.ToString();
							}
						}
						// Initials that are built-in type or object-creation nodes are not
						// recorded as root expressions; every other initial is.
						if(!(initial is ObjectiveCBuiltInType) && !(initial is ObjectiveCObjectCreateExpr))
						{
							AddRootExpression(declare.InitExpression, declare.GetType(), "InitExpression");
						}
					}
				}
			}
			// Guarantees that every declarator leaves with a non-null InitExpression whose father
			// is the declarator.
			if (declare.InitExpression == null)
			{
				Belvelio.Dom.NullLiteral nullliteral = new Belvelio.Dom.NullLiteral();
				declare.InitExpression = nullliteral;
				declare.InitExpression._father = declare;				
			}
			AddDefinition(declare, declare.Name, null);
			graph.Add(declare);
			return graph;
		}
		
		#endregion
	}
}
