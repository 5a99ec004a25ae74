namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSCustomAttributes.
	/// </summary>
	public class CSCustomAttributes : CSAST, ICustomAttributes, IAST
	{
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tok"></param>
        public CSCustomAttributes(BaseAST tok)
            : base(tok)
		{

		}

		/// <summary>
		/// This method can not be used in this clss
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on CustomAttributes");
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public CustomAttributeCollection GetGraph(CustomAttributeCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			AttributeTarget Target = AttributeTarget.Empty;

			CSAST cur = this.getFirstChild();
			while (cur!=null)
			{
				if (cur.Type == CSharpTokenTypes.CUSTOM_ATTRIBUTE_SPEC)
				{
					CSAST temp = cur.getFirstChild();
					if (temp != null)
					{
						Target = CSCustomAttribute.ParseTarget(temp.getText());
					}
				}
				else if (cur.Type == CSharpTokenTypes.CUSTOM_ATTRIBUTE)
				{
					CustomAttribute att = (CustomAttribute)((CSCustomAttribute)cur).GetGraph(graph);
					att.AttributeTarget = Target;
					graph.Add(att);
				}
				cur = cur.getNextSibling();
			}

			return graph;
		}
	}
}
