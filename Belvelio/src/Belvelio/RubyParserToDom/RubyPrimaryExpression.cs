/*
 * Sends a primary-expression token to its own GetGraph and casts the result to the DOM type that
 * matches its token type or class. The branches are tested in order, and the first match decides
 * the cast.
 */
using System;
//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->

namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyPrimaryExpression.
	/// </summary>
	public class RubyPrimaryExpression : RubyExpression, IPrimaryExpression
	{
		public RubyPrimaryExpression(antlr.BaseAST tok) : base(tok)
		{}
		
		/// <summary>
		/// Parse The Primary Expressions
		/// </summary>
		/// <param name="tok">The Base Primary AST</param>
		/// <param name="father">The Father Node</param>
		/// <returns>Returns The Expression</returns>
		public static Expression ParsePrimaryExpr(RubyExpression tok, CSharpGraph father)
		{
			Expression result = null;
			
			// Type 25 also appears in the real-literal test below, but this earlier branch catches
			// it first, so type 25 is cast to IntegerLiteral.
			if (tok.Type == 180 || tok.Type == 25)
				result = (IntegerLiteral)tok.GetGraph(father);

			else if (tok.Type == 181 || tok.Type == 182 || tok.Type == 183)
				result = (IntegerLiteral)tok.GetGraph(father);
            
			else if (tok.Type == 184 || tok.Type == 25 || tok.Type == 26 || tok.Type == 229)
				result = (RealLiteral)tok.GetGraph(father);

			else if (tok.Type == 221)
				result = (CharLiteral)tok.GetGraph(father);
			
			else if (tok is RubyStringLiteral)
				result = (StringLiteral)tok.GetGraph(father);

			else if (tok.Type == 65 || tok is RubyNullLiteral)
				result = (NullLiteral)tok.GetGraph(father);
         	
			else if (tok is RubyIdent || tok is RubyQualIdent)
				result = (UnknownReference)tok.GetGraph(father);

			else if (tok is RubyBuiltInType)
				result = (BuiltInType)tok.GetGraph(father);

			else if (tok.Type == 41)
				result = (ThisRef)tok.GetGraph(father);

			else if (tok.Type == 187)
				result = (BaseRef)tok.GetGraph(father);

			else if (tok.Type == 43)
			{
				RubyAST firstChild = (RubyAST)tok.getFirstChild();
				if (firstChild != null)
				{
					firstChild = (RubyAST)firstChild.getNextSibling();
					// Both branches end in the node's own GetGraph, so type 43 yields an
					// ObjectCreateExpr cast whether or not the node has children.
					result = (ObjectCreateExpr)tok.GetGraph(father);
				}
				else
					result = (ObjectCreateExpr)tok.GetGraph(father);
			}
			else if (tok is RubyArrayInitExpr)
				result = (ArrayInitializer)tok.GetGraph(father);

			else if (tok.Type == 35)
				result = (TypeOfExpr)tok.GetGraph(father);

			else if (tok.Type == 167 || tok.Type == 166)
				result = (BooleanLiteral)tok.GetGraph(father);

			// Null when no branch matches, so callers must handle a missing expression.
			return result;
		}
	}
}
