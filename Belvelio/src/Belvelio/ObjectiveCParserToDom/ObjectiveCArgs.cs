using System;
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCArgs:ObjectiveCAST, Belvelio.ParserToDom.IArgs
	{
		public ObjectiveCArgs(antlr.BaseAST tok): base(tok)
		{
		}

		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Args");
		}

		/// <summary>
		/// Each EXPR child is rewrapped as an argument and added in source order; other children
		/// are skipped.
		/// </summary>
		public Belvelio.Dom.ParamCollection GetGraph(Belvelio.Dom.ParamCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (ObjectiveCAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == ObjectiveCTokenTypes.EXPR)
				{
					graph.Add((Belvelio.Dom.Param)new ObjectiveCArg(child._tok).GetGraph(graph));
				}
			}
			return graph;
		}

		#endregion
	}
}
