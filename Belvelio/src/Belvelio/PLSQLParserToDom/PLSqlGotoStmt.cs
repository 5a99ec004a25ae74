/*
 * Converts a goto parse node into a GotoStmt. An ID or EXIT_LABEL child sets the target label, and
 * a PLSqlExpression child is parsed as the case label, which is then registered as a root
 * expression.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlGotoStmt : PLSqlStatement, IGotoStmt
	{
		public PLSqlGotoStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			GotoStmt graph = new GotoStmt();
			return GetGraph(graph, father);
        }
        public GotoStmt GetGraph(GotoStmt graph, CSharpGraph father)
        {
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			while (child != null)
			{
                if(child.Type == PLSqlAST.ID || child.Type == PLSqlAST.EXIT_LABEL)
                    graph.Label = child.getText();

				// This check is separate from the label check, and for each field a later matching
				// child overwrites an earlier one.
				if (child is PLSqlExpression)
					graph.CaseLabel = PLSqlExpression.Parse((PLSqlExpression)child, graph);

				child = child.getNextSibling();
			}

			AddRootExpression(graph.CaseLabel, graph.GetType(), "CaseLabel");
			return graph;
		}
	}
}
