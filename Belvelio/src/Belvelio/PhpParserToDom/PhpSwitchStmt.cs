/*
 * Converts a PHP switch node into a SwitchStmt. The first child, if it is an expression, is the
 * condition. The siblings after it go to PhpSwitchSections, which appends one Case per case or
 * default node to the same graph.
 */
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpSwitchStmt.
	/// </summary>
	public class PhpSwitchStmt : PhpStatement,ISwitchStmt
	{
		public PhpSwitchStmt(antlr.BaseAST tok) : base(tok)
		{}

		public override IGraph GetGraph(CSharpGraph father)
		{
			SwitchStmt graph = new SwitchStmt();
			return GetGraph(graph, father);
		}

		public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			PhpAST tok = getFirstChild();
			if(tok!=null)
			{
				//tok is the condition or something else....
				if(tok is PhpExpression) //the condition
				{
					graph.Condition = PhpExpression.Parse((PhpExpression)tok, graph);
				}
				// Sections start at the sibling of the first child's underlying antlr token,
				// whether or not that child was the condition.
				PhpSwitchSections clazz = new PhpSwitchSections((antlr.BaseAST)((antlr.BaseAST)tok._tok).getNextSibling());
				clazz.GetGraph(graph, father);
			}
			AddRootExpression(graph.Condition, graph.GetType(), "Condition");
			return graph;
		}
	}
}
