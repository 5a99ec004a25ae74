/*
 * Represents a ternary-operator node that has no graph of its own; GetGraph always throws
 * MethodAccessException, so it must never reach the generic graph conversion.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;

    /// <summary> Ternary operators (i.e. '?')
    /// </summary>
    public class ApexTernaryOp : ApexAST, ITernaryOp
    {
        public ApexTernaryOp(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father ) 
        {
            throw new MethodAccessException("Code should never call GetGraph() on TernaryOp");
        }
    }
}
