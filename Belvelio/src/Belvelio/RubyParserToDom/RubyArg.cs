using System;
//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyArg.
	/// </summary>
	public class RubyArg : RubyExpression, IArg
	{
		/// <summary>
		/// Turns one passed argument into a Param, keeping only the first value expression found.
		/// </summary>
		public RubyArg(antlr.BaseAST tok) : base(tok)
		{}
		
		
		#region GetGraph

		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new Param(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public Param GetGraph(Param graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);
			
			RubyAST tok = (RubyAST)getFirstChild();
			// A type 163 node is the argument itself and is re-wrapped as an assignment. Its
			// children are not walked.
			if(this.Type == 163)
			{
				tok = new RubyAssignExpr(this._tok);
			}
			
			while (tok != null)
			{
				if (graph.Value == null)
				{
					RubyAST tokenTemp = tok;
					
					// Type 10 wrappers are peeled down to the first inner node. The loop can end
					// at null.
					while (tokenTemp != null && tokenTemp.getType() == 10)
					{
						tokenTemp = (RubyAST)tokenTemp.getFirstChild();
					}
					
					if (tokenTemp is RubyExpression)
					{
						graph.Value = RubyExpression.Parse((RubyExpression)tokenTemp, graph);
					}
					else if(tokenTemp != null && tokenTemp.getText() == "[]")
					{
						//it's a null params
						graph.Value = RubyExpression.Parse(new RubyNullLiteral(tokenTemp._tok), graph);
					}
					
					// A type 11 node is only logged; it gets no value in the graph.
					if(tokenTemp != null && tokenTemp.getType() == 11)
					{
						Log.Write("Codeblock in " + tokenTemp.LinePragma);
					}
				}
				tok = (RubyAST)tok.getNextSibling();
			}
 
			return graph;
		}
		#endregion
	}
}
