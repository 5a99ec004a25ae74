/*
 * Builds ANTLR syntax-tree nodes as LinePragmaCommonAST objects, which carry a line, column and
 * length. The node is built either straight from a token or by wrapping the CommonAST that the
 * base factory makes. When trees or lists are duplicated, those three position values are copied
 * onto the copy. When make assembles a tree, nodes that lack a position take one from a later node
 * before the base factory links them.
 */
using System;
using antlr;
using antlr.collections;

namespace GARVILIO.CSharp.Parse
{
    public class LinePragmaApexASTFactory : ASTFactory
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinePragmaApexASTFactory(String s) : base(s)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinePragmaApexASTFactory()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST create(IToken Tok)
        {
            // The node gets its position from the constructor that takes the token.
            return new LinePragmaCommonAST(Tok);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST create(int type, String txt)
        {
            // Only CommonAST results are wrapped, and any other node type the base factory returns
            // passes through unchanged.
            var t = base.create(type, txt);
            if (t is CommonAST) {
                t = new LinePragmaCommonAST((CommonAST)t);
            }
            return t;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST dupTree(AST t)
        {
            var from = t as LinePragmaCommonAST;
            if (from != null) {
                // The base duplication is cast back to the subclass, and the root's line, column
                // and length are then copied across.
                var to = (LinePragmaCommonAST)base.dupTree(t);
                to.Line = from.Line;
                to.Length = from.Length;
                to.Column = from.Column;
                return to;
            } else {
                return base.dupTree(t);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST dupList(AST t)
        {
            var from = t as LinePragmaCommonAST;
            if (from != null) {
                // Only the first node of the list gets its position copied here.
                var to = (LinePragmaCommonAST)base.dupList(t);
                to.Line = from.Line;
                to.Length = from.Length;
                to.Column = from.Column;
                return to;
            } else {
                return base.dupList(t);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AST make(AST node, IToken tok)
        {
            // Returns the given node untouched and ignores the token.
            return node;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST make(params AST[] nodes)
        {
            var line   = 0;
            var column = 0;
            var length = 0;
            for (var i = nodes.GetUpperBound(0); i >= nodes.GetLowerBound(0); i--)
            {
                if (nodes[i] is LinePragmaCommonAST)
                {
                    var t = (LinePragmaCommonAST) nodes[i];
                    if (t.Line == 0)
                    {
                        t.Line = line;
                        t.Column = column;
                        t.Length = length;
                    }
                    else if (t.Line != 0)
                    {
                        line = t.Line;
                        column = t.Column;
                        length = t.Length;
                    }
                }
            }
            return base.make(nodes);
        }
    }
}
