using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpIncStmt.
	/// </summary>
	public class PhpIncStmt : PhpStatements, IIncStmt
	{
		/// <summary>
		/// This is the increment part of a for header. All parsing is inherited from PhpStatements.
		/// </summary>
		public PhpIncStmt(antlr.BaseAST tok) : base(tok)
		{}
	}
}
