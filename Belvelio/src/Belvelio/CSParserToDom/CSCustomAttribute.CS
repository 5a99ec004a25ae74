namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSCustomAttribute.
	/// </summary>
	public class CSCustomAttribute : CSAST, ICustomAttribute, IAST
	{
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tok"></param>
        public CSCustomAttribute(BaseAST tok)
            : base(tok)
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			CustomAttribute obj = new CustomAttribute();
			return this.GetGraph(obj,father);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public CustomAttribute GetGraph(CustomAttribute graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			CSAST cur = this.getFirstChild();
			Expression param = null;
			while (cur!=null)
			{
				if (cur.Type == CSharpTokenTypes.TYPE)
				{
					CSAST next = cur.getFirstChild();
					graph.Name = (next!=null)?next.getText():"";
				}
				else if ((cur.Type == CSharpTokenTypes.IDENT) || (cur.Type == CSharpTokenTypes.QUALIFIED_IDENT))
				{
					graph.Name = cur.getText(); 
				}
				else if (cur.Type == CSharpTokenTypes.EXPR_LIST) //the args list is an right of the ExprList
				{
					CSAST child = cur.getFirstChild();
					while (child != null)
					{
						if (child is CSExpression)
						{
							param = CSExpression.Parse((CSExpression)child, graph);
							graph.Parameters.Add(param);
							while (child != null && child.Type != CSharpTokenTypes.COMMA)
								child = child.getNextSibling();
						}
						if (child != null)
							child = child.getNextSibling();
					}
				}
				cur = cur.getNextSibling();
			}
			return graph;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static AttributeTarget ParseTarget(string name)
		{
			AttributeTarget Target = AttributeTarget.Empty;
			switch (name.ToLower())
			{
				case "parameter":
				case "param": Target = AttributeTarget.Parameter;
					break;
				case "field": Target = AttributeTarget.Field;
					break;
				case "propertyIndexer": Target = AttributeTarget.PropertyIndexer;
					break;
				case "propertyGetAccessor": Target = AttributeTarget.PropertyGetAccessor;
					break;
				case "propertySetAccessor": Target = AttributeTarget.PropertySetAccessor;
					break;
				case "eventField": Target = AttributeTarget.EventField;
					break;
				case "eventProperty": Target = AttributeTarget.EventProperty;
					break;
				case "eventAdd": Target = AttributeTarget.EventAdd;
					break;
				case "eventRemove": Target = AttributeTarget.EventRemove;
					break;
				case "assembly": Target = AttributeTarget.Assembly;
					break;
				case "module": Target = AttributeTarget.Module;
					break;
				case "class": Target = AttributeTarget.Class;
					break;
				case "struct": Target = AttributeTarget.Struct;
					break;
				case "event": Target = AttributeTarget.Event;
					break;
				case "interface": Target = AttributeTarget.Interface;
					break;
				case "enum": Target = AttributeTarget.Enum;
					break;
				case "delegate": Target = AttributeTarget.Delegate;
					break;
				case "method": Target = AttributeTarget.Method;
					break;
				case "property": Target = AttributeTarget.Property;
					break;
				case "return": Target = AttributeTarget.Return;
					break;
				case "type": Target = AttributeTarget.Type;
					break;
			}
			return Target;
		}
	}
}
