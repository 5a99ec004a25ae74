/*
 * Builds a CustomAttributeCollection from an attribute-list parse node by walking its children in
 * order. A target child sets the target for every attribute child after it, until the next target
 * child; attributes before any target get AttributeTarget.Empty. Only the two-argument overload
 * produces a result, because the plain overload throws.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpCustomAttributes: PhpAST, ICustomAttributes
	{
		public PhpCustomAttributes(antlr.BaseAST tok): base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on CustomAttributes");
		}
		
		public CustomAttributeCollection GetGraph(CustomAttributeCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			AttributeTarget target = AttributeTarget.Empty;
			for (PhpAST child  = getFirstChild();
			                          child != null;
			                          child = child.getNextSibling())
			{
				if (child.Type == PhpParser.USER_ATTR_TARGET)
				{
					PhpAST targ = child.getFirstChild();
					if (targ != null)
						target = PhpCustomAttribute.ParseTarget(targ.getText());
				}
				else if (child.Type == PhpParser.USER_ATTR)
				{
					// Each attribute is built with the collection itself as its father.
					CustomAttribute attr = (CustomAttribute)((PhpCustomAttribute)child).GetGraph((CSharpGraph)graph);
					attr.AttributeTarget = target;
					graph.Add(attr);
				}
				
			}
			return graph;
		}
	}
}
