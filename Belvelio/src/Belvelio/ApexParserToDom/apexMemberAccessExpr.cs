/*
 * Turns a member-access node into a MemberAccess on a given target. The member name comes from the
 * node's text and is registered as a symbol, and the node's line position is copied onto the
 * result.
 */
namespace Belvelio.ApexParserToDom
{
	using antlr;
    using System.Security.Permissions;
    using GARVILIO.CSharp.SymbolTable;
    using Belvelio.Dom;
    using Belvelio.Dom.Compactors;
    using Belvelio.ParserToDom;
    using QWhale.Language.Xml;

    public class ApexMemberAccessExpr : ApexPrimaryFollowExpression, IMemberAccessExpr
    {
        public ApexMemberAccessExpr(BaseAST tok) : base(tok) { }

        public MemberAccess ParseMemberAccess(Expression targ)
        {
            MemberAccess ret = new MemberAccess();

            ret.Target = targ;

            ret.MemberName = getText();
            AddSymbol( ret, ret.MemberName );
            ret.LinePragma = LinePragma;

            return ret;
        }
    }
}
