//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyPrimitiveExpr.
	/// </summary>
	public class RubyPrimitiveExpr : RubyPrimaryExpression, IPrimitiveExpr
	{
		/// <summary>
		/// Common base for literal wrappers. It has only a constructor.
		/// </summary>
		public RubyPrimitiveExpr(antlr.BaseAST tok) : base(tok)
		{}
}
}
