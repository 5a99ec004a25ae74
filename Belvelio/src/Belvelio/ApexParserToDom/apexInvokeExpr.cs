/*
 * Builds a MethodInvokeExpr around an already parsed target. The target is wrapped in a MethodRef
 * that becomes the invocation's Target, with parent links pointing upward from target to MethodRef
 * to invocation. Arguments from every ApexArgs child are appended to Parameters. The invocation
 * takes this node's line position, widened to the method name when needed.
 */
namespace Belvelio.ApexParserToDom
{
    using System.Security.Permissions;
    using Belvelio.Dom;
    using Belvelio.Dom.Compactors;
    using Belvelio.ParserToDom;
    using antlr;

    public class ApexInvokeExpr : ApexPrimaryFollowExpression, IInvokeExpr
    {
        public ApexInvokeExpr(BaseAST tok) : base(tok) { }

        /// <summary>
        /// General invokation expression.
        /// Maps members invokations to element reference and method invoke expression.
        /// </summary>
        public MethodInvokeExpr ParseInvoke(Expression targ)
        {
            MethodInvokeExpr ret = null;

            {
                ret = new MethodInvokeExpr();

                MethodRef methodRef = new MethodRef();

                targ._father = methodRef;
                methodRef._father = ret; 

                methodRef.Target = targ;
                ret.Target = methodRef;

                for ( ApexAST c=getFirstChild(); c != null; c=c.getNextSibling() )
                {
                    if(c is ApexArgs)
                    {
                        (c as ApexArgs).GetGraph( ret.Parameters, ret );
                    }
                }
            }

            ret.LinePragma = this.LinePragma;

            // A one-character position is widened to the method name: with ShortName "save" at
            // column 20 and length 1, the column becomes 16 and the length 4.
            if (ret.LinePragma.Length == 1 && ret.ShortName.Length > 1)
            {
                ret.LinePragma.Column -= ret.ShortName.Length;
                ret.LinePragma.Length = ret.ShortName.Length;
            }
            return ret;
        }
    }
}
