/*
 * Stands for a modifier-attributes node that is never converted on its own: GetGraph always throws
 * MethodAccessException, so any call through the generic graph conversion fails at runtime.
 */
using System;
using System.Security.Permissions;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using antlr;

namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// The modifier attributes implementation.
    /// </summary>
    public class ApexModifierAttributes : ApexAST, IModifierAttributes
    {
        public ApexModifierAttributes(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father) 
        {
            throw new MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
        }
    }
}
