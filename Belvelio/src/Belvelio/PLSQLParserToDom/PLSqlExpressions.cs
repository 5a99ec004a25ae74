using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
namespace Belvelio.PLSQLParserToDom
{
	/// <summary>
	/// This implementation of IExpressions is mandated by the fact that we have one node thats composed of multiple expressions.
	/// It just serves as a container hanging the expressions on it
	/// </summary>
	public class PLSqlExpressions : PLSqlAST, IExpressions
	{
		public PLSqlExpressions(antlr.BaseAST tok) : base(tok) {}
		/// <summary>
		/// Container only; its expressions are read by the parent node, so mapping it directly is
		/// not supported.
		/// </summary>
		public override IGraph GetGraph(CSharpGraph father)
        {
			throw new MethodAccessException("Code should never call GetGraph() on Expressions");
		}
	}
}
