/*
 * Builds a Param graph node for a Perl call argument. The first expression child is converted with
 * PerlExpression.Parse, with the new Param as its parent, and becomes the Value.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// Arg class
	/// </summary>
	public class PerlArg : PerlExpression, IArg
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok"></param>
		public PerlArg(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			Param graph = new Param();
			return this.GetGraph(graph, father);
		}

		public Param GetGraph(Param graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			// process Value child
			for (PerlAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
			{
				// Only the first expression child is used. Once Value is set, later expression
				// children are skipped.
				if (graph.Value == null && child is PerlExpression)
				{
					graph.Value = PerlExpression.Parse((PerlExpression)child, graph);
				}
			}

			// An argument with no expression child is logged. The message casts father to
			// MethodInvokeExpr, so father is expected to be that type here.
			if (graph.Value == null)
			{
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name
					+ ": Testing method variable (" + ((MethodInvokeExpr)father).FullName + ", "
					+ graph.LinePragma + ").");
			}
			return graph;
		}
	}
}
