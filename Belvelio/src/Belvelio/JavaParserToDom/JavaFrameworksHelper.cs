namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// Base of JavaAST: the shared scope, symbol and resolve helpers come from ParserToDomAST (ParserToDomCore), and
	/// through it the walker reads the shared tables of GeneralAST (AllSymbols, GlobalScope, ...) unqualified.
	/// </summary>
	public abstract class JavaFrameworksHelper : Belvelio.ParserToDom.ParserToDomAST<JavaAST>
	{
		protected JavaFrameworksHelper() {}

		protected JavaFrameworksHelper(antlr.BaseAST tok) : base(tok) {}
	}
}
