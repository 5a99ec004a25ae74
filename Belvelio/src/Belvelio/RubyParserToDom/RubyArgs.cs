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
	/// The arguments of a function call.
	/// </summary>
	public class RubyArgs : RubyAST, IArgs
	{

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="tok">The AST token.</param>
		public RubyArgs(antlr.BaseAST tok) : base(tok)
		{
		}
		///////////////////////////////////////////////

		/// <summary>
		/// Not applicable. Should not be called.
		/// </summary>
		/// <param name="father">The father of the node.</param>
		/// <returns>Never.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Args");
		}

		/// <summary>
		/// Generates the argument collection of the function call.
		/// </summary>
		/// <param name="graph">The function call's arguments object.</param>
		/// <param name="father">The father of the node.</param>
		/// <returns>The graph.</returns>
		public ParamCollection GetGraph(ParamCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (RubyAST i = getFirstChild(); i != null; i = (RubyAST)i.getNextSibling())
			{
				RubyAST constructedParam = i;
				// Every argument is converted as an expression of type 21; any other child is
				// first wrapped so RubyArg always receives the same shape.
				if (i.Type != 21)
				{
					// The wrapper takes this node's own token, and the child token is attached
					// beneath it, so the wrapper keeps this node's line information.
					LinePragmaCommonAST tmpast = new LinePragmaCommonAST(_tok);
					LinePragmaCommonAST tmpInnerAst = new LinePragmaCommonAST(i._tok);

					tmpast.addChild(i._tok);

					constructedParam = new RubyExpression(tmpast);
					// The type is set by hand because the new wrapper does not inherit the type
					// the check above expects.
					constructedParam.Type = 21;

				}
				RubyArg curArg = new RubyArg(constructedParam._tok);
				graph.Add((Param)curArg.GetGraph(graph));
			}
			return graph;
		}
	}
}
