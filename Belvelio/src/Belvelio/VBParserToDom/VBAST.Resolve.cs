using System;
using System.Reflection;
using Belvelio.ParserToDom;

namespace Belvelio.VBParserToDom
{
    /// <summary>
    /// The post pass of the VB walker; the resolve helpers the VB passes call come from ParserToDomAST.
    /// </summary>
    public partial class VBAST
    {
        /// <summary>
        /// The pass that follows ResolveSymbols: PostResolve2, the only post pass of the VB walker. A failure is
        /// logged.
        /// </summary>
        private void PostResolveSymbols()
        {
            try
            {
                PostResolve2();
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }
    }
}
