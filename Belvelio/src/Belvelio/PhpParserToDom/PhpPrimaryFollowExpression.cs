/*
 * Chains member access, indexing and invocation onto a target expression. ParseFollow builds the
 * graph for the given node on top of the target. It then recurses on the node's second child when
 * that child is another follow expression, passing the result in as the next target, so a chain is
 * built from left to right.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpPrimaryFollowExpression: PhpExpression, IPrimaryFollowExpression
	{
		public PhpPrimaryFollowExpression(antlr.BaseAST tok):base(tok)
		{
		}
		
		// Return value is according to the type of node (each one returns its option)
		public static Expression ParseFollow(PhpExpression tok, Expression target)
		{
			Expression result = null;
			
			if (tok is PhpMemberAccessExpr)
			{
				// With no target, the first child is parsed as the base expression.
				if (target == null)
				{
					target = PhpExpression.Parse((PhpExpression)tok.getFirstChild(), null);
				}
				result = ((PhpMemberAccessExpr)tok).ParseMemberAccess(target);
				// The new node takes the target's father, so it sits where the target was.
				if (target != null) result._father = target._father;
				if (tok.getFirstChild() != null)
				{
					PhpAST sibling = tok.getFirstChild().getNextSibling();
					if (sibling != null)
					{
						if (sibling is PhpPrimaryFollowExpression)
						{
							return ParseFollow((PhpPrimaryFollowExpression)sibling, result);
						}
					}
				}
			}
			if (tok is PhpIndexerExpr)
			{
				if (target == null)
				{
					target = PhpExpression.Parse((PhpExpression)tok.getFirstChild(), null);
				}
				result = ((PhpIndexerExpr)tok).ParseIndexerExpr(target);
				if (target != null) result._father = target._father;
				if (tok.getFirstChild() != null)
				{
					PhpAST sibling = tok.getFirstChild().getNextSibling();
					if (sibling != null)
					{
						if (sibling is PhpPrimaryFollowExpression)
						{
							// A following follow-expression first wraps the result in a second
							// IndexerRef, built from that sibling's token, before the chain
							// continues.
							result = new PhpIndexerExpr(sibling._tok).ParseIndexerExpr(result);
							Expression novo = ParseFollow((PhpPrimaryFollowExpression)sibling, result);
							return(novo);
						}
					}
				}
			}
			else if (tok != null && tok.Type == PhpParser.INVOKE)
			{
				// For an invoke node, the callee name from the first child becomes a MemberAccess
				// on the target, and ParseInvoke wraps that as the call. A failure is logged and
				// leaves the result null.
				try
				{
					MemberAccess ma = new MemberAccess();
					ma._no = ++mno;
					ma.MemberName = tok.getFirstChild().getText();
					ma._father = target._father;
					ma.Target = target;
					tok.AddSymbol(ma, ma.MemberName);
					ma.LinePragma = tok.LinePragma;
					result = ((PhpInvokeExpr)tok).ParseInvoke(ma);
				}
				catch (Exception e)
				{
					Log.Write(e.ToString());
				}
			}

			// Remaining cases continue here. A follow-expression sibling recurses. A plain
			// expression sibling after a member access becomes one more MemberAccess named by the
			// sibling's text, and it takes the result's place under the result's father.
			if (tok != null && tok.getFirstChild() != null)
			{
				PhpAST sibling = tok.getFirstChild();
				sibling = sibling.getNextSibling();
				if (sibling != null)
				{
					if (sibling is PhpPrimaryFollowExpression)
					{
						return ParseFollow((PhpPrimaryFollowExpression)sibling, result);
					}
					else
					{
						if(sibling is PhpExpression && tok is PhpMemberAccessExpr)
						{
							MemberAccess ma = new MemberAccess();
							ma._no = ++mno;
							ma.Target = result;
							ma.MemberName = sibling.getText();
							ma._father = result._father;
							result._father = ma;
							tok.AddSymbol(ma, ma.MemberName);
							ma.LinePragma = tok.LinePragma;
							return ma;
						}
					}
				}
			}
			return result;
		}
		
	}
}
