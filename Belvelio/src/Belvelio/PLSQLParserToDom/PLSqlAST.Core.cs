using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.PLSQLParserToDom
{
	/// <summary>
	/// Core of PLSqlAST: wrapping a parse-tree node, and the scope, symbol and resolve helpers the node
	/// classes and resolve passes use, come from ParserToDomAST (ParserToDomCore/ParserToDomAST.cs).
	/// Navigation through Factory, and the scope helpers PL/SQL has its own of, are in PLSqlAST.ScopesAndFactory.cs.
	/// </summary>
	public partial class PLSqlAST : ParserToDomAST<PLSqlAST>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLSqlAST()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLSqlAST(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}
}
