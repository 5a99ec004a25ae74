/*
 * Subclass of PLSqlParser that runs initialize on construction and defaults to one token of
 * lookahead in its public constructors. translation_unit serves as an entry point: it parses a
 * compilation unit and reads the resulting root as a LinePragmaCommonAST.
 */
using antlr;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using CodeCritic;

	using CommonToken = antlr.CommonToken;


namespace GARVILIO.CSharp.Parse.PLSQL
{
	internal class PLSqlParserWrapper : PLSqlParser
	{
		private bool blocDefFound = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected PLSqlParserWrapper(TokenBuffer tokenBuf, int k) : base(tokenBuf, k)
		{
			initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLSqlParserWrapper(TokenBuffer tokenBuf) : this(tokenBuf, 1)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected PLSqlParserWrapper(TokenStream lexer, int k, bool proc) : base(lexer, k)
		{
			initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLSqlParserWrapper(TokenStream lexer, bool proc) : this(lexer, 1, proc)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void translation_unit()			//throws RecognitionException, TokenStreamException
		{
			compilation_unit();
			// The cast throws unless the root built by compilation_unit is a LinePragmaCommonAST
			// or null.
			LinePragmaCommonAST unitAst = (LinePragmaCommonAST)returnAST;
		}
	}
}
