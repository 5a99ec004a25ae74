using System;
using System.Collections;
using System.Reflection;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.JavaParserToDom
{
    /// <summary>
    /// The resolve passes Java has of its own; the resolve helpers they share with the other languages are in
    /// ParserToDomAST (ParserToDomCore).
    /// </summary>
    public partial class JavaAST
    {
        /// <summary>
        /// Declared here, this overload is the one C# picks for a call with a Definition too; base. reaches the
        /// helper in ParserToDomAST rather than this overload again.
        /// </summary>
        private GARVILIO.CSharp.SymbolTable.Definition GetTargetDefinition(IDefinition d)
        {
            return base.GetTargetDefinition(d as GARVILIO.CSharp.SymbolTable.Definition);
        }

        /// <summary>
        /// The passes that follow ResolveSymbols: inheritance propagation (PostResolve2), then the member-access
        /// fix-point (SolveAll). Each has its own try, so a failure in one is logged and the next still runs.
        /// </summary>
        private void PostResolveSymbols()
        {
            Log.Write("Enter PostResolveSymbols");
            try
            {
                PostResolve2();
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            try
            {
                SolveAll();
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            Log.Write("Exit PostResolveSymbols");
        }

        /// <summary>
        /// Narrows each call's candidate overloads to those whose parameter count matches the call's argument count,
        /// and links each constructor to the base or chained constructor it invokes.
        /// </summary>
        public void ResolveExpressions()
        {
            ArrayList newDefIds = new ArrayList();
            for (int i = startDefId; i <= AllSymbols.Count; i++)
            {
                Definition def = AllSymbols[i];
                if (def == null)
                    continue;
                MethodInvokeExpr ie = def.SourceGraph is CSharpGraph ? (MethodInvokeExpr)((CSharpGraph)def.SourceGraph).GetAncOfType(typeof(MethodInvokeExpr)) : null;
                if (ie != null && def.Definition_Id.Count > 1)
                {
                    newDefIds.Clear();
                    foreach (int id in def.Definition_Id)
                    {
                        OverloadableDefinition odef = AllSymbols[id] as OverloadableDefinition;
                        Definition d = odef == null ? null : ResolveOverload(odef, ie.Parameters);
                        if (d != null && !newDefIds.Contains(d.Id))
                            newDefIds.Add(d.Id);
                    }
                    if (newDefIds.Count > 0)
                    {
                        def.Definition_Id.Clear();
                        def.Definition_Id.AddRange(newDefIds);
                    }
                }
                ConstructorDecl cDecl = def.SourceGraph as ConstructorDecl;
                ClassDecl cld = cDecl == null ? null : cDecl.Class as ClassDecl;
                if (cld == null)
                    continue;
                if (!cDecl.InvokeBase && cDecl.Parameters.Count == 0 && cld.BaseClass != null)
                    cDecl.InvokeBase = true;
                if (cDecl.InvokeChain)
                    cDecl.ChainDefinition = ResolveOverload(cld.Constructors, cDecl.ChainParameters);
                else if (cld.BaseClass != null && cDecl.InvokeBase)
                    cDecl.BaseDefinition = ResolveOverload(cld.BaseClass.Constructors, cDecl.BaseParameters);
            }
        }

        /// <summary>The first overload whose parameter count equals the number of arguments, or null.</summary>
        private static Definition ResolveOverload(OverloadableDefinition odef, ParamCollection args)
        {
            if (odef == null || args == null)
                return null;
            foreach (IDefinition item in odef.Definitions)
            {
                Definition d = item as Definition;
                ParamDeclCollection pars = d == null ? null : (d.SourceGraph is MethodDecl ? ((MethodDecl)d.SourceGraph).Parameters
                    : d.SourceGraph is ConstructorDecl ? ((ConstructorDecl)d.SourceGraph).Parameters : null);
                if (pars != null && pars.Count == args.Count)
                    return d;
            }
            return null;
        }
    }
}
