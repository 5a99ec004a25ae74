/*
 * Tree node for a PHP argument direction whose GetGraph always throws MethodAccessException, so no
 * graph node can be built from it.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpArgDirection : PhpAST, IArgDirection
	{
		public PhpArgDirection(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
     	  throw new System.MethodAccessException("Code should never call GetGraph() on ArgDirection");
        }
    }
}
