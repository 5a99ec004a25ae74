/*
 * Chains postfix operations onto a primary expression. ParseFollow turns one follow node into a
 * member access, a postfix ++/--, or a call on the current target, then recurses with that result
 * as the next target. For a member-access node followed by a METHOD_CALL sibling, the MemberAccess
 * built on the first target becomes the MethodInvokeExpr's target.
 */
using System;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCPrimaryFollowExpression:ObjectiveCExpression, Belvelio.ParserToDom.IPrimaryFollowExpression
	{
		public ObjectiveCPrimaryFollowExpression(antlr.BaseAST tok): base(tok)
		{
		}

		public static Belvelio.Dom.Expression ParseFollow(ObjectiveCExpression tok, Belvelio.Dom.Expression target)
		{
			Belvelio.Dom.Expression expr = null;

            if (tok is ObjectiveCMemberAccessExpr)
            {
                expr = ((ObjectiveCMemberAccessExpr)tok).ParseMemberAccess(target);
            }
			else if (tok.Type == ObjectiveCTokenTypes.POST_INC || tok.Type == ObjectiveCTokenTypes.POST_DEC)
			{
				expr = ((ObjectiveCPostfixExpr)tok).ParsePostfixExpr(target);
			}	
			else if (tok.Type == ObjectiveCTokenTypes.METHOD_CALL)
			{
				expr = ((ObjectiveCInvokeExpr)tok).ParseInvoke(target);
			}

			ObjectiveCAST follow = tok.getNextSibling();
			if (follow != null && follow is ObjectiveCPrimaryFollowExpression)
			{
				return ParseFollow((ObjectiveCPrimaryFollowExpression)follow, expr); //found the end of the follow expr
			}
			return expr;
		}
	}
}
