/*
 * Tree node for a TernaryOp token that keeps only its token; asking it for a graph throws
 * MethodAccessException.
 */
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlTernaryOp : PLSqlAST, ITernaryOp
	{
		public PLSqlTernaryOp(BaseAST tok) : base(tok)
		{
		}
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on TernaryOp");
		}
	}
}
