using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	/// <summary>
	/// Stands for a try parse node that is never converted on its own: calling GetGraph on it
	/// always throws MethodAccessException.
	/// </summary>
	public class PLSqlTryStmt : PLSqlAST, ITryStmt
	{
		public PLSqlTryStmt(antlr.BaseAST tok) : base(tok) {}
		public override IGraph GetGraph(CSharpGraph father)
        {
			throw new MethodAccessException("Code should never call GetGraph() on TryStmt");
		}
	}
}
