/*
 * Produces antlr AST nodes as LinePragmaCommonAST so each node carries Line, Column and Length.
 * The create overloads build or rewrap nodes in that type. dupTree and dupList copy the three
 * position fields onto the copies. make fills in missing positions on nodes before they are
 * combined, borrowing them from keyword nodes further right.
 */
using CodeCritic.Parser;
using antlr;
using antlr.collections;

namespace GARVILIO.CSharp.Parse
{
    /// <summary>
    /// Special AST factory that adds Line, and Column
    /// properties to the created nodes.
    /// </summary>
    public class LinePragmaJavaASTFactory : ASTFactory
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinePragmaJavaASTFactory(string s)
        {  }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinePragmaJavaASTFactory()
        { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST create(IToken Tok)
        {
            return new LinePragmaCommonAST(Tok);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST create(int type, string txt)
        {
            AST result = base.create(type, txt);
            // Only a CommonAST from the base factory is rewrapped; any other AST type is returned
            // unchanged.
            if (result is CommonAST)
                result = new LinePragmaCommonAST((CommonAST)result);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST dupTree(AST t)
        {
            if (t is LinePragmaCommonAST)
            {
                LinePragmaCommonAST src = (LinePragmaCommonAST)t;
                // The cast assumes the base copy is also a LinePragmaCommonAST; the position
                // fields are then copied from the source explicitly.
                LinePragmaCommonAST result = (LinePragmaCommonAST)base.dupTree(t);
                result.Line = src.Line;
                result.Length = src.Length;
                result.Column = src.Column;
                return result;
            }
            return base.dupTree(t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST dupList(AST t)
        {
            if (t is LinePragmaCommonAST)
            {
                LinePragmaCommonAST src = (LinePragmaCommonAST)t;
                LinePragmaCommonAST result = (LinePragmaCommonAST)base.dupList(t);
                result.Line = src.Line;
                result.Length = src.Length;
                result.Column = src.Column;
                return result;
            }
            return base.dupList(t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override AST make(params AST[] nodes)
        {
            // Nodes are walked from last to first, so l, c and s hold the position of the nearest
            // keyword node to the right of the current one, or zeros if there is none.
            int l = 0, c = 0, s = 0;
            for (int i = nodes.GetUpperBound(0); i >= nodes.GetLowerBound(0); i--)
            {
                if (nodes[i] is LinePragmaCommonAST)
                {
                    LinePragmaCommonAST ast = (LinePragmaCommonAST)nodes[i];

                    if (ast.Line == 0)
                    {
                        ast.Line = l;
                        ast.Column = c;
                        ast.Length = s;
                    }

                    // Only keyword nodes that now have a line update the carried position, so
                    // non-keyword nodes never pass their position leftward.
                    if (JavaLexer.IsKeyword(ast.Type) && ast.Line != 0)
                    {
                        l = ast.Line;
                        c = ast.Column;
                        s = ast.Length;
                    }
                }
            }

            // The positions have already been written to the nodes in place before the base
            // factory links them into a tree.
            return base.make(nodes);
        }
    }
}
