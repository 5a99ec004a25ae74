/*
 * Tree node for a PHP assignment operator; its GetGraph always throws MethodAccessException, so it
 * yields no graph node.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpAssignOp : PhpAST,IAssignOp
	{
		public PhpAssignOp(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
            throw new System.MethodAccessException("Code should never call GetGraph() on AssignOp");
		}
    }
}
