namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSIndexerExpr.
	/// </summary>
	public class CSIndexerExpr : CSPrimaryFollowExpression, IIndexerExpr, IAST
	{
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tok"></param>
        public CSIndexerExpr(BaseAST tok)
            : base(tok)
		{
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="targ"></param>
        /// <returns></returns>
        public IndexerRef ParseIndexerExpr(Expression targ)
        {
            IndexerRef idxRef = new IndexerRef();
            idxRef.Target = targ;
            targ._father = idxRef;
            CSAST child = this.getFirstChild();
            while (child != null)
            {
                if (child.Type == CSharpTokenTypes.EXPR_LIST)
                {
                    CSAST exprChild = child.getFirstChild();
                    int i = 0;
                    string name = "";
                    if (targ != null && targ is UnknownReference && ((UnknownReference)targ).Definition != null)
                    {
                        name = ((UnknownReference)targ).VariableName;
                    }
                    else if (targ != null && targ is MemberAccess && ((MemberAccess)targ).Definition != null && ((MemberAccess)targ).Definition.Name != null)
                    {
                        name = ((MemberAccess)targ).Definition.Name;
                    }
                    while (exprChild != null && exprChild.Type == CSharpTokenTypes.EXPR)
                    {
                        idxRef.Indices.Add(Parse(new CSExpression(exprChild._tok), idxRef));
                        if (idxRef.Indices.Count > i &&
                            (name == "Application" || name == "Session" ||
                            name == "ViewState" || name == "Cache" ||
                            name == "QueryString" || name == "Cookies") ||
                            name == "Parameters")
                        {
                            if (targ != null && targ is UnknownReference)
                            {
                                ((UnknownReference)targ).VariableName += "_" +
                                                                          idxRef.Indices[i].FullName.Replace("\"", "");
                                ((UnknownReference)targ).Definition.Name += "_" + idxRef.Indices[i].FullName.Replace("\"", "");
                            }
                            else if (targ != null && targ is MemberAccess)
                            {
                                ((MemberAccess)targ).Definition.Name += "_" + idxRef.Indices[i].ShortName.Replace("\"", "");
                            }
                        }
                        i++;
                        exprChild = exprChild.getNextSibling();
                    }
                }
                child = child.getNextSibling();
            }

            return idxRef;
        }
        
        //this is a tmp function for parsing indexer sizes
		/// <summary>
		/// 
		/// </summary>
		/// <param name="col"></param>
		public void ParseIndexerSizes(ExpressionCollection col)
		{
			CSAST child = this.getFirstChild();
			bool flag = true;
			while (child != null)
			{
				if (child.Type == CSharpTokenTypes.CSharpLexer_COMMA)
				{
					flag = true;
				}
				if (child is CSExpression)
				{
					if (flag == true)
					{
						Expression s = Parse((CSExpression)child, col);
						if (s != null)
						{
							col.Add(s);
							flag = false;
						}
					}
				}
				child = child.getNextSibling();
			}
		}
	}
}
