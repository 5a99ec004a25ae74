/*
 * Builds a Param node for one call argument from its parse-tree children. Children whose text is
 * ref or out set the direction, and the first child that is a CSExpression becomes the value. The
 * public GetGraph creates the Param and hands it to the typed overload, which first lets the base
 * class fill the common fields.
 */
using GARVILIO.CSharp.SymbolTable;
using antlr;
using antlr.collections;
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
    public class CSArg : CSExpression,IArg
    {
		public CSArg(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			Param v = new Param();
			return GetGraph(v,father);
		}

		public Param GetGraph(Param graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST _ast = this.getFirstChild();
			while (_ast != null)
			{
				if (_ast.Type == 175)
				{
					if (_ast.getText() == "ref")
					{
						graph.Direction = ParamDirection.Ref;
					}
				}
				else if (_ast.Type == 176)
				{
					if (_ast.getText() == "out")
					{
						graph.Direction = ParamDirection.Out;
					}
				}
				else if (_ast.Type == 0)
				{
					if (_ast.getText() == "ref")
					{
						graph.Direction = ParamDirection.Ref;
					}
					else if (_ast.getText() == "out")
					{
						graph.Direction = ParamDirection.Out;
					}
				}
				else
				{
					// Only the first expression child is kept; later expression children are
					// skipped once Value is set.
					if (graph.Value == null)
					{
						if (_ast is CSExpression)
						{
							graph.Value = CSExpression.Parse((CSExpression)_ast,graph);
						}
					}
				}

				_ast = _ast.getNextSibling();
			}
			return graph;
		}
    }
}
