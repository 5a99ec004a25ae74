/*
 * Turns comment parse nodes into CommentStmt graphs. One overload copies the text of COMMENT
 * children into a single comment. The other makes one CommentStmt per untyped child and adds them
 * to the collection in order.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlCommentNode : PLSqlStatement, ICommentNode
	{
		private const int UntypedNode = 0;

		public PLSqlCommentNode(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			CommentStmt graph = new CommentStmt();
			return GetGraph(graph, father);
        }
        public CommentStmt GetGraph(CommentStmt graph, CSharpGraph father)
		{
			PLSqlAST child = getFirstChild();
			while (child != null)
			{
                if (child.Type == COMMENT)
                {
                    // When several COMMENT children appear, each overwrites the previous text, so
                    // only the last one survives.
                    graph.Comment.CommentText = child.getText(); 	
                }
				child = child.getNextSibling();
			}
			return graph;
		}
		public CommentStmtCollection GetGraph(CommentStmtCollection graph, CSharpGraph father)
		{
			PLSqlAST child = getFirstChild();
			while (child != null)
			{
                // Each untyped child wraps one comment, and children of any other type are
                // skipped. A wrapper with no COMMENT child still adds an empty CommentStmt.
                if (child.Type == UntypedNode)
				{
                    CommentStmt comment = new CommentStmt();
					PLSqlAST sub = child.getFirstChild();
					while (sub != null)
					{
						if (sub.Type == COMMENT)
						{
							comment.Comment.CommentText = sub.getText();
						}
						sub = sub.getNextSibling();
					}
					graph.Add(comment);
				}
				child = child.getNextSibling();
			}
			return graph;
		}
	}
}
