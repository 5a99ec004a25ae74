namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// Base of JavaAST: the walker reads the shared tables of GeneralAST (AllSymbols, GlobalScope, ...) through it
	/// unqualified.
	/// </summary>
	public abstract class JavaFrameworksHelper : Belvelio.ParserToDom.GeneralAST
	{
	}
}
