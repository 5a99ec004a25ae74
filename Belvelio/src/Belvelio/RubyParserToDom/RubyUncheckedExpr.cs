//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyUncheckedExpr.
	/// </summary>
	public class RubyUncheckedExpr : RubyPrimaryExpression, IUncheckedExpr
	{
		/// <summary>
		/// Has only a constructor, with no graph logic of its own.
		/// </summary>
		public RubyUncheckedExpr(antlr.BaseAST tok) : base(tok)
		{}
}
}
