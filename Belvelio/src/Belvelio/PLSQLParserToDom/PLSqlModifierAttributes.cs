/*
 * Tree node for a ModifierAttributes token that keeps only its token; asking it for a graph throws
 * MethodAccessException, so callers must read its children directly.
 */
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlModifierAttributes : PLSqlAST, IModifierAttributes
    {
        public PLSqlModifierAttributes(BaseAST tok) : base(tok)
        {
        }
        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
        }
    }
}
