using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PhpParserToDom
{
    public partial class PhpAST
    {
        /// <summary>
        /// Links each member access to the member that the type of its target declares, looking
        /// through the base classes when the type itself has none of that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve1()
        {
            Log.Write("Enter PostResolve1");
            Configuration.System_Phase.StartNewStage(SymbolTable.Count);
            foreach (Definition memberDef in SymbolTable)
            {
                Configuration.System_Phase.NextStep();
                try
                {
                    if (!(memberDef.SourceGraph is MemberAccess))
                        continue;
                    // The declared type of the target wins; otherwise the target must resolve to
                    // exactly one definition.
                    Definition target = GetTargetDefinition(memberDef);
                    Definition tDef = null;
                    if (target == null)
                        continue;
                    if (target.Type != null && target.Type.Definition != null)
                        tDef = (Definition)GeneralAST.AllSymbols[target.Type.Definition.Id];
                    else if (target.Definition_Id.Count == 1)
                        tDef = (Definition)GeneralAST.AllSymbols[(int)target.Definition_Id[0]];
                    if (tDef == null || tDef.Scope == null)
                        continue;

                    Definition refDef = tDef.Scope.Lookup(memberDef.Name);
                    // The base-class walk is capped so a cyclic hierarchy cannot loop forever.
                    ClassDecl cls = tDef.SourceGraph as ClassDecl;
                    for (int lim = 500; refDef == null && cls != null && lim > 0; lim--)
                    {
                        cls = cls.BaseClass;
                        if (cls != null && cls.Scope != null)
                            refDef = cls.Scope.Lookup(memberDef.Name);
                    }
                    if (refDef == null || refDef == memberDef)
                        continue;
                    memberDef.Definition_Id.Clear();
                    memberDef.Definition_Id.AddRange(refDef.Definition_Id);
                }
                catch (Exception e)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                }
            }
            Log.Write("Exit PostResolve1");
        }
    }
}
