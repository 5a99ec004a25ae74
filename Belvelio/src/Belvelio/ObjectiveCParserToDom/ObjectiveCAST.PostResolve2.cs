/*
 * Propagates resolved identity between symbols that share a name, copying Instance_Id and
 * Definition_Id lists from a lower-numbered symbol to a higher-numbered one when the two are
 * judged to denote the same thing. PostResolve2 walks the symbols from startDefId upward and, for
 * each member access or unknown reference, fetches the same-name candidates from
 * AllSymbolsIDByFirstName. It then compares each pair by the shape of their source graphs:
 * matching enclosing definitions, the same resolved target, identical primitive text, shared
 * receivers, or a this/base pair inside one class, using GetTargetDefinition, GetClassDefinition
 * and GetBaseClassDefinition. Ids are visited in ascending order and every receiver has a higher
 * id, so lists copied into a receiver can flow on to still higher ids when the receiver's own turn
 * comes. Progress goes through Configuration.System_Phase, and exceptions are logged rather than
 * thrown.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Belvelio.ObjectiveC.Scanner;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.ObjectiveCParserToDom;
using Belvelio.ObjectiveCParser;

namespace Belvelio.ObjectiveCParserToDom
{
    public partial class ObjectiveCAST : IAST
    {
        /// <summary>
        /// NoInlining keeps PostResolve2 as its own frame, so MethodInfo.GetCurrentMethod in the
        /// catch blocks reports this method's name in the log lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve2()
        {
            // When the guard is off the method returns before logging Enter, so neither Enter nor
            // Exit appears in the log for this pass.
            if (!RuntimeGuard.IsEnabled(6996))
            {
                return;
            }
            Log.Write("Enter PostResolve2");
            try
            {
                int matchCount = 0;
                // These working variables are declared once outside the loop, and every branch
                // assigns them before reading them, so no value left from one pair is used when
                // comparing the next.
                ArrayList candidateIds = null;
                Definition targetDef = null;
                Definition otherTargetDef = null;
                CSharpGraph target = null;
                CSharpGraph otherTarget = null;
                Reference targetRef = null;
                Reference otherTargetRef = null;
                Definition thisDef = null;
                Definition baseDef = null;
                // The stage is sized by the full symbol count even when startDefId skips earlier
                // symbols, and NextStep runs once for each visited id, including ids that are
                // filtered out below.
                Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
                // The bound is inclusive. Ids below startDefId are never touched, neither as
                // sources nor as receivers, because a receiver's id always exceeds the current
                // one. Example of chaining: if 5 copies into 9 here, then at id 9 a copy from 9
                // into 12 hands 5's lists on to 12.
                for (int symbolId = startDefId; symbolId <= GeneralAST.AllSymbols.Count; symbolId++)
                {
                    // The per-symbol handler means an exception, such as a failed cast or a null
                    // reference, abandons only the remaining candidates of this symbol; the loop
                    // logs it and moves on to the next id.
                    try
                    {
                        Configuration.System_Phase.NextStep();
                        // Symbols of any other graph kind are neither sources nor receivers, since
                        // every copy below also requires the candidate to be a MemberAccess or an
                        // UnknownReference.
                        if (((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph is MemberAccess || ((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph is UnknownReference)
                        {
                            // Candidates are looked up by the symbol's Name; a null list skips the
                            // symbol.
                            candidateIds = ((ArrayList)GeneralAST.AllSymbolsIDByFirstName[((Definition)GeneralAST.AllSymbols[symbolId]).Name]);
                            if (candidateIds != null)
                            {
                                for (int candidateIndex = 0; candidateIndex < candidateIds.Count; candidateIndex++)
                                {
                                    int otherId = (int)candidateIds[candidateIndex];
                                    // Only higher ids are compared. This excludes the symbol
                                    // itself, examines each unordered pair once, and makes data
                                    // always flow from the lower id to the higher one.
                                    if (otherId > symbolId)
                                    {
                                        // Two unknown references merge only when the definitions
                                        // owning their source graphs have non-empty Definition_Id
                                        // lists with equal first entries and the same FullName.
                                        // When this pair fails, no other rule is tried for it.
                                        if (((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph is UnknownReference && ((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph is UnknownReference)
                                        {
                                            if ((((Definition)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph.Definition).Definition_Id.Count > 0) && (((Definition)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph.Definition).Definition_Id.Count > 0) && ((int)((Definition)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph.Definition).Definition_Id[0] == (int)((Definition)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph.Definition).Definition_Id[0]) && ((Definition)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph.Definition).FullName == ((Definition)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph.Definition).FullName)
                                            {
                                                // Clone gives the receiver its own copies of both
                                                // lists, so later edits to one symbol's lists are
                                                // not seen through the other symbol.
                                                matchCount = matchCount + 1;
                                                ((Definition)GeneralAST.AllSymbols[otherId]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Instance_Id.Clone();
                                                ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                // This break ends the candidate scan after the first
                                                // merge. Later candidates of the same name are then
                                                // reached only through the receiver, when its own id
                                                // is processed.
                                                break;
                                            }
                                        }
                                        else
                                            if (((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph is MemberAccess)
                                            {
                                                // A member-access source against a member-access
                                                // candidate uses the same-FullName rules below, or
                                                // else the different-FullName rule further down.
                                                // Against an unknown-reference candidate, only
                                                // Definition_Id is copied, with no break, when the
                                                // owning definitions share FullName and have
                                                // non-empty Definition_Id lists with equal first
                                                // entries. An unknown-reference source with a
                                                // member-access candidate matches no rule.
                                                if (((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph is MemberAccess)
                                                {
                                                    // With the same FullName, the decision depends on
                                                    // each access's target, tested in a fixed order: a
                                                    // SubExpr on either side, then a method call, then
                                                    // two member accesses, two casts, primitives, and
                                                    // finally two References.
                                                    if (((Definition)GeneralAST.AllSymbols[symbolId]).FullName == ((Definition)GeneralAST.AllSymbols[otherId]).FullName)
                                                    {
                                                        // With a SubExpr on either side, only Definition_Id
                                                        // is copied, when GetTargetDefinition yields the
                                                        // same Id for both. There is no break, so further
                                                        // candidates of this name are still compared and may
                                                        // also receive the list.
                                                        if (((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target is SubExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target is SubExpr)
                                                        {
                                                            targetDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[symbolId]);
                                                            otherTargetDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[otherId]);
                                                            // A null target definition on either side leaves the
                                                            // pair unmerged.
                                                            if (targetDef != null && otherTargetDef != null && (int)targetDef.Id == (int)otherTargetDef.Id)
                                                            {
                                                                ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            target = ((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target;
                                                            otherTarget = ((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target;
                                                            // A method-call target on either side merges both
                                                            // lists and stops the scan, when the resolved target
                                                            // definitions have equal Id.
                                                            if (target is MethodInvokeExpr || otherTarget is MethodInvokeExpr)
                                                            {
                                                                targetDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[symbolId]);
                                                                otherTargetDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[otherId]);
                                                                if (targetDef != null && otherTargetDef != null && (int)targetDef.Id == (int)otherTargetDef.Id)
                                                                {
                                                                    ((Definition)GeneralAST.AllSymbols[otherId]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Instance_Id.Clone();
                                                                    ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                                if (target is MemberAccess && otherTarget is MemberAccess)
                                                                {
                                                                    // Two member-access targets merge only Instance_Id,
                                                                    // and only when each resolved target has exactly one
                                                                    // Definition_Id, those two are equal, and the first
                                                                    // Instance_Id entries are equal.
                                                                    targetDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[symbolId]);
                                                                    otherTargetDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[otherId]);
                                                                    // Example: targets with Definition_Id [42] and
                                                                    // Instance_Id [7] on both sides pass, while a target
                                                                    // with Definition_Id [42, 43] fails the count test
                                                                    // and the pair is left alone.
                                                                    if (targetDef != null && otherTargetDef != null && targetDef.Definition_Id.Count == 1 && otherTargetDef.Definition_Id.Count == 1 && (int)targetDef.Definition_Id[0] == (int)otherTargetDef.Definition_Id[0] && (int)targetDef.Instance_Id[0] == (int)otherTargetDef.Instance_Id[0])
                                                                    {
                                                                        ((Definition)GeneralAST.AllSymbols[otherId]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Instance_Id.Clone();
                                                                    }
                                                                }
                                                                else
                                                                    if (target is CastExpr && otherTarget is CastExpr)
                                                                    {
                                                                        // Two cast targets merge only Instance_Id, when each
                                                                        // resolved target has a single Definition_Id and the
                                                                        // two are equal; Instance_Id is not compared here. A
                                                                        // cast on only one side matches nothing, because of
                                                                        // the test on the next branch.
                                                                        targetDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[symbolId]);
                                                                        otherTargetDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[otherId]);
                                                                        if (targetDef != null && otherTargetDef != null && targetDef.Definition_Id.Count == 1 && otherTargetDef.Definition_Id.Count == 1 && (int)targetDef.Definition_Id[0] == (int)otherTargetDef.Definition_Id[0])
                                                                        {
                                                                            ((Definition)GeneralAST.AllSymbols[otherId]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Instance_Id.Clone();
                                                                        }
                                                                    }
                                                                    else
                                                                        if (!(target is CastExpr || otherTarget is CastExpr))
                                                                        {
                                                                            // This point is reached only when neither target is
                                                                            // a cast. If either target is a PrimitiveExpr, both
                                                                            // targets must be non-null with equal Text, and then
                                                                            // only Definition_Id is copied, without break.
                                                                            if (target != null && otherTarget != null && (target is PrimitiveExpr || otherTarget is PrimitiveExpr))
                                                                            {
                                                                                if (target.Text == otherTarget.Text)
                                                                                {
                                                                                    ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                                                }
                                                                            }
                                                                            else if (((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target is Reference && ((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target is Reference)
                                                                            {
                                                                                // With two Reference targets, ordinary references
                                                                                // (none of IndexerRef, BuiltInType, ThisRef or
                                                                                // BaseRef on either side) are compared by their
                                                                                // resolved definition; the three special pairings
                                                                                // are handled in the else branches.
                                                                                targetRef = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target;
                                                                                otherTargetRef = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target;
                                                                                if (!(targetRef is IndexerRef || targetRef is BuiltInType || targetRef is ThisRef || targetRef is BaseRef || otherTargetRef is IndexerRef || otherTargetRef is BuiltInType || otherTargetRef is ThisRef || otherTargetRef is BaseRef))
                                                                                {
                                                                                    // Example: ids 5 and 9 are both named "count" and
                                                                                    // are reached through receivers whose references
                                                                                    // resolve to definition 42. Symbol 9 receives 5's
                                                                                    // Instance_Id and Definition_Id, and the scan for 5
                                                                                    // stops.
                                                                                    if (targetRef != null && otherTargetRef != null && (int)targetRef.Definition.Id == (int)otherTargetRef.Definition.Id)
                                                                                    {
                                                                                        ((Definition)GeneralAST.AllSymbols[otherId]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Instance_Id.Clone();
                                                                                        ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                                                        break;
                                                                                    }
                                                                                }
                                                                                else
                                                                                    if (targetRef is ThisRef && otherTargetRef is ThisRef)
                                                                                    {
                                                                                        ((Definition)GeneralAST.AllSymbols[otherId]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Instance_Id.Clone();
                                                                                        ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                                                        // Two ThisRef receivers merge both lists without any
                                                                                        // further test.
                                                                                        break;
                                                                                    }
                                                                                    else
                                                                                        if ((((targetRef is ThisRef && otherTargetRef is BaseRef) || (otherTargetRef is ThisRef && targetRef is BaseRef)) && GetClassDefinition((Definition)GeneralAST.AllSymbols[symbolId]) != null && GetClassDefinition((Definition)GeneralAST.AllSymbols[otherId]) != null && (int)GetClassDefinition((Definition)GeneralAST.AllSymbols[symbolId]).Id == (int)GetClassDefinition((Definition)GeneralAST.AllSymbols[otherId]).Id))
                                                                                        {
                                                                                            // This branch handles one ThisRef and one BaseRef
                                                                                            // whose enclosing class definitions share an Id.
                                                                                            // thisDef and baseDef record which symbol is on
                                                                                            // which side, whatever their id order.
                                                                                            if (targetRef is ThisRef)
                                                                                            {
                                                                                                thisDef = (Definition)GeneralAST.AllSymbols[symbolId];
                                                                                                baseDef = (Definition)GeneralAST.AllSymbols[otherId];
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                thisDef = (Definition)GeneralAST.AllSymbols[otherId];
                                                                                                baseDef = (Definition)GeneralAST.AllSymbols[symbolId];
                                                                                            }
                                                                                            // visited holds the base-class Ids already seen, so
                                                                                            // a cyclic inheritance chain ends the walk instead
                                                                                            // of looping.
                                                                                            Hashtable visited = new Hashtable();
                                                                                            Definition inherited = null;
                                                                                            // The walk starts at GetBaseClassDefinition of the
                                                                                            // base-side symbol and climbs upward. It stops at
                                                                                            // the first class whose Scope has a member with the
                                                                                            // base-side symbol's name, or when the chain ends.
                                                                                            for (Definition baseClass = GetBaseClassDefinition(baseDef); baseClass != null && inherited == null; baseClass = GetBaseClassDefinition(baseClass))
                                                                                            {
                                                                                                if (visited.ContainsKey(baseClass.Id))
                                                                                                {
                                                                                                    // Seeing an Id again ends the walk with inherited
                                                                                                    // still null, and the test below treats that as
                                                                                                    // allowing the merge.
                                                                                                    break;
                                                                                                }
                                                                                                visited.Add(baseClass.Id, null);
                                                                                                if (baseClass.Scope.Lookup(baseDef.Name) != null)
                                                                                                {
                                                                                                    // Setting inherited also ends the loop through its
                                                                                                    // condition, so the nearest ancestor declaring the
                                                                                                    // name wins.
                                                                                                    inherited = baseClass.Scope.Lookup(baseDef.Name);
                                                                                                }
                                                                                            }
                                                                                            // The pair merges in three cases: nothing was
                                                                                            // inherited, the this-side class has no own member
                                                                                            // of that name, or its lookup returns that very
                                                                                            // inherited member. Example: B derives from A, A
                                                                                            // declares x and B does not. B's lookup gives null,
                                                                                            // so the this-side and base-side accesses merge. If
                                                                                            // B declares its own x, the lookup returns B's x,
                                                                                            // which differs from A's, and the pair stays apart.
                                                                                            if ((GetClassDefinition(thisDef).Scope.Lookup(thisDef.Name) == inherited || GetClassDefinition(thisDef).Scope.Lookup(thisDef.Name) == null || inherited == null))
                                                                                            {
                                                                                                ((Definition)GeneralAST.AllSymbols[otherId]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Instance_Id.Clone();
                                                                                                ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                                                                break;
                                                                                            }
                                                                                        }
                                                                            }
                                                                        }
                                                        }
                                                    }
                                                    else
                                                        if (((Definition)GeneralAST.AllSymbols[symbolId]).FullName != ((Definition)GeneralAST.AllSymbols[otherId]).FullName && ((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph is MemberAccess && GetClassDefinition((Definition)GeneralAST.AllSymbols[symbolId]) == GetClassDefinition((Definition)GeneralAST.AllSymbols[otherId]) && !(((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target is SubExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target is SubExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target is IndexerRef || ((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target is IndexerRef || ((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target is MethodInvokeExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target is MethodInvokeExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target is PrimitiveExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target is PrimitiveExpr))
                                                        {
                                                            // This rule covers a different FullName within the
                                                            // same class definition (compared by reference)
                                                            // where neither target is SubExpr, IndexerRef,
                                                            // MethodInvokeExpr or PrimitiveExpr. Targets that
                                                            // are not References set both refs to null, so the
                                                            // test below fails instead of reading references
                                                            // from an earlier pair.
                                                            if (((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target is Reference && ((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target is Reference)
                                                            {
                                                                targetRef = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph).Target;
                                                                otherTargetRef = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph).Target;
                                                            }
                                                            else
                                                            {
                                                                targetRef = null;
                                                                otherTargetRef = null;
                                                            }
                                                            // Merge and stop only for two ordinary references
                                                            // resolving to the same definition Id; a ThisRef or
                                                            // BaseRef on either side blocks the merge.
                                                            if (targetRef != null && otherTargetRef != null && !(targetRef is ThisRef || otherTargetRef is ThisRef || targetRef is BaseRef || otherTargetRef is BaseRef || targetRef.Definition.Id != otherTargetRef.Definition.Id))
                                                            {
                                                                ((Definition)GeneralAST.AllSymbols[otherId]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Instance_Id.Clone();
                                                                ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                                break;
                                                            }
                                                        }
                                                }
                                                else
                                                    if (((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph is UnknownReference && ((Definition)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph.Definition).FullName == ((Definition)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph.Definition).FullName && ((Definition)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph.Definition).Definition_Id != null && ((Definition)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph.Definition).Definition_Id != null && ((Definition)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph.Definition).Definition_Id.Count > 0 && ((Definition)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph.Definition).Definition_Id.Count > 0 && (int)((Definition)((Definition)GeneralAST.AllSymbols[symbolId]).SourceGraph.Definition).Definition_Id[0] == (int)((Definition)((Definition)GeneralAST.AllSymbols[otherId]).SourceGraph.Definition).Definition_Id[0])
                                                    {
                                                        ((Definition)GeneralAST.AllSymbols[otherId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[symbolId]).Definition_Id.Clone();
                                                    }
                                            }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message is written as module->method: exception, and the loop then
                        // continues with the next symbol id.
                        Log.Write(System.Reflection.MethodInfo.GetCurrentMethod().Module + "->" + System.Reflection.MethodInfo.GetCurrentMethod().Name + ": " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler catches failures outside the per-symbol handler, such as in
                // StartNewStage or when reading the symbol count, which end the whole pass; Exit
                // is still logged afterwards.
                Log.Write(System.Reflection.MethodInfo.GetCurrentMethod().Module + "->" + System.Reflection.MethodInfo.GetCurrentMethod().Name + ": " + ex);
            }
            // Once the guard has let the pass run, Exit is logged on both the normal path and the
            // failed path.
            Log.Write("Exit PostResolve2");
        }
    }
}
