using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.JavascriptParserToDom
{
    /// <summary>
    /// The resolve helpers the JavaScript passes call are in ParserToDomAST (ParserToDomCore); this overload takes
    /// an IDefinition.
    /// </summary>
    public partial class JavascriptAST
    {
        /// <summary>
        /// Declared here, this overload is the one C# picks for a call with a Definition too; base. reaches the
        /// helper in ParserToDomAST rather than this overload again.
        /// </summary>
        private GARVILIO.CSharp.SymbolTable.Definition GetTargetDefinition(IDefinition d)
        {
            return base.GetTargetDefinition(d as GARVILIO.CSharp.SymbolTable.Definition);
        }
    }
}
