using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO;
using GARVILIO.CSharp.Parse;
using antlr.collections;

using System;
using antlr.collections;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using GARVILIO;
using GARVILIO.CSharp.Parse;


namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// DeclArgs Ast.
	/// </summary>
	public class RubyDeclArgs : RubyAST, IDeclArgs
	{

		/// <summary>
		/// Constructor for DeclArgs.
		/// </summary>
		/// <param name="tok">Given AST Token.</param>
		public RubyDeclArgs(antlr.BaseAST tok) : base(tok)
		{
		}
		/////////////////////////////////////////////////////////////

		/// <summary>
		/// Not applicable for DeclArgs. Should not be called.
		/// </summary>
		/// <param name="father">Father of node.</param>
		/// <returns>By signature, IGraph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on DeclArgs");
		}

		/// <summary>
		/// Get the ParamDeclCollection.
		/// </summary>
		/// <param name="graph">the ParamDeclCollection.</param>
		/// <param name="father">Father of node.</param>
		/// <returns>The ParamDeclCollection.</returns>
		public ParamDeclCollection GetGraph(ParamDeclCollection graph, CSharpGraph father)
		{
			// The base call runs before the children are visited, so each parameter is added to a
			// collection the base has already prepared.
			base.GetGraph(graph, father);
			for (RubyAST i = getFirstChild(); i != null; i = (RubyAST)i.getNextSibling())
			{
				// Type 30 children are already declared arguments and convert directly; any other
				// type, apart from 74, is skipped and adds no parameter.
				if (i.Type == 30)
					graph.Add((ParamDecl)((RubyDeclArg)i).GetGraph(graph));
				else if (i.Type == 74) // 'params' args:
				{
					// A type 74 node is not a RubyDeclArg, so a new one is built over the same
					// token to reuse the ordinary conversion.
					RubyDeclArg declArg = new RubyDeclArg(i._tok);
					ParamDecl curParam = (ParamDecl)declArg.GetGraph(graph);
					// Marking IsParams after conversion is the only thing that separates this
					// parameter from a plain one.
					curParam.IsParams = true;
					graph.Add(curParam);
				}
			}
			return graph;
		}		

	}
}
