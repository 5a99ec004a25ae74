using System;
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpSwitchSections.
	/// </summary>
	public class PhpSwitchSections : PhpAST, ISwitchSections
	{
		public PhpSwitchSections(antlr.BaseAST tok) : base(tok)
		{}

		/// <summary>
		/// This walks this node and all of its following siblings. Only case and default labels
		/// become cases, and any other sibling is skipped. Cases keep their source order.
		/// </summary>
		public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
		{
			PhpAST tok = this;
			while(tok!=null)
			{
				if(tok.Type==PhpParser.SWITCH_CASE) //if the Type is CASE_LABEL
				{
					Case casegraph = new Case();
					casegraph._father = graph;
					casegraph._no = ++mno;
					casegraph.LinePragma = tok.LinePragma;
					graph.Cases.Add(GetCaseGraph(tok, graph, casegraph));
				}
				else if(tok.Type==PhpParser.SWITCH_DEFAULT) //if the Type is DEFAULT_LABEL
				{
					Case casegraph = new Case();
					casegraph.IsDefault = true;
					casegraph._father = graph;
					casegraph._no = ++mno;
					casegraph.LinePragma = tok.LinePragma;
					graph.Cases.Add(GetCaseGraph(tok, graph, casegraph));
				}
				tok = tok.getNextSibling();
			}
			return graph;
		}

		/// <summary>
		/// Each case gets its own block scope. For a case label, the first child is the match
		/// expression and its next sibling holds the statements. For default, the first child holds
		/// them.
		/// </summary>
		private Case GetCaseGraph(PhpAST tok, CSharpGraph father, Case graph)
		{
			base.GetGraph(graph,father);
			OpenBlockScope();
			if((tok!=null)&&(tok.Type!=PhpParser.SWITCH_DEFAULT))   //if the member is CASE_LABEL (not default)!
			{
				//the conditional statement
				graph.Condition = PhpExpression.Parse((PhpExpression)tok.getFirstChild(), graph);
				tok = tok.getFirstChild().getNextSibling(); //move to the statements section
			}
			else
				tok = tok.getFirstChild(); //move to the statements section
			// A section that is not a statement list leaves Statements empty.
			if(tok is PhpStatements)
			{
				graph.Statements._father = graph;
				((PhpStatements)tok).GetGraph(graph.Statements, graph);
			}	
			CloseScope();
			AddRootExpression(graph.Condition, graph.GetType(), "Condition");
			return graph;
		}
	}
}
