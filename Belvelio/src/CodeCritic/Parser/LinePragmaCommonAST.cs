/*
 * Syntax tree node that records where its token sits in the source: line, column and text length,
 * copied only by the token constructor, so the other constructors leave them unset here.
 */
using antlr;

namespace CodeCritic.Parser
{
    public class LinePragmaCommonAST : CommonAST
    {
        public int Length;
        public int Column;
        public int Line;

        public LinePragmaCommonAST()
        {
        }

        public LinePragmaCommonAST(CommonAST another)
            : base(another)
        {
        }

        public LinePragmaCommonAST(IToken tok)
            : base(tok)
        {
            this.Column = tok.getColumn();
            this.Line = tok.getLine();
            // Length is the token text's character count, for example 5 for "while".
            this.Length = tok.getText().Length;
        }
    }
}
