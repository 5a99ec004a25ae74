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
		/// Type 38 children are unwrapped to their first child; from a type 15 node onward every
		/// expression sibling becomes an initial value.
		/// </summary>
		public Belvelio.Dom.ArrayInitializer GetGraph(Belvelio.Dom.ArrayInitializer graph, Belvelio.Dom.CSharpGraph father)
		{
			ObjectiveCAST child = (ObjectiveCAST)getFirstChild();
			base.GetGraph(graph, father);
			// When the first child is type 15 the loop stops after the first block of values, so
			// values are not gathered twice.
			bool isCurly = child != null && child.Type == 15;

			while(child != null)
			{	 
				ObjectiveCAST trychild = child;
				if(child.Type == 38)
				{
					trychild = (ObjectiveCAST)child.getFirstChild();
				}
				if (trychild!=null && trychild.Type == 15) 
				{
					for (ObjectiveCAST sibling = trychild; sibling != null; sibling = (ObjectiveCAST)sibling.getNextSibling())
					{
						if (sibling is ObjectiveCExpression)
						{
							graph.InitialValues.Add(ObjectiveCExpression.Parse((ObjectiveCExpression)sibling, graph));
						}
					}
					if (isCurly) break;
				}
				child = (ObjectiveCAST)child.getNextSibling();
			}

			return graph;
		}

		#endregion
	}
}
