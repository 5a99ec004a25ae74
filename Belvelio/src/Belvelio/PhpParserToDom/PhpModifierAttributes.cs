/*
 * Tree node for PHP modifier attributes; its GetGraph always throws MethodAccessException, so
 * GetGraph cannot turn it into a graph node.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpModifierAttributes : PhpAST, IModifierAttributes
    {
        public PhpModifierAttributes(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
        }
    }
}
