/*
 * Represents a binary-operator node that has no graph of its own; GetGraph always throws
 * MethodAccessException, so it must never reach the generic graph conversion.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;

    /// <summary> Binary operators
    /// </summary>
    public class ApexBinaryOp : ApexAST, IBinaryOp
    {
        public ApexBinaryOp(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father ) 
        {
            throw new MethodAccessException("Code should never call GetGraph() on BinaryOp");
        }
    }
}
