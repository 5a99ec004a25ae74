/*
 * Stands for a finally parse node that is never converted on its own: calling GetGraph on it
 * always throws MethodAccessException.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlFinallyStmt : PLSqlAST, IFinallyStmt
	{
		public PLSqlFinallyStmt(antlr.BaseAST tok) : base(tok) {}
		public override IGraph GetGraph(CSharpGraph father)  
		{
			throw new MethodAccessException("Code should never call GetGraph() on FinallyStmt");
		}
	}
}
