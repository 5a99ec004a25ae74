using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// The core of the C++ tree walker: wraps one node of the parse tree and hands out its children
    /// through Factory (CPPAST.Factory.cs); the scope, symbol and resolve helpers the node classes and
    /// resolve passes use come from ParserToDomAST (ParserToDomCore/ParserToDomAST.cs).
    /// </summary>
    public partial class CPPAST : ParserToDomAST<CPPAST>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPAST(antlr.BaseAST tok)
            : base(tok)
        {
            cached = new SortedList();
            AllMembers = Configuration.ALL_MEMBERS;
            PROCESS_ASPX = Configuration.PROCESS_ASPX;
            VisitedClassesInst = new SortedList();
            VisitedClassesDefs = new SortedList();
            isDirty = true;
        }

        /// <summary>The resolve passes of this folder in order (CPPAST.PostResolve1.cs, CPPAST.PostResolve2.cs).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolveSymbols()
        {
            Log.Write("Enter PostResolveSymbols");
            try { PostResolve1(); }
            catch (Exception ex) { Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex); }
            try { PostResolve2(); }
            catch (Exception ex) { Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex); }
            Log.Write("Exit PostResolveSymbols");
        }
    }
}
