/*
 * Adds source positions to the AST nodes that ANTLR builds. Both create overloads wrap nodes in
 * LinePragmaCommonAST where they can. make then spreads a known line, column and length onto
 * sibling nodes that have none before handing the list to the base factory.
 */
using System;
using antlr;
using antlr.collections;

namespace CodeCritic.Parser
{
    /// <summary>
    /// has support for #line directives in layoutLexer
    /// </summary>
    public class LinePragmaASTFactory : ASTFactory
    {
        public LinePragmaASTFactory(string s) : base(s) { }

        public LinePragmaASTFactory() : base() { }

        public override antlr.collections.AST create(IToken Tok)
        {
            return new LinePragmaCommonAST(Tok);
        }

        public override AST create(int type, string txt)
        {
            AST result = base.create(type, txt);
            // Nodes of any other class are returned as the base factory made them, with no
            // position fields.
            if (result is CommonAST)
                result = new LinePragmaCommonAST((CommonAST)result);
            return result;
        }

        public override AST make(params AST[] nodes)
        {
            int Line = 0;
            int Column = 0;
            int Length = 0;

            //Get the current line number
            for (int i = nodes.GetUpperBound(0); i >=
               nodes.GetLowerBound(0); i--)
            {
                if (nodes[i] is LinePragmaCommonAST)
                {
                    LinePragmaCommonAST lAst = (LinePragmaCommonAST)nodes[i];
                    if (lAst.Line == 0)
                    {
                        lAst.Line = Line;
                        lAst.Column = Column;
                        lAst.Length = Length;
                    }

                    // Only nodes of type 4 or type 102 and above can become the source position.
                    // Other node types receive a position but never pass one on.
                    if (nodes[i].Type == 4 || nodes[i].Type >= 102)
                    {
                        if (lAst.Line != 0)
                        {
                            Line = lAst.Line;
                            Column = lAst.Column;
                            Length = lAst.Length;
                        }
                    }
                }
            }
            return base.make(nodes);
        }
    }
}
