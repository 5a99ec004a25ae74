using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.RubyParserToDom
{
    /// <summary>
    /// The order of Ruby's post-resolve passes. The resolve helpers they call (target, class and base-class
    /// definitions, the imports in force, the walks up and down the class hierarchy, built-in definitions)
    /// are ParserToDomAST's.
    /// </summary>
    public partial class RubyAST
    {
        /// <summary>The passes that follow ResolveSymbols: PostResolve1, then PostResolve2, each in its own try.</summary>
        private void PostResolveSymbols()
        {
            Log.Write("Enter PostResolveSymbols");
            try
            {
                PostResolve1();
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            try
            {
                PostResolve2();
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            Log.Write("Exit PostResolveSymbols");
        }
    }
}
