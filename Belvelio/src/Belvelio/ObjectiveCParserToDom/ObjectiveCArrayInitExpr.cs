using System;
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCArrayInitExpr: ObjectiveCPrimaryExpression, Belvelio.ParserToDom.IArrayInitExpr
	{
		public ObjectiveCArrayInitExpr(antlr.BaseAST tok): base(tok)
		{
		}
	
		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			ArrayInitializer graph = new ArrayInitializer();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// ARRAY_INIT children are unwrapped to their first child; from an EXPR node onward every
		/// expression sibling becomes an initial value.
		/// </summary>
		public Belvelio.Dom.ArrayInitializer GetGraph(Belvelio.Dom.ArrayInitializer graph, Belvelio.Dom.CSharpGraph father)
		{
			ObjectiveCAST child = getFirstChild();
			base.GetGraph(graph, father);
			// When the first child is an EXPR the loop stops after the first block of values, so
			// values are not gathered twice.
			bool isCurly = child != null && child.Type == ObjectiveCTokenTypes.EXPR;

			while(child != null)
			{	 
				ObjectiveCAST trychild = child;
				if(child.Type == ObjectiveCTokenTypes.ARRAY_INIT)
				{
					trychild = child.getFirstChild();
				}
				if (trychild!=null && trychild.Type == ObjectiveCTokenTypes.EXPR) 
				{
					for (ObjectiveCAST sibling = trychild; sibling != null; sibling = sibling.getNextSibling())
					{
						if (sibling is ObjectiveCExpression)
						{
							graph.InitialValues.Add(ObjectiveCExpression.Parse((ObjectiveCExpression)sibling, graph));
						}
					}
					if (isCurly) break;
				}
				child = child.getNextSibling();
			}

			return graph;
		}

		#endregion
	}
}
