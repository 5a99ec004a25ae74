/*
 * Represents an assignment-operator node that has no graph of its own; GetGraph always throws
 * MethodAccessException, so it must never reach the generic graph conversion.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;

    /// <summary> Assign operator
    /// </summary>
    public class ApexAssignOp : ApexAST, IAssignOp
    {
        public ApexAssignOp(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father ) 
        {
            throw new MethodAccessException("Code should never call GetGraph() on AssignOp");
        }
    }
}
