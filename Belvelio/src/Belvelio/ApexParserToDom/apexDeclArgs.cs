/*
 * Fills a ParamDeclCollection from a declared-argument list node, converting each parameter child
 * through ApexDeclArg in child order. The single-argument GetGraph always throws, so callers must
 * supply the collection to the typed overload.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
	using System.Security.Permissions;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;

	/// <summary>
	/// The implementation of an arg declaration.
	/// </summary>
    public class ApexDeclArgs : ApexAST, IDeclArgs
    {
        public ApexDeclArgs(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father ) 
        {   
            throw new MethodAccessException("Code should never call GetGraph() on DeclArgs");
        }

        /// <summary>
        /// PARAMETER_DEF children are normal parameters; type 44 children become parameters marked
        /// IsParams.
        /// </summary>
        public ParamDeclCollection GetGraph(ParamDeclCollection graph, CSharpGraph father) 
        {
            base.GetGraph(graph, father);

            for( ApexAST c=getFirstChild(); c != null; c=c.getNextSibling() ) 
            {
                if ( c.Type == ApexLexer.PARAMETER_DEF )
                {
                    // PARAMETER_DEF children are cast directly, so they must already be
                    // ApexDeclArg nodes.
                    graph.Add( (ParamDecl)((ApexDeclArg)c).GetGraph( graph ) );
                }
                else
                if ( c.Type == 44 )
                {
                    // Type 44 children are rewrapped as a new ApexDeclArg from their token, so
                    // they need not be ApexDeclArg instances. The converted parameter is then
                    // marked IsParams before it is added.
                    ApexDeclArg arg = new ApexDeclArg(c._tok);
                    ParamDecl paramDecl = (ParamDecl)arg.GetGraph(graph);
                    paramDecl.IsParams = true;
                    graph.Add(paramDecl);
                }
            }
            return graph;                
        }
    }
}
