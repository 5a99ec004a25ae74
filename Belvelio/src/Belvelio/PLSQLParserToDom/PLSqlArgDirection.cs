/*
 * Tree node for an ArgDirection token that keeps only its token; asking it for a graph throws
 * MethodAccessException.
 */
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlArgDirection : PLSqlAST, IArgDirection
	{
		public PLSqlArgDirection(BaseAST tok) : base(tok)
		{
		}
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on ArgDirection");
		}
	}
}
