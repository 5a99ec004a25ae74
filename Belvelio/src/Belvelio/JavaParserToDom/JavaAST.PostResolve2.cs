/*
 * Passes resolution results forward between symbols in GeneralAST.AllSymbols that share a name.
 * For each symbol from startDefId on whose source node is a member access or an unknown reference,
 * every later symbol with the same name is compared with it. When the two are judged to denote the
 * same thing, cloned copies of its Instance_Id and/or Definition_Id lists are written into the
 * later one. The test depends on the shapes of both source nodes and on the kind of a member
 * access's target, resolved through GetTargetDefinition, GetClassDefinition and
 * GetBaseClassDefinition. Because indices ascend, values copied into a symbol are passed on again
 * when its own turn comes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using QWhale.Common;
using QWhale.Syntax;
using QWhale.Dictionary;
using QWhale.Enumeration;


using ASPToDomPackage;
using ASPValidator;
using HTMLToDomPackage;



using GARVILIO.CSharp;
using GARVILIO.CSharp.SymbolTable;

using Belvelio.Dom;
using Belvelio.Dom.Client;
using Belvelio.ParserToDom;
using Belvelio.Web.Flow.ScriptAnalyzer;
using Belvelio.Parser.CSharp;
using Belvelio.Parser.ASP;
using Belvelio.Parser.HTML;

namespace Belvelio.JavaParserToDom
{
    public partial class JavaAST : JavaFrameworksHelper, IAST
    {
        /// <summary>
        /// Keeping this method out of inlining keeps it as its own stack frame, so
        /// MethodBase.GetCurrentMethod() in both catch blocks reports this method rather than its
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void PostResolve2()
        {
            Log.Write("Enter PostResolve2");

            try
            {
                int i = 0;

                // The progress stage is sized to the symbol count, and NextStep is called once per
                // outer iteration, including iterations that are skipped.
                Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
                // Only indices from startDefId up to and including the count are visited, so
                // symbols before startDefId are never sources here, though they can still appear
                // as targets only if their index is higher than the source's.
                for (int i2 = startDefId; i2 <= GeneralAST.AllSymbols.Count; i2++)
                {
                    // Failures are caught per symbol, so a bad entry (for example an empty
                    // Instance_Id read by index below) is logged and the pass moves on to the next
                    // symbol.
                    try
                    {
                        Configuration.System_Phase.NextStep();
                        // Only symbols whose source node is a MemberAccess or an UnknownReference
                        // take part; any other source shape is skipped.
                        if (!(((Definition)GeneralAST.AllSymbols[i2]).SourceGraph as Belvelio.Dom.MemberAccess != null)
                            && !(((Definition)GeneralAST.AllSymbols[i2]).SourceGraph as Belvelio.Dom.UnknownReference != null)
                            )
                            continue;

                        // The name index maps a symbol's Name to an ArrayList of symbol indices
                        // with that name; a name with no entry yields null and the symbol is
                        // skipped.
                        var list = ((System.Collections.ArrayList)GeneralAST.AllSymbolsIDByFirstName[((Definition)GeneralAST.AllSymbols[i2]).Name]);

                        if (list == null) continue;
                        for (int k = 0; k < list.Count; k++)
                        {
                            int j = (int)list[k];
                            // Only later symbols (higher index) are written, which keeps each pair
                            // from being handled twice and makes the copy direction always from i2
                            // to j. Example: if the list for a name is [3, 7, 9] and i2 is 7, only
                            // 9 is examined.
                            if (j <= i2) continue;
                            // Both symbols being unknown references is handled first; this block
                            // always ends in continue or break, so the member-access cases below
                            // never see such a pair.
                            var S1 = ((Definition)GeneralAST.AllSymbols[i2]).SourceGraph as Belvelio.Dom.UnknownReference;
                            var S2 = ((Definition)GeneralAST.AllSymbols[j]).SourceGraph as Belvelio.Dom.UnknownReference;
                            if (S1 != null && S2 != null)
                            {
                                Definition sd1 = (Definition)S1.Definition;
                                Definition sd2 = (Definition)S2.Definition;
                                // The two unknown references match only when their referenced
                                // definitions have non-empty Definition_Id lists with the same
                                // first id and the same FullName. An empty list on either side
                                // rules the pair out.
                                if (sd1.Definition_Id.Count <= 0 || sd2.Definition_Id.Count <= 0
                                    || (int)sd1.Definition_Id[0] != (int)sd2.Definition_Id[0]
                                    || sd1.FullName != sd2.FullName)
                                    continue;

                                // The counter counts matches of this unknown-reference kind only.
                                i++;
                                ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Instance_Id.Clone();
                                ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                // A full match copies both lists and stops scanning further
                                // same-name candidates for i2.
                                break;
                            }

                            // Both sides are member accesses. The equal-FullName branch below ends
                            // in continue or break on every path, so the "other situations" block
                            // is reached only when full names differ.
                            if ((((Definition)GeneralAST.AllSymbols[i2]).SourceGraph as Belvelio.Dom.MemberAccess) != null
                                && (((Definition)GeneralAST.AllSymbols[j]).SourceGraph as Belvelio.Dom.MemberAccess) != null
                                )
                            {

                                // if both references are to same variable (instance->definition)
                                if (((Definition)GeneralAST.AllSymbols[i2]).FullName == ((Definition)GeneralAST.AllSymbols[j]).FullName)
                                {
                                    // If either target is a parenthesised sub-expression, only
                                    // what the targets resolve to is compared. On a match only
                                    // Definition_Id is copied, and the search keeps going because
                                    // the instance cannot be shown equal.
                                    if ((((((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target) as Belvelio.Dom.SubExpr != null)
                                    || (((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target as Belvelio.Dom.SubExpr != null))
                                        )
                                    {
                                        GARVILIO.CSharp.SymbolTable.Definition t1 = GetTargetDefinition(((Definition)GeneralAST.AllSymbols[i2]));
                                        GARVILIO.CSharp.SymbolTable.Definition t2 = GetTargetDefinition(((Definition)GeneralAST.AllSymbols[j]));
                                        // Both target definitions must resolve and share the same
                                        // Id; otherwise this candidate is skipped.
                                        if (t1 == null || t2 == null || t1.Id != t2.Id)
                                            continue;

                                        ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                        continue;
                                    }
                                    else
                                    {
                                        var t1 = (((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target);
                                        var t2 = (((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target);

                                        // A method-call target on either side is matched by the
                                        // resolved target definition; equal Ids count as the same
                                        // instance, so both lists are copied and the search ends.
                                        if (t1 is MethodInvokeExpr || t2 is MethodInvokeExpr)
                                        {
                                            GARVILIO.CSharp.SymbolTable.Definition d1 = GetTargetDefinition(((Definition)GeneralAST.AllSymbols[i2]));
                                            GARVILIO.CSharp.SymbolTable.Definition d2 = GetTargetDefinition(((Definition)GeneralAST.AllSymbols[j]));

                                            if (d1 == null || d2 == null || d1.Id != d2.Id)
                                                continue;

                                            ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Instance_Id.Clone();
                                            ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                            break;
                                        }
                                        else if (t1 as MemberAccess != null && t2 as MemberAccess != null)
                                        {
                                            GARVILIO.CSharp.SymbolTable.Definition d1 = GetTargetDefinition(((Definition)GeneralAST.AllSymbols[i2]));
                                            GARVILIO.CSharp.SymbolTable.Definition d2 = GetTargetDefinition(((Definition)GeneralAST.AllSymbols[j]));

                                            // For chained member accesses, each resolved target
                                            // must have exactly one Definition_Id, and the first
                                            // Definition_Id and first Instance_Id must both be
                                            // equal. Only Instance_Id is then copied and the
                                            // search continues.
                                            if (d1 == null || d2 == null || d1.Definition_Id.Count != 1 || d2.Definition_Id.Count != 1 || !object.Equals(d1.Definition_Id[0], d2.Definition_Id[0]) || !object.Equals(d1.Instance_Id[0], d2.Instance_Id[0]))
                                                continue;

                                            ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Instance_Id.Clone();
                                            continue;
                                        }
                                        else if (t1 as CastExpr != null && t2 as CastExpr != null)
                                        {
                                            GARVILIO.CSharp.SymbolTable.Definition d1 = GetTargetDefinition(((Definition)GeneralAST.AllSymbols[i2]));
                                            GARVILIO.CSharp.SymbolTable.Definition d2 = GetTargetDefinition(((Definition)GeneralAST.AllSymbols[j]));

                                            // Two cast targets need a single equal Definition_Id
                                            // on their resolved targets. The instance is copied
                                            // but scanning goes on.
                                            if (d1 == null || d2 == null || d1.Definition_Id.Count != 1 || d2.Definition_Id.Count != 1 || !object.Equals(d1.Definition_Id[0], d2.Definition_Id[0]))
                                                continue;

                                            ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Instance_Id.Clone();
                                            continue;
                                        }
                                        else if (t1 is CastExpr || t2 as CastExpr != null)
                                        {
                                            // A cast on only one side is never matched.
                                            continue;
                                        }

                                        // primitive assignment
                                        if (t1 != null && t2 != null)
                                        {
                                            // A literal on either side is matched by source text
                                            // alone: equal text copies only Definition_Id, unequal
                                            // text skips the candidate. Either way no later branch
                                            // is reached for this pair.
                                            if (t1 is PrimitiveExpr || t2 is PrimitiveExpr)
                                            {
                                                // compare them to recognize if two mated primitives are the same
                                                if (t1.Text != t2.Text) continue;

                                                ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                                continue;

                                            }
                                        }

                                        Belvelio.Dom.Reference r1, r2;
                                        // From here only plain reference targets can match; any
                                        // other target kind leaves r1 and r2 null, which falls
                                        // through to the final else and skips the pair.
                                        if ((((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target) as Belvelio.Dom.Reference != null
                                            && ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target as Belvelio.Dom.Reference != null
                                            )
                                        {
                                            r1 = (((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target) as Belvelio.Dom.Reference;
                                            r2 = (((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target) as Belvelio.Dom.Reference;
                                        }
                                        else
                                        {
                                            r1 = null;
                                            r2 = null;
                                        }
                                        // Indexer, built-in type, this and base targets are
                                        // handled separately, because the referenced definition
                                        // alone does not identify the instance.
                                        if (r1 as Belvelio.Dom.IndexerRef != null || r2 as Belvelio.Dom.IndexerRef != null
                                            || r1 as Belvelio.Dom.BuiltInType != null || r2 as Belvelio.Dom.BuiltInType != null
                                            || r1 as Belvelio.Dom.ThisRef != null || r2 as Belvelio.Dom.ThisRef != null
                                            || r1 as Belvelio.Dom.BaseRef != null || r2 as Belvelio.Dom.BaseRef != null)
                                        {
                                            // Two "this" targets inside the same-name pair are
                                            // taken as the same member of the same object, so both
                                            // lists are copied.
                                            if (r1 as Belvelio.Dom.ThisRef != null && r2 as Belvelio.Dom.ThisRef != null)
                                            {
                                                ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Instance_Id.Clone();
                                                ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                                break;
                                            }
                                            else if (!(r1 as Belvelio.Dom.ThisRef != null && r2 as Belvelio.Dom.BaseRef != null) && !(r2 as Belvelio.Dom.ThisRef != null && r1 as Belvelio.Dom.BaseRef != null))
                                                continue;

                                            // Both accesses must sit in the same class, compared
                                            // by class definition Id.
                                            if (GetClassDefinition(((Definition)GeneralAST.AllSymbols[i2])) == null || GetClassDefinition(((Definition)GeneralAST.AllSymbols[j])) == null || GetClassDefinition(((Definition)GeneralAST.AllSymbols[i2])).Id != GetClassDefinition(((Definition)GeneralAST.AllSymbols[j])).Id) continue;

                                            GARVILIO.CSharp.SymbolTable.Definition def1, def2;
                                            // def1 is always the this-side access and def2 the
                                            // base-side access, whatever order they were visited
                                            // in.
                                            if (r1 as Belvelio.Dom.ThisRef != null)
                                            {
                                                def1 = (Definition)GeneralAST.AllSymbols[i2];
                                                def2 = (Definition)GeneralAST.AllSymbols[j];
                                            }
                                            else
                                            {
                                                def1 = (Definition)GeneralAST.AllSymbols[j];
                                                def2 = (Definition)GeneralAST.AllSymbols[i2];
                                            }
                                            var IDs = new HashSet<int>();
                                            GARVILIO.CSharp.SymbolTable.Definition vdef=null;
                                            // The walk starts at the base class of def2 and moves
                                            // up the chain, stopping at the first class whose
                                            // scope defines def2's name. vdef then holds that
                                            // inherited member, or null if none is found.
                                            for (var bc = GetBaseClassDefinition(def2); bc != null && vdef==null; bc = GetBaseClassDefinition(bc))
                                            {
                                                if (IDs.Contains(bc.Id)) break;

                                                vdef = bc.Scope.Lookup(def2.Name);
                                            }

                                            // The pair is rejected only when the current class
                                            // declares the name itself and it differs from the
                                            // inherited member, meaning the this-access would hit
                                            // a hiding member rather than the base one. If either
                                            // lookup is null, the pair is accepted.
                                            if (GetClassDefinition(def1).Scope.Lookup(def1.Name) != vdef && GetClassDefinition(def1).Scope.Lookup(def1.Name) != null && vdef != null)
                                                continue;

                                            ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Instance_Id.Clone();
                                            ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                            break;
                                        }
                                        else if (r1 != null && r2 != null && r1.Definition.Id == r2.Definition.Id)
                                        {
                                            ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Instance_Id.Clone();
                                            ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                            break;
                                        }
                                        else continue;
                                    }

                                }

                                // other situations

                                if (((Definition)GeneralAST.AllSymbols[i2]).FullName == ((Definition)GeneralAST.AllSymbols[j]).FullName
                                   || ((Definition)GeneralAST.AllSymbols[i2]).SourceGraph as Belvelio.Dom.MemberAccess == null
                                   || ((Definition)GeneralAST.AllSymbols[j]).SourceGraph as Belvelio.Dom.MemberAccess == null
                                   || GetClassDefinition(((Definition)GeneralAST.AllSymbols[i2])) != GetClassDefinition(((Definition)GeneralAST.AllSymbols[j]))
                                   || ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target as Belvelio.Dom.SubExpr != null
                                   || ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target as Belvelio.Dom.SubExpr != null
                                    || ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target as Belvelio.Dom.IndexerRef != null
                                    || ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target as Belvelio.Dom.IndexerRef != null
                                    || ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target as Belvelio.Dom.MethodInvokeExpr != null
                                    || ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target as Belvelio.Dom.MethodInvokeExpr != null
                                    || ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target as Belvelio.Dom.PrimitiveExpr != null
                                    || ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target as Belvelio.Dom.PrimitiveExpr != null


                                    )
                                    continue;
                                Belvelio.Dom.Reference r1a, r2a;
                                if (((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target as Belvelio.Dom.Reference != null
                                               && ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target as Belvelio.Dom.Reference != null
                                                )
                                {
                                    r1a = ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph).Target as Belvelio.Dom.Reference;
                                    r2a = ((Belvelio.Dom.MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target as Belvelio.Dom.Reference;
                                }
                                else
                                {
                                    r1a = null;
                                    r2a = null;
                                }

                                // Both targets must be plain references, neither this nor base,
                                // resolving to the same definition Id; then both lists are copied
                                // and scanning for i2 stops.
                                if (r1a == null || r2a == null || r1a as Belvelio.Dom.ThisRef != null || r2a as Belvelio.Dom.ThisRef != null || r1a as Belvelio.Dom.BaseRef != null || r2a as Belvelio.Dom.BaseRef != null
                                    || r1a.Definition.Id != r2a.Definition.Id)
                                    continue;
                                ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Instance_Id.Clone();
                                ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                break;
                            }

                            // A member access followed by an unknown reference of the same name
                            // matches when their referenced definitions share FullName and a
                            // non-empty Definition_Id with an equal first entry. The reverse
                            // order, an unknown reference followed by a member access, is not
                            // matched.
                            if (((Definition)GeneralAST.AllSymbols[i2]).SourceGraph as Belvelio.Dom.MemberAccess != null
                                 && ((Definition)GeneralAST.AllSymbols[j]).SourceGraph as Belvelio.Dom.UnknownReference != null
                                 && ((Definition)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph.Definition).FullName == ((Definition)((Definition)GeneralAST.AllSymbols[j]).SourceGraph.Definition).FullName
                                  && ((Definition)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph.Definition).Definition_Id != null
                                   && ((Definition)((Definition)GeneralAST.AllSymbols[j]).SourceGraph.Definition).Definition_Id != null

                                 && ((Definition)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph.Definition).Definition_Id.Count > 0
                                     && ((Definition)((Definition)GeneralAST.AllSymbols[j]).SourceGraph.Definition).Definition_Id.Count > 0
                                    && ((int)((Definition)((Definition)GeneralAST.AllSymbols[i2]).SourceGraph.Definition).Definition_Id[0]) ==
                                  ((int)((Definition)((Definition)GeneralAST.AllSymbols[j]).SourceGraph.Definition).Definition_Id[0])
                                  )
                            {
                                ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i2]).Definition_Id.Clone();
                                // Only Definition_Id is copied here, so the search continues and a
                                // later candidate may still receive a full match.
                                continue;
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // The per-symbol handler logs and continues with the next i2. Any
                        // candidates not yet examined for the failing symbol are skipped.
                        Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + excep);
                    }

                }
            }
            catch (Exception e)
            {
                // Catches failures outside the per-symbol loop body, such as in stage setup, and
                // ends the pass after logging.
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            Log.Write("Exit PostResolve2");

        }
    }
}
