/*
 * Base class for primary-expression parse nodes, with a static dispatcher that maps a parse node
 * to its graph node by token type or node class. ParsePrimaryExpr calls the node's own GetGraph
 * and casts the result to the expected node type, so each branch relies on the node's class
 * matching its token type.
 */
using System;
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSPrimaryExpression : CSExpression,IPrimaryExpression
	{
		public CSPrimaryExpression(antlr.BaseAST tok) : base(tok)
		{
		}

		public static Expression  ParsePrimaryExpr(CSExpression tok, CSharpGraph father)
		{
            Expression primaryExpr = null;
            // Branches are tried in order and the first match wins; a node that matches none of
            // them gives null.
            if (tok.Type == 8)
			{
				primaryExpr = (BooleanLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 9)
			{
				primaryExpr = (IntegerLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 10)
			{
				primaryExpr = (IntegerLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 11)
			{
				primaryExpr = (RealLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 12)
			{
				primaryExpr = (CharLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 13)
			{
				primaryExpr = (StringLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 14)
			{
				primaryExpr = (StringLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 15)
			{
                primaryExpr = (NullLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == CSharpTokenTypes.IDENT)
			{
				primaryExpr = (UnknownReference)tok.GetGraph(father);
			}
			else if (tok is CSBuiltInType)
			{
				primaryExpr = (BuiltInType)tok.GetGraph(father);
			}
			else if (tok.Type == 177)
			{
				primaryExpr = (ThisRef)tok.GetGraph(father);
			}
			else if (tok.Type == 178)
			{
				primaryExpr = (BaseRef)tok.GetGraph(father);
			}
			else if (tok.Type == 22)
			{
				primaryExpr = (ObjectCreateExpr)tok.GetGraph(father);
			}
			else if (tok.Type == 23)
			{
				primaryExpr = (ArrayCreateExpr)tok.GetGraph(father);
			}
			else if (tok is CSArrayInitExpr)
			{
				primaryExpr = (ArrayInitializer)tok.GetGraph(father);
			}
			else if (tok.Type == 29)
			{
				primaryExpr = (TypeOfExpr)tok.GetGraph(father);
			}
            return primaryExpr;
		}
	}
}
