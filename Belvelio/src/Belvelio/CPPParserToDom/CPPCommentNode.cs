/*
 * Copies comment text from the syntax tree into comment statements, either into one CommentStmt or
 * as one CommentStmt per child into a collection.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    public class CPPCommentNode : CPPStatement, ICommentNode
    {
        public CPPCommentNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CommentStmt graph = new CommentStmt();
            return GetGraph(graph, father);
        }

        public CommentStmt GetGraph(CommentStmt graph, CSharpGraph father)
        {
            for (CPPAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                switch (child.Type)
                {
                    // Each child of type 13 overwrites the text, so the last such child wins;
                    // children of other types are ignored.
                    case 13:
                        graph.Comment.CommentText = child.getText();
                        break;
                }
            }
            return graph;
        }

        /// <summary>
        /// Each child of type 0 adds one new CommentStmt, built from that child's own children.
        /// </summary>
        public CommentStmtCollection GetGraph(CommentStmtCollection graph, CSharpGraph father)
        {
            for (CPPAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                switch (child.Type)
                {
                    case 0:
                        CommentStmt cs = new CommentStmt();
                        // The child's token is wrapped in a new CPPCommentNode so the
                        // single-statement overload scans that child's children; the collection is
                        // passed as father.
                        graph.Add(new CPPCommentNode(child._tok).GetGraph(cs, graph));
                        break;
                }
            }
            return graph;
        }
    }
}
