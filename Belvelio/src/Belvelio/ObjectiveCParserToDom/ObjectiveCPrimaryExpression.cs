/*
 * Sends a primary-expression token to the graph builder for its kind of node. ParsePrimaryExpr
 * tests the token type, or for some kinds the runtime class, in a fixed order, calls the token's
 * own GetGraph with the given parent and casts the result to the expected node type. Literal kinds
 * are tested first, then names, built-in types, this and base, creation, array initializers,
 * typeof and the size-style operators. A token that matches none of the tests gives null.
 */
using System;
using Belvelio.Dom;
using Belvelio.Exceptions;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;


namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCPrimaryExpression : ObjectiveCExpression, IPrimaryExpression
	{
		public ObjectiveCPrimaryExpression(antlr.BaseAST tok)
			: base(tok)
		{
		}
		/// <summary>
		/// The tests run in order, so when a token could match more than one, the earlier test
		/// wins. For example, a token of type Ident is handled as a name before its class is
		/// checked.
		/// </summary>
		static public Expression ParsePrimaryExpr(ObjectiveCExpression tok,CSharpGraph father)
		{
			Expression retval=null;
			
        #region [ Literal ]

			if (tok.Type == ObjectiveCLexerTokenTypes.BoolValue || 
				tok.Type == ObjectiveCLexerTokenTypes.False || 
				tok.Type == ObjectiveCLexerTokenTypes.True)
			{
				// Each cast assumes that the token's GetGraph returns that node type. A non-null
				// result of any other type throws InvalidCastException.
				retval = (BooleanLiteral) tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.Integer || 
				tok.Type == ObjectiveCLexerTokenTypes.LongString)
			{
				retval = (IntegerLiteral) tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.Character)
			{
				retval = (IntegerLiteral) tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.DoubleValue || 
				tok.Type == ObjectiveCLexerTokenTypes.FloatValue ||
				tok.Type == ObjectiveCLexerTokenTypes.MetabRealValue ||
				tok.Type == ObjectiveCLexerTokenTypes.MetalRealValue ||
				tok.Type == ObjectiveCLexerTokenTypes.MetaqRealValue)
			{
				retval = (RealLiteral)tok.GetGraph(father);
			}
            else if (tok.Type == ObjectiveCLexerTokenTypes.Char)
            {
                retval = (CharLiteral)tok.GetGraph(father);
            }
			else if (tok.Type == ObjectiveCLexerTokenTypes.StringValue)
			{
				retval = (StringLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.NULL ||
				tok.Type == ObjectiveCLexerTokenTypes.Nil)
			{
				retval = (NullLiteral) tok.GetGraph(father);
			}

        #endregion

			else if (tok.Type == ObjectiveCLexerTokenTypes.Ident || 
					tok is ObjectiveCQualIdent)
			{
				retval = (UnknownReference)tok.GetGraph(father);
			}
			else if (tok is ObjectiveCBuiltInType)
			{
				retval = (BuiltInType)tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.This)
			{
				retval = (ThisRef)tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.Base)
			{
				retval = (BaseRef)tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.New)
			{
				// The second child of a new token decides between array and object creation.
				// LBRACK there means array creation, while no children, a single child or any
				// other second child means object creation.
				ObjectiveCAST nAst = tok.getFirstChild();
				if (nAst != null)
				{
					nAst = nAst.getNextSibling();
					if (nAst != null && nAst.Type == ObjectiveCLexerTokenTypes.LBRACK)
						retval = (ArrayCreateExpr)tok.GetGraph(father);
					else
						retval = (ObjectCreateExpr)tok.GetGraph(father);
				}
				else
					retval = (ObjectCreateExpr)tok.GetGraph(father);
			}
			else if (tok is ObjectiveCArrayInitExpr)
			{
				retval = (ArrayInitializer) tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.Typeof)
			{
				retval = (TypeOfExpr) tok.GetGraph(father);
			}
			else if (tok.Type == ObjectiveCLexerTokenTypes.Sizeof ||
					 tok.Type == ObjectiveCLexerTokenTypes.Offsetof ||
					 tok.Type == ObjectiveCLexerTokenTypes.Alignof ||
					 tok.Type == ObjectiveCLexerTokenTypes.Typealign)
			{
				retval = (BooleanLiteral)tok.GetGraph(father);
			}
			return retval;
		}
	}
}
