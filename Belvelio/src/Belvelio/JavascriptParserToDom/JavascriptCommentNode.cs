/*
 * Maps comment nodes into Dom comment statements. One overload copies a SINGLE_COMMENT child into
 * a single CommentStmt; the other appends a new CommentStmt for each BLOCK_COMMENT child to a
 * collection the caller passes in.
 */
using System;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptCommentNode : JavascriptStatement, Belvelio.ParserToDom.ICommentNode
    {
        public JavascriptCommentNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.CommentStmt();
            return GetGraph(graph, father);

        }

        public Belvelio.Dom.CommentStmt GetGraph(Belvelio.Dom.CommentStmt graph, Belvelio.Dom.CSharpGraph father)
        {
            
            // Unlike the expression builders, no base GetGraph call is made and father is not
            // used. With several SINGLE_COMMENT children, the last one's text remains; with none,
            // the comment text is left as constructed.
            for (Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                if (node.Type == JavascriptParserTokenTypes.SINGLE_COMMENT)
                    graph.Comment.CommentText = node.getText();
            }

            return graph;
        }

        /// <summary>
        /// Adds one CommentStmt per BLOCK_COMMENT child. Each entry takes the text of its
        /// BLOCK_COMMENT child.
        /// </summary>
        public Belvelio.Dom.CommentStmtCollection GetGraph(Belvelio.Dom.CommentStmtCollection graph, Belvelio.Dom.CSharpGraph father)
        {
            for (Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                if (node.Type == JavascriptParserTokenTypes.BLOCK_COMMENT)
                {
                    // These statements get no father link here, and the caller's collection is
                    // appended to, not cleared.
                    Belvelio.Dom.CommentStmt stmt = new Belvelio.Dom.CommentStmt();
                    stmt.Comment.CommentText = node.getText();
                    graph.Add(stmt);
                }
            }
            return graph;
        }
    }
}
