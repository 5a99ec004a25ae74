/*
 * Represents a generic operator node that has no graph of its own; GetGraph always throws
 * MethodAccessException, so it must never reach the generic conversion.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;

    /// <summary>
    /// An operator.
    /// </summary>
    public class ApexOp : ApexAST, IOp
    {
        public ApexOp(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father ) 
        {
            throw new MethodAccessException("Code should never call GetGraph() on Op");
        }
    }
}
