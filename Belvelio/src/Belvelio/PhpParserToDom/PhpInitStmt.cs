using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpInitStmt.
	/// </summary>
	public class PhpInitStmt : PhpStatements, IInitStmt
	{
		/// <summary>
		/// This is the init part of a for header. All parsing is inherited from PhpStatements.
		/// </summary>
		public PhpInitStmt(antlr.BaseAST tok) : base(tok)
		{}
	}
}
