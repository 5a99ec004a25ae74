/*
 * Builds ANTLR tree nodes as LinePragmaCommonAST so they carry a line, column and length, and when
 * make joins nodes into a tree, nodes with no line borrow the position of a later node in the
 * list.
 */
using System;

namespace GARVILIO.CSharp.Parse
{
    public class LinePragmaCSASTFactory : antlr.ASTFactory
    {
        public LinePragmaCSASTFactory(string s)
        { }

        public LinePragmaCSASTFactory()
        { }

        public override antlr.collections.AST create(antlr.IToken Tok)
        {
            return new LinePragmaCommonAST(Tok);
        }

        public override antlr.collections.AST create(int type, string txt)
        {
            antlr.collections.AST t = base.create(type, txt);
            // Only plain CommonAST results are rewrapped; any other node type is returned as the
            // base created it.
            if (t is antlr.CommonAST)
                t = new LinePragmaCommonAST((antlr.CommonAST) t);
            return t;
        }

        public override antlr.collections.AST make(params antlr.collections.AST[] nodes)
        {
            int iLine = 0;
            int iCol = 0;
            int iLength = 0;
            for (int pos = nodes.GetUpperBound(0); pos >= nodes.GetLowerBound(0); pos--)
            {
                if (nodes[pos] is LinePragmaCommonAST)
                {
                    LinePragmaCommonAST t = (LinePragmaCommonAST) nodes[pos];
                    if (t.Line == 0)
                    {
                        t.Line = iLine;
                        t.Column = iCol;
                        t.Length = iLength;
                    }
                    if (t.Type == 4 || t.Type >= 102)
                        if (t.Line != 0)
                        {
                            iLine = t.Line;
                            iCol = t.Column;
                            iLength = t.Length;
                        }
                }
            }

            return base.make(nodes);
        }
    }
}
