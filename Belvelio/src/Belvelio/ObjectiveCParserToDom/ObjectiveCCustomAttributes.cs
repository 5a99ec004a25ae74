/*
 * Builds a CustomAttributeCollection from an attribute-section node, stamping each attribute with
 * the target read before it; the single-argument GetGraph always throws, so callers use the
 * collection overload.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCCustomAttributes:ObjectiveCAST,Belvelio.ParserToDom.ICustomAttributes
	{
		public ObjectiveCCustomAttributes(antlr.BaseAST tok): base(tok)
		{
		}

		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on CustomAttributes");
		}

		public Belvelio.Dom.CustomAttributeCollection GetGraph(Belvelio.Dom.CustomAttributeCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// The target carries over between children: each attribute gets the latest target
			// parsed before it, and attributes ahead of any target keep Empty.
			AttributeTarget target = AttributeTarget.Empty;
			for (ObjectiveCAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == 66)
				{
					ObjectiveCAST grandchild = child.getFirstChild();
					if(grandchild != null)
					{
						target = ObjectiveCCustomAttribute.ParseTarget(grandchild.getText());
					}
				}
				else if (child.Type == 101)
				{
					CustomAttribute att = (CustomAttribute)((ObjectiveCCustomAttribute)child).GetGraph(graph);
					att.AttributeTarget = target;
					graph.Add(att);
				}
			}
			return graph;
		}
        #endregion
    }
}
