/*
 * Chooses how to convert a Perl expression token by testing its token type or node class, then
 * calls that node's GetGraph and casts the result to the expected DOM expression type.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// Summary description for PerlPrimaryExpression.
	/// </summary>
	public class PerlPrimaryExpression : PerlExpression, IPrimaryExpression
	{
		public PerlPrimaryExpression(antlr.BaseAST tok) : base(tok){}

		public static Expression ParsePrimaryExpr (PerlExpression tok, CSharpGraph father)
		{
			// Tests run top to bottom and the first match wins. A ContainerExpr whose first child
			// is an array or hash type is caught before the general ContainerExpr case. A token
			// that matches nothing returns null.
			Expression exp = null;
			if (tok.Type == PerlTokenTypes.NUMBER_INT || tok.Type == PerlTokenTypes.NUMBER_HEX)
				exp = (IntegerLiteral)tok.GetGraph(father);
			else if ( tok.Type == PerlTokenTypes.NUMBER_LONG)
				exp = (IntegerLiteral)tok.GetGraph(father);
			else if ( tok.Type == PerlTokenTypes.NUMBER_FLOAT )
				exp = (RealLiteral)tok.GetGraph(father);

			else if ( tok.Type == PerlTokenTypes.LITERAL_ignore || tok.Type == PerlTokenTypes.CHAR_LITERAL )
				exp = (CharLiteral)tok.GetGraph(father);
			else if ( tok.Type == PerlTokenTypes.STRING_CONST || tok.Type == PerlTokenTypes.STRING_LITERAL)
				exp = (StringLiteral)tok.GetGraph(father);
			else if (tok.Type == PerlTokenTypes.ContainerExpr && (tok.getFirstChild().Type == PerlTokenTypes.FormalArrayType || tok.getFirstChild().Type == PerlTokenTypes.FormalHashType)) // referencing content of a hash/array returns an indexer expression
			{
				// The indexer is built with a null father and parented to father afterwards.
				exp = ((PerlIndexerExpr) tok.getFirstChild()).ParseIndexerExpr(null); 
				exp._father = father;
			}

			else if ( tok.Type == PerlTokenTypes.ContainerExpr)
				exp = (UnknownReference)tok.GetGraph(father);
			else if (tok.Type == PerlTokenTypes.ConstantExpr)
				exp = (StringLiteral) tok.GetGraph(father);
			else if (tok.Type == PerlTokenTypes.QualifiedIdentifier || tok is PerlQualIdent)
				exp = (UnknownReference) tok.GetGraph(father);

			else if ( tok is PerlBuiltInType)
				exp = (BuiltInType)tok.GetGraph(father);
			else if (tok is PerlArrayInitExpr)
				exp = (ArrayInitializer)tok.GetGraph(father);
			else if (tok is PerlHashInitExpr)
				exp = (ArrayInitializer)tok.GetGraph(father);

			else if (tok.Type == PerlTokenTypes.VARIANT_TypeExpr)
				exp = (TypeOfExpr)tok.GetGraph(father);
			
			return exp;
		}
	}
}
