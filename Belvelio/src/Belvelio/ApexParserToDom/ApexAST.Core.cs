using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// The core of the Apex tree walker: wraps one node of the parse tree and hands out its children
    /// through Factory (ApexAST.Factory.cs); the scope, symbol and resolve helpers the node classes and
    /// resolve passes use come from ParserToDomAST (ParserToDomCore/ParserToDomAST.cs).
    /// </summary>
    public partial class ApexAST : ParserToDomAST<ApexAST>
    {
        /// <summary>Apex starts with a scope in place, where the base starts with none.</summary>
        static ApexAST()
        {
            p_currentScope = new Scope();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexAST()
        {
            AllMembers = Configuration.ALL_MEMBERS;
            isDirty = true;
            cached = new SortedList();
            p_text = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexAST(antlr.BaseAST tok)
            : base(tok)
        {
            AllMembers = Configuration.ALL_MEMBERS;
            isDirty = true;
            cached = new SortedList();
            if (tok == null)
                p_text = "";    // the empty text a node made without a token always started with
        }

        /// <summary>
        /// The resolve passes of this folder in order; SolveAll (ApexAST.SolveAll.cs) closes the
        /// member-access chains as PhpAST's PostResolve3 does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolveSymbols()
        {
            Log.Write("Enter PostResolveSymbols");
            try { PostResolve1(); }
            catch (Exception ex) { Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex); }
            try { PostResolve2(); }
            catch (Exception ex) { Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex); }
            try { SolveAll(); }
            catch (Exception ex) { Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex); }
            Log.Write("Exit PostResolveSymbols");
        }
    }
}
