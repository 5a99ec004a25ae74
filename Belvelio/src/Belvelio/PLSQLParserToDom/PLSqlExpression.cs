using System;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
																 
namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlExpression : PLSqlAST, Belvelio.ParserToDom.IExpression
	{
		public CSharpGraph _father;

		public PLSqlExpression(antlr.BaseAST tok) : base(tok) {
		}
		
		/// <summary>
		/// Every expression converter must override this; reaching the base version throws, which
		/// is why Parse calls the subclass GetGraph methods rather than this one.
		/// </summary>
		public override IGraph GetGraph(CSharpGraph father) {
			throw new MethodAccessException("Code should never call GetGraph() on Expression");
		}
		
		/// <summary>
		/// Subclasses call this to run the shared AST setup and record the father; it returns null,
		/// so callers keep their own graph object.
		/// </summary>
		public virtual IGraph GetGraph(IGraph graph, CSharpGraph father) {
			base.GetGraph(graph, father);
			_father = father;
			return null;
		}
	  
		public static Expression Parse(PLSqlExpression tok, CSharpGraph father) {
			if(tok == null)
				return null; 
			  
			Expression expr = null;

			// Checked and unchecked wrappers are dropped: only their first child is converted.
			if (tok is PLSqlUncheckedExpr)
			{
				expr = Parse((PLSqlExpression)tok.getFirstChild(), father);
			}
			else if (tok is PLSqlCheckedExpr)
			{
				expr = Parse((PLSqlExpression)tok.getFirstChild(), father);
			}
			else if(tok is PLSqlAssignExpr) 
			{
				expr = (Expression)((PLSqlAssignExpr)tok).GetGraph(father);
			}
			else if(tok is PLSqlUnaryExpr) 
			{
				expr = (UnaryExpr)((PLSqlUnaryExpr)tok).GetGraph(father);
			}
			else if(tok is PLSqlBinaryExpr) 
			{
				expr = (BinaryExpr)((PLSqlBinaryExpr)tok).GetGraph(father);
			}
			else if(tok is PLSqlTernaryExpr) 
			{
				expr = (TernaryExpr)((PLSqlTernaryExpr)tok).GetGraph(father);
			}
			else if(tok is PLSqlCastExpr) 
			{
				expr = (CastExpr)((PLSqlCastExpr)tok).GetGraph(father);
			}
			else if(tok is PLSqlSubExpr) 
			{
				expr = (SubExpr)((PLSqlSubExpr)tok).GetGraph(father);
			}
			else if(tok is PLSqlPostfixExpr) 
			{
				expr = (PostfixExpr)((PLSqlPostfixExpr)tok).GetGraph(father);
			}		  
			else if(tok is PLSqlPrimaryExpression) 
			{
				expr = PLSqlPrimaryExpression.ParsePrimaryExpr(tok, father);
			}
			else if(tok is PLSqlInvokeExpr)
			{
				// An invocation is built only when its first child is an IDENT or QUAL_IDENT
				// token; otherwise expr stays null.
				PLSqlExpression parent_tok = tok.getFirstChild() as PLSqlExpression;	
				if(parent_tok != null)
				{
					if(parent_tok.Type == PLSqlTokenTypes.IDENT)
					{
						expr = Parse(parent_tok, father);
						expr = ((PLSqlInvokeExpr)tok).ParseInvoke(expr);
					}
					else if(parent_tok.Type == PLSqlTokenTypes.QUAL_IDENT)
					{
						expr = Parse(parent_tok, father);
						expr =  ((PLSqlInvokeExpr)tok).ParseInvoke(expr);
					}
				}
			}
			else if(tok is PLSqlQualIdent)
			{
 				PLSqlAST firstToken = tok.getFirstChild();

				expr = Parse((PLSqlExpression)firstToken, father);
				PLSqlAST sib = firstToken.getNextSibling();
				// Inside this branch tok is always a PLSqlQualIdent, so an IDENT sibling is always
				// rewrapped as a member access on expr.
				if(sib != null && sib.Type == PLSqlTokenTypes.IDENT)
				{
					if (tok.Type == PLSqlTokenTypes.IDENT
						|| tok is PLSqlQualIdent
						|| tok is PLSqlThisRefExpr
						|| tok is PLSqlBaseRefExpr
						|| tok is PLSqlInvokeExpr
						)
						sib = new PLSqlMemberAccessExpr(sib._tok);

				}
				if(sib is PLSqlThisRefExpr)
				{
					expr = Parse((PLSqlThisRefExpr)sib, expr);
				}
				else if(sib is PLSqlBaseRefExpr)
				{
					expr = Parse((PLSqlBaseRefExpr)sib, expr);
				}  
				else if(sib is PLSqlObjectCreateExpr)
				{
					expr = (ObjectCreateExpr)((PLSqlObjectCreateExpr)sib).GetGraph(father);
				} 
				else 
				{
					expr = PLSqlPrimaryFollowExpression.ParseFollow((PLSqlPrimaryFollowExpression)sib, expr);
				}
			} 
			else if(tok is PLSqlIndexerExpr)
			{
				expr = ((PLSqlIndexerExpr)tok).ParseIndexerExpr(null);
				expr._father = father;
			}
			
			else if(false == (tok is PLSqlPrimaryFollowExpression))
			{
				// parse all expr using the first child. 
				PLSqlAST first = tok.getFirstChild();
				// If converting the first child throws, the exception is discarded and control
				// falls through with expr still null.
				if(first != null) 
					try
					{
						return Parse((PLSqlExpression)first, father);
					} 
					catch(Exception) 
					{}
			}
			  
			PLSqlAST sib2 = tok.getNextSibling();
			// Only the immediately following sibling is applied here, and invocation and indexer
			// siblings are excluded.
			if(sib2 != null && sib2 is PLSqlPrimaryFollowExpression && !(sib2 is PLSqlInvokeExpr) && !(sib2 is PLSqlIndexerExpr)) 
			{
				expr = PLSqlPrimaryFollowExpression.ParseFollow((PLSqlPrimaryFollowExpression)sib2, expr);
				if(expr != null)
				{
					expr._father = father;
					expr.LinePragma = tok.LinePragma;
				}
				sib2 = sib2.getNextSibling();
			}
			if(expr != null)
			{
				expr._father = father;
				expr.LinePragma = tok.LinePragma;
			}
			return expr;

		}

	}
}
