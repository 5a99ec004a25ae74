using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using antlr;
using Belvelio.Dom.QueryMetadata;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This handler is for CSharp Declarator EX: "int i = 0" "int i", "string x = "aaa"".
	/// </summary>
	public class CSDeclarator : CSAST, IDeclarator
	{
		public CSDeclarator(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Declarator");
		}
		/// <summary>
		/// Builds one Declarator from this node and its following siblings, appends it to the
		/// collection and returns that same collection.
		/// </summary>
		public DeclaratorCollection GetGraph(DeclaratorCollection graph, CSharpGraph father)
		{
			base.GetGraph((IGraph)graph, father);
			Declarator d = new Declarator();
			d._father = graph;
			CSAST astInitArray = this;
			while (astInitArray != null)
			{
				// IDENT and QUALIFIED_IDENT carry the declared name; a later match overwrites an
				// earlier one.
				if (astInitArray.Type == CSharpTokenTypes.IDENT || astInitArray.Type == CSharpTokenTypes.QUALIFIED_IDENT)
				{
					d.Name = astInitArray.getText();
				}
				else if (astInitArray.Type == CSharpTokenTypes.ARRAY_INIT)
				{
					CSAST initExpression = astInitArray.getFirstChild();
					if (initExpression != null)
					{
						// A nested ARRAY_INIT child means an array initializer, so the whole
						// initializer node is wrapped rather than parsed alone.
						if (initExpression.Type == CSharpTokenTypes.ARRAY_INIT)
						{
							d.InitExpression = CSExpression.Parse(new CSArrayInitExpr(astInitArray._tok), graph);
							d.InitExpression._father = d;
						}
						else
						{
							d.InitExpression = CSExpression.Parse((CSExpression)initExpression, graph);
							d.InitExpression._father = d;
						}
						// Built-in type and object creation initializers are not registered as
						// root expressions.
						if (!(initExpression is CSBuiltInType || initExpression is CSObjectCreateExpr))
						{
							AddRootExpression(d.InitExpression, d.GetType(), "InitExpression");
						}
					}
				}

				astInitArray = astInitArray.getNextSibling();
			}

			// With no initializer, the value defaults to a null literal, so InitExpression is
			// never null afterwards.
			if (d.InitExpression == null)
			{
				Belvelio.Dom.NullLiteral nullLiteral = new Belvelio.Dom.NullLiteral();
				d.InitExpression = nullLiteral;
				d.InitExpression._father = d;
			}
			AddDefinition(d, d.Name, null);
			graph.Add(d);
			return graph;
		}
	}
}
