/*
 * Tree node for an Op token that keeps only its token; asking it for a graph throws
 * MethodAccessException.
 */
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlOp : PLSqlAST, IOp
	{
		public PLSqlOp(BaseAST tok) : base(tok)
		{
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Op");
        }
    }
}
