/*
 * Converts a PHP goto-like node into a GotoStmt by scanning every child. Children of types 102,
 * 190 and 189 supply the label from their own text, and type 66 supplies it from its first child's
 * text. Any PhpExpression child becomes CaseLabel, which is registered as a root expression at the
 * end.
 */
using System;
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpGotoStmt.
	/// </summary>
	public class PhpGotoStmt : PhpStatement, IGotoStmt
	{
		public PhpGotoStmt(antlr.BaseAST tok) : base(tok)
		{}

		public override IGraph GetGraph(CSharpGraph father)
		{
			GotoStmt graph = new GotoStmt();
			return GetGraph(graph, father);
		}

		public GotoStmt GetGraph(GotoStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			PhpAST tok = this.getFirstChild();
			while(tok!=null)
			{
				if((tok.Type==102)||(tok.Type==190))
					graph.Label = tok.getText();
				// Each child can overwrite values set by earlier ones, so the last matching child
				// decides Label or CaseLabel.
				if (tok.Type==66)
				{
					graph.Label = tok.getFirstChild().getText();      
				}
				else if(tok is PhpExpression)
				{
					graph.CaseLabel = PhpExpression.Parse((PhpExpression)tok,graph);
				}
				else if (tok.Type==189)
				{
					graph.Label = tok.getText();
				}
				tok = tok.getNextSibling();
			}
			AddRootExpression(graph.CaseLabel, graph.GetType(), "CaseLabel");
			return graph;
		}
	}
}
