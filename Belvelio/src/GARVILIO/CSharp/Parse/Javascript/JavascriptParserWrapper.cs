/*
 * Extends JavascriptParser: every constructor runs initialize() once, using a lookahead of 1 when
 * none is given, and translation_unit parses a whole program by calling program(), whose resulting
 * tree in returnAST must be a LinePragmaCommonAST or the cast throws.
 */
namespace GARVILIO.CSharp.Parse.Javascript
{
    using System.Runtime.CompilerServices;

    using antlr;
    using antlr.collections;

    internal class JavascriptParserWrapper : JavascriptParser
    {
        private bool blockDefFound;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        protected JavascriptParserWrapper(TokenBuffer tokenBuf, int k) : base(tokenBuf, k)
        {
            initialize();
        }

        /// <summary>
        /// Delegates to the protected constructor with k = 1, so initialize() still runs.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
         public JavascriptParserWrapper(TokenBuffer tokenBuf)
            : this(tokenBuf, 1)
        {
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        protected JavascriptParserWrapper(TokenStream lexer, int k, bool proc) : base(lexer, k)
        {
            initialize();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public JavascriptParserWrapper(TokenStream lexer, bool proc)
            : this(lexer, 1, proc)
        {
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        public void translation_unit()
        {
            program();
            LinePragmaCommonAST results = (LinePragmaCommonAST)returnAST;
        }
    }
}
