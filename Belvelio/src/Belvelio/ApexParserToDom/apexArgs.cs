namespace Belvelio.ApexParserToDom
{
    using System;
	using System.Security.Permissions;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;

	/// <summary>
	/// The implementation of an arg list.
	/// </summary>
    public class ApexArgs : ApexAST, IArgs
    {
        public ApexArgs(BaseAST tok) : base(tok) { }

        /// <summary>
        /// Arguments must be parsed into a ParamCollection through the overload below.
        /// </summary>
        public override IGraph GetGraph( CSharpGraph father )
        {
            throw new MethodAccessException("Code should never call GetGraph() on Args");
        }

        public ParamCollection GetGraph(ParamCollection graph, CSharpGraph father)
        {
            base.GetGraph( graph, father );

            for( ApexAST c=getFirstChild(); c != null; c=c.getNextSibling() )
            {
                if ( c.Type == ApexLexer.EXPRESSION )
                {
                    // Each EXPRESSION child is rewrapped as ApexArg from its token; other children
                    // are skipped.
                    graph.Add( (Param)new ApexArg(c._tok).GetGraph( graph ) );
                }
            }

            return graph;
        }

	}
}
