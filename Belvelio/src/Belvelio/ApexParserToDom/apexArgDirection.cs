/*
 * Marks an argument-direction node that cannot be converted directly; its GetGraph always throws
 * MethodAccessException when reached through the generic conversion.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;

    public class ApexArgDirection : ApexAST, IArgDirection
    {
        public ApexArgDirection(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father) 
        {
            throw new MethodAccessException("Code should never call GetGraph() on ArgDirection");
        }
    }
}
