/*
 * Subclasses VbParser so a parser built from a token buffer or a token stream uses a lookahead of
 * one, and exposes translation_unit as an entry point that runs start_rule.
 */
using System.Runtime.CompilerServices;
using antlr;
using antlr.collections.impl;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.Parse.VB;

namespace GARVILIO.CSharp.Parse.VB
{
	internal class VBParserWrapper : VbParser
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected VBParserWrapper(TokenBuffer tokenBuf, int k) : base(tokenBuf, k)
		{
			this.initialize();
		}

		/// <summary>
		/// Chains to the protected constructor, fixing the lookahead depth k at 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VBParserWrapper(TokenBuffer tokenBuf) : this(tokenBuf, 1)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected VBParserWrapper(TokenStream lexer, int k, bool proc) : base(lexer, k)
		{
			this.initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VBParserWrapper(TokenStream lexer, bool proc) : this(lexer, 1, proc)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void translation_unit()
		{
			this.start_rule();
			// The cast throws InvalidCastException if start_rule left a tree of another node type;
			// a null tree passes.
			LinePragmaCommonAST linePragmaCommonAST = (LinePragmaCommonAST)this.returnAST;
		}

		private bool blockDefFound;
	}
}
