namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;
    using GARVILIO.CSharp.SymbolTable;
    using Log4NetLib;
    using System.Reflection;

	/// <summary>
	/// Summary description for CSInvokeExpr.
	/// </summary>
	public class CSInvokeExpr : CSPrimaryFollowExpression, IInvokeExpr, IAST
	{
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tok"></param>
        public CSInvokeExpr(BaseAST tok)
            : base(tok)
		{
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="targ"></param>
        /// <returns></returns>
        public MethodInvokeExpr ParseInvoke(Expression targ)
        {
            MethodInvokeExpr miExpr = new MethodInvokeExpr();
            MethodRef mRef = new MethodRef();
            //some time the actual target of the method is not located
            //In this case we create an expression with a DefaultDefinition
            if (targ == null)
            {
                try
                {
                    targ = new MemberAccess();
                    ((MemberAccess)targ).Definition = new Definition();
                    ((MemberAccess)targ).Definition.SourceGraph = (MemberAccess)targ;
                    Log.Write("Method Invoke expr cannot be created: " + LinePragma.ToString());
                }
                catch (Exception e)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                }
            }

            targ._father = mRef;
            mRef._father = miExpr;

            mRef.Target = targ;
            miExpr.Target = mRef;

            CSAST firstChild = this.getFirstChild();
            if (firstChild is CSArgs)
                ((CSArgs)firstChild).GetGraph(miExpr.Parameters, miExpr);

            miExpr.LinePragma = LinePragma;

            //fix the line pragma
            if (targ != null)
            {
                if (targ is MemberAccess)
                {
                    if (((MemberAccess)targ).MemberName != null)
                    {
                        miExpr.LinePragma.Length = ((MemberAccess)targ).MemberName.Length;
                        miExpr.LinePragma.Column -= ((MemberAccess)targ).MemberName.Length;
                    }
                }
                else if (targ is UnknownReference)
                {
                    if (((UnknownReference)targ).VariableName != null)
                    {
                        miExpr.LinePragma.Length = ((UnknownReference)targ).VariableName.Length;
                        miExpr.LinePragma.Column -= ((UnknownReference)targ).VariableName.Length;
                    }
                }
            }

            return miExpr;
        }
	}
}
