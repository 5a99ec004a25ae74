using System;
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpVariable.
	/// </summary>
	public class PhpVariable: PhpExpression,IIdent
	{
		public PhpVariable(antlr.BaseAST tok) : base(tok)
		{
        
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			UnknownReference graph = new UnknownReference();
			return GetGraph(graph, father);
		}

		public static string GetName(PhpVariable qiTok)
		{
			return qiTok.getText();
		}

		private IGraph GetGraph(UnknownReference graph, CSharpGraph father)
		{
			string name = "";
			PhpAST tok = this;
			Reference refgraph;
			// When the node is a bare "$" whose first child is an IDENTIFIER, the name comes from that
			// child; otherwise the node's own text is the name.
			if((tok._tok.getText()=="$")&&(tok._tok.getFirstChild()!=null)&&(tok._tok.getFirstChild().Type==PhpParser.IDENTIFIER))
				name = tok._tok.getFirstChild().getText();
			else name=this._tok.getText();
			// "this" and "parent" become this/base references and are not added as symbols; every
			// other name becomes an unknown reference registered under its name.
			if(name=="this")
			{
				refgraph = new ThisRef();
				refgraph._no = ++mno;
			}
			else if(name=="parent")
			{
				refgraph = new BaseRef();
				refgraph._no = ++mno;
			}
			else
			{
				graph.VariableName = name;
				refgraph = graph;
				refgraph._father = father;
				tok.AddSymbol(refgraph,name);
			}
			refgraph._father = father;
			refgraph.LinePragma = tok.LinePragma;
			// The length counts the name plus one for the leading "$", e.g. "count" spans 6
			// columns. A column of 0 is raised to 1.
			refgraph.LinePragma.Length = name.Length + 1;
			refgraph.LinePragma.Column = refgraph.LinePragma.Column==0?1:refgraph.LinePragma.Column;
			return refgraph;
		}
	}
}
