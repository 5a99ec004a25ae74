/*
 * Dispatches a primary expression node by its token type or node class to that node's own
 * GetGraph, then casts the result to the Dom type expected for that kind. Literal tokens map to
 * boolean, integer, real, string and null literals. Identifiers and qualified names map to unknown
 * references, this and super to ThisRef and BaseRef, and new to array or object creation. Array
 * initializers, TYPE_REF nodes and the ASC and DESC keywords are handled too.
 */
using System;
using antlr;
using Belvelio.Dom;

namespace Belvelio.ApexParserToDom
{
	public class ApexPrimaryExpression : ApexExpression,Belvelio.ParserToDom.IPrimaryExpression
	{
		public ApexPrimaryExpression(antlr.BaseAST tok)
			: base(tok)
		{

		}	

		#region Parse methods for Primary Expression
		//germs who use this function are responsible for set the resturn value's line pragma
		public static Belvelio.Dom.Expression ParsePrimaryExpr(ApexExpression tok, Belvelio.Dom.CSharpGraph father)
		{
			// Stays null when no branch matches, so callers receive null for any unhandled token.
			Belvelio.Dom.Expression ret = null;
			// The branches are tested in order and the first match wins. Each explicit cast throws
			// if the node's GetGraph returns a non-null graph of a different Dom type.
			if(tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Boolean)
				ret = (Belvelio.Dom.BooleanLiteral)tok.GetGraph(father); 
			else if(tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Integer 
                ||tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.Number)
				ret = (Belvelio.Dom.IntegerLiteral)tok.GetGraph(father);
            else if (tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.NUM_INT)
                ret = (Belvelio.Dom.IntegerLiteral)tok.GetGraph(father);
			else if(tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Long ||
					tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_Double ||
                    tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.NUM_DECIMAL ||
                    tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.NUM_DOUBLE ||
                    tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.DecimalFormat)
				ret = (Belvelio.Dom.RealLiteral)tok.GetGraph(father);
            else if(tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.StringLiteral)
				ret = (Belvelio.Dom.StringLiteral)tok.GetGraph(father);
			else if(tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_null)
				ret = (Belvelio.Dom.NullLiteral)tok.GetGraph(father);
			else if (tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.IDENT || tok is ApexQualIdent)
				ret = (Belvelio.Dom.UnknownReference)tok.GetGraph(father);
			else if (tok is ApexBuiltInType)
				ret = (Belvelio.Dom.BuiltInType)tok.GetGraph(father);			
			else if(tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_this)
				ret = (Belvelio.Dom.ThisRef)tok.GetGraph(father);
			else if(tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_super)
				ret = (Belvelio.Dom.BaseRef)tok.GetGraph(father);
			else if (tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.LITERAL_new)
			{
				// For new, the second child decides the result. An ARRAY_DECLARATOR there means
				// array creation, while any other second child, a missing second child, or no
				// children at all means object creation.
				ApexAST t = tok.getFirstChild();
				if(t != null)
				{
					t = t.getNextSibling();
					if(t != null && t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.ARRAY_DECLARATOR)
						ret = (Belvelio.Dom.ArrayCreateExpr)tok.GetGraph(father);
					else
						ret = (Belvelio.Dom.ObjectCreateExpr)tok.GetGraph(father);
				}
				else
					ret = (Belvelio.Dom.ObjectCreateExpr)tok.GetGraph(father);
			}
			else if(tok is ApexArrayInitExpr)
				ret = (Belvelio.Dom.ArrayInitializer)tok.GetGraph(father);
			else if(tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.TYPE_REF)
				ret = (Belvelio.Dom.TypeOfExpr)tok.GetGraph(father);
			else if (tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.ASC
				|| tok.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.DESC)
				ret = (Belvelio.Dom.BooleanLiteral)tok.GetGraph(father);

			return ret;
		}
		#endregion
	}
}
