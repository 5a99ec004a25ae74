/*
 * Builds a MemberAccess on a given target from a member-access parse node. The member name is the
 * first child's text, or the text of that child's first child when the first child is an
 * identifier, variable-identifier or invoke node. The name is registered as a symbol.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom{
	public class PhpMemberAccessExpr: PhpPrimaryFollowExpression, IMemberAccessExpr
	{
		public PhpMemberAccessExpr(antlr.BaseAST tok): base(tok)
		{
		}
		
		public MemberAccess ParseMemberAccess(Expression targ)
		{
			MemberAccess graph = new MemberAccess();
			graph.Target = targ;
			graph._no = ++mno;
			PhpAST child = getFirstChild();
			if (child != null)
				if (child.Type == PhpParser.IDENTIFIER ||
				    child.Type == PhpParser.VAR_IDENTIFIER ||
				    child.Type == PhpParser.INVOKE)
				{
					child = child.getFirstChild();
				}
			// hidden memberAccess
			if(child != null)
				graph.MemberName = child.getText();
			AddSymbol(graph, graph.MemberName);
			graph.LinePragma = LinePragma;
			graph.LinePragma = LinePragma;
			if (graph != null && graph.LinePragma != null && graph.MemberName != null && graph.MemberName.Length > 0)
			{
				graph.LinePragma.Column += 1;
				graph.LinePragma.Length = graph.MemberName.Length;
			}
			return graph;
		}
	}
}
