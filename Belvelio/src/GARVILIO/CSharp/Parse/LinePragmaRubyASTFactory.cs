/*
 * Builds ANTLR syntax trees from LinePragmaCommonAST nodes, so that each node can carry a line, a
 * column and a length. Nodes made from a token, or from a type and text, are wrapped in that node
 * type. Tree and list copies get the source root's position values. make fills in missing
 * positions among its nodes before handing them to the base factory.
 */
using antlr;
using antlr.collections;

namespace GARVILIO.CSharp.Parse
{
    public class LinePragmaRubyASTFactory : ASTFactory
    {
        public LinePragmaRubyASTFactory(string s) : base(s)
        {
        }

        public LinePragmaRubyASTFactory()
        {
        }

        public override AST create(IToken Tok)
        {
            return new LinePragmaCommonAST(Tok);
        }

        public override AST create(int type, string txt)
        {
            AST ast = base.create(type, txt);
            if (ast is CommonAST)
            {
                // Only CommonAST results are wrapped; any other AST type is returned unchanged.
                ast = new LinePragmaCommonAST((CommonAST)ast);
            }
            return ast;
        }

        public override AST dupTree(AST t)
        {
            LinePragmaCommonAST source = t as LinePragmaCommonAST;
            if (source != null)
            {
                // The cast relies on the base copy being a LinePragmaCommonAST. The position
                // values are copied onto the returned root afterwards.
                LinePragmaCommonAST copy = (LinePragmaCommonAST)base.dupTree(t);
                copy.Line = source.Line;
                copy.Length = source.Length;
                copy.Column = source.Column;
                return copy;
            }
            return base.dupTree(t);
        }

        public override AST dupList(AST t)
        {
            LinePragmaCommonAST source = t as LinePragmaCommonAST;
            if (source != null)
            {
                LinePragmaCommonAST copy = (LinePragmaCommonAST)base.dupList(t);
                copy.Line = source.Line;
                copy.Length = source.Length;
                copy.Column = source.Column;
                return copy;
            }
            return base.dupList(t);
        }

        public override AST make(params AST[] nodes)
        {
            int line = 0;
            int column = 0;
            int length = 0;
            int index = nodes.GetUpperBound(0);
            // The walk runs from the last node to the first. An unplaced node takes the position
            // of the nearest later node that has a nonzero Line. For example, lines [0, 5, 0]
            // become [5, 5, 0].
            while (index >= nodes.GetLowerBound(0))
            {
                if (nodes[index] is LinePragmaCommonAST)
                {
                    LinePragmaCommonAST node = (LinePragmaCommonAST)nodes[index];
                    if (node.Line == 0)
                    {
                        node.Line = line;
                        node.Column = column;
                        node.Length = length;
                    }
                    if (node.Line != 0)
                    {
                        line = node.Line;
                        column = node.Column;
                        length = node.Length;
                    }
                }
                --index;
            }
            return base.make(nodes);
        }
    }
}
