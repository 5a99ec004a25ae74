/*
 * Turns a declaration argument list node into a ParamDeclCollection, adding parameters in source
 * order; the single-argument GetGraph always throws, so only the collection overload yields a
 * result.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCDeclArgs:ObjectiveCAST, Belvelio.ParserToDom.IDeclArgs
	{
		public ObjectiveCDeclArgs(antlr.BaseAST tok): base(tok)
		{
		}

		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on DeclArgs");
		}

		/// <summary>
		/// PARAMETER_DEF children become plain parameters; VARIABLE_PARAMETER_DEF children are rewrapped as declaration
		/// arguments and marked as params arrays.
		/// </summary>
		public Belvelio.Dom.ParamDeclCollection GetGraph(Belvelio.Dom.ParamDeclCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (ObjectiveCAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == ObjectiveCTokenTypes.PARAMETER_DEF)
				{
					// A PARAMETER_DEF child is cast directly, so it must already be an
					// ObjectiveCDeclArg node.
					graph.Add((Belvelio.Dom.ParamDecl)((ObjectiveCDeclArg)child).GetGraph(graph));
				}
				else if (child.Type == ObjectiveCTokenTypes.VARIABLE_PARAMETER_DEF)
				{
					// A VARIABLE_PARAMETER_DEF child is rewrapped from its token, so it works
					// whatever node class the child has.
					ObjectiveCDeclArg arg = new ObjectiveCDeclArg(child._tok);
					Belvelio.Dom.ParamDecl paramdecl = (Belvelio.Dom.ParamDecl)arg.GetGraph(graph);
					paramdecl.IsParams = true;
					graph.Add(paramdecl);
				}
			}
			return graph;
		}

		#endregion
	}
}
