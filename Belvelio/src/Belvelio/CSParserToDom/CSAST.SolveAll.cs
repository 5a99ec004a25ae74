/*
 * Resolves member-access symbols in the shared symbol list by copying a definition-id list from
 * one access onto other accesses that appear to name the same member. SolveAll first marks which
 * symbol indices still need work, then calls Solve on each index, passing the same solved array so
 * that flags set by one call are seen by later ones. Solve picks a strategy from the kind of
 * expression the access is made on: an unknown reference, a method call, or another member access.
 * Candidates come from GeneralAST.AllSymbolsIDByFirstName, and most failures are logged and
 * swallowed one symbol at a time.
 */
using System;
using System.Collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.CSParserToDom
{
    public partial class CSAST : IAST
    {
        // Symbol Resolving in CSharp
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SolveAll()
        {
            // SolveAll returns before logging anything when ExecutionGuard.IsBlocked reports true
            // for the number passed; otherwise it runs two passes over indices from startDefId up
            // to AllSymbols.Count, because the array below has Count + 1 slots.
            if (ExecutionGuard.IsBlocked(2176))
                return;
            Log.Write("Enter " + "SolveAll");
            try
            {
                // Slots start false; indices below startDefId are never set by the first pass and
                // are only reached through the recursion in Solve.
                bool[] solved = new bool[GeneralAST.AllSymbols.Count + 1];
                for (int i = startDefId; i <= solved.Length - 1; i++)
                {
                    try
                    {
                        // A null entry throws on this cast, is logged below, and leaves solved[i]
                        // false; Solve later skips it through its own null check.
                        if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess)
                        {
                            MemberAccess macc = (MemberAccess) ((Definition) GeneralAST.AllSymbols[i]).SourceGraph;
                            // An access stays unsolved only when its definition's Id equals its
                            // first Definition_Id entry. For example, Id 7 with Definition_Id [7]
                            // is left false, while [3] or an empty list marks it true.
                            if (((Definition)macc.Definition).Definition_Id.Count > 0 && macc.Definition.Id == (int) ((Definition)macc.Definition).Definition_Id[0])
                                solved[i] = false;
                            else
                                solved[i] = true;
                        }
                        else
                        {
                            solved[i] = true; // dont need no solving.
                        }
                    }
                    catch (Exception e)
                    {
                        // Logging inside the loop lets one bad entry fail without stopping the
                        // flags for the rest.
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }
                // The second pass starts only after every flag is set, because Solve reads the
                // flags of other indices when it recurses.
                for (int i = startDefId; i <= solved.Length - 1; i++)
                {
                    try
                    {
                        // An index marked solved, whether by the first pass or by an earlier
                        // recursive call, returns at once inside Solve.
                        Solve(i, solved);
                    }
                    catch (Exception e)
                    {
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            // The outer catch swallows errors, so the exit line is written even after a failure.
            Log.Write("Exit " + "SolveAll");
        }

        /// <summary>
        /// Solve tries to match symbol i against other accesses with the same name; on a match it
        /// usually copies a clone of i's Definition_Id list onto the other access's definition and
        /// sets solved[i]. It can call itself for the target of a chained access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Solve(int i, bool[] solved)
        {
            if (ExecutionGuard.IsBlocked(2180))
                return;
            try
            {
                // Guards against an index past the array, which a recursive call with a target id
                // can supply, an already solved symbol, and a null entry.
                if (i >= solved.Length || solved[i] || GeneralAST.AllSymbols[i] == null)
                    return;
                // solve this symbol regarding its first symbol
                MemberAccess macc = (MemberAccess) ((Definition) GeneralAST.AllSymbols[i]).SourceGraph;
                // The cast above expects a MemberAccess source graph; only those are left unsolved
                // by the first pass, and any other kind throws and is logged by the catch at the
                // end.
                if (macc.Target is UnknownReference)
                {
                    // Logically, I shouldn't need to change the definition's scope of globals to the universe.
                    // Problem was, the symboltablebuilder wasn't set to not override definitions' scopes
                    // when they were marked as universe.
                    if (((UnknownReference) macc.Target).Definition.Scope is AssemblyScope)
                    {
                        macc.Definition.Scope = GeneralAST.GlobalScope;
                    }
                    // Candidates are looked up by the name of this access's definition; each list
                    // entry is an index into AllSymbols.
                    ArrayList accesses = (ArrayList) GeneralAST.AllSymbolsIDByFirstName[macc.Definition.Name];
                    // this shouldn't happen, but we still have a symboltablebuilding problem.
                    if (accesses == null)
                    {
                        return;
                    }
                    for (int j = 0; j < accesses.Count; j++)
                    {
                        int current = (int) accesses[j];
                        // Skips the symbol itself and any candidate whose source graph is not a
                        // member access.
                        if (((Definition) GeneralAST.AllSymbols[current]).SourceGraph is MemberAccess && i != current)
                        {
                            MemberAccess theMacc =
                                (MemberAccess) ((Definition) GeneralAST.AllSymbols[current]).SourceGraph;
                            if (theMacc.Target is UnknownReference)
                            {
                                string targetName1 = ((UnknownReference) macc.Target).Definition.Name;
                                string targetName2 = ((UnknownReference) theMacc.Target).Definition.Name;
                                ArrayList instanceId1 =
                                    ((Definition) ((UnknownReference) macc.Target).Definition).Instance_Id;
                                ArrayList instanceId2 =
                                    ((Definition) ((UnknownReference) theMacc.Target).Definition).Instance_Id;
                                ArrayList definitionIds1 =
                                    ((Definition) ((UnknownReference) macc.Target).Definition).Definition_Id;
                                ArrayList definitionIds2 =
                                    ((Definition) ((UnknownReference) theMacc.Target).Definition).Definition_Id;
                                Definition targetDef1 = GetTargetDefinition((Definition) macc.Definition);
                                Definition targetDef2 = GetTargetDefinition((Definition) theMacc.Definition);
                                // The typed comparison runs only when both target definitions have
                                // a source graph and a TypeRef type; otherwise the else-if below
                                // applies, where ArrayList == compares references, so it matches
                                // only when both targets hold the very same list objects and the
                                // same non-empty name.
                                if (targetDef1.SourceGraph != null && targetDef2.SourceGraph != null &&
                                    targetDef1.Type is TypeRef && targetDef2.Type is TypeRef)
                                {
                                    TypeRef targetType1, targetType2;
                                    targetType1 = (TypeRef) targetDef1.Type;
                                    targetType2 = (TypeRef) targetDef2.Type;
                                    // A candidate whose type has no definition or no definition
                                    // ids is skipped with continue, so the remaining candidates
                                    // are still tried.
                                    if (targetType2.Definition == null || targetType1.Definition == null || ((Definition)targetType1.Definition).Definition_Id.Count==0 || ((Definition)targetType2.Definition).Definition_Id.Count==0)
                                        continue;
                                    // Matches when both target types share the same first
                                    // definition id while the two accesses currently point at
                                    // different definitions. For example, both typed to definition
                                    // 12, with this access at [40] and the candidate at [55],
                                    // leaves the candidate with a new list [40].
                                    if ((int)((Definition) targetType1.Definition).Definition_Id[0] ==
                                        (int)((Definition) targetType2.Definition).Definition_Id[0] &&
                                        (int)((Definition) macc.Definition).Definition_Id[0] !=
                                        (int)((Definition) theMacc.Definition).Definition_Id[0])
                                    {
                                        ((Definition) theMacc.Definition).Definition_Id =
                                            (ArrayList) ((Definition) macc.Definition).Definition_Id.Clone();
                                        // This branch does not break, so every matching candidate
                                        // in the list is rewritten, not just the first.
                                        solved[i] = true;
                                    }
                                }
                                    // if both don't have target, just see if both start the same way, and they reference the same thing. Hopefully there might be some accuracy in it.
                                else if (instanceId1 == instanceId2 &&
                                         definitionIds1 == definitionIds2 &&
                                         targetName1 == targetName2 &&
                                         targetName1.Length > 0 &&
                                         (int) ((Definition) macc.Definition).Definition_Id[0] !=
                                         (int) ((Definition) theMacc.Definition).Definition_Id[0])
                                {
                                    ((Definition) theMacc.Definition).Definition_Id = (ArrayList) ((Definition) macc.Definition).Definition_Id.Clone();
                                    solved[i] = true;
                                }
                            }
                        }
                    }
                }
                else if (macc.Target is MethodInvokeExpr)
                {
                    // Needs two levels of Target below the call; without them there is no receiver
                    // name to search by.
                    if (((MethodInvokeExpr) macc.Target).Target == null ||
                        ((MethodInvokeExpr) macc.Target).Target.Target == null)
                        return;
                    ArrayList accesses = null;
                    // For a call made on another call's result, the name is taken from the member
                    // access two levels inside that inner call.
                    if (((MethodInvokeExpr) macc.Target).Target.Target is MethodInvokeExpr)
                        accesses =
                            (ArrayList)
                            GeneralAST.AllSymbolsIDByFirstName[
                                (((MemberAccess) ((MethodInvokeExpr) ((MethodInvokeExpr) macc.Target).Target.Target).Target.Target)).MemberName];
                    // When the call is made on a plain member access, that access's member name is
                    // the key instead.
                    if (((MethodInvokeExpr) macc.Target).Target.Target is MemberAccess)
                        accesses =
                            (ArrayList)
                            GeneralAST.AllSymbolsIDByFirstName[
                                (((MemberAccess) ((MethodInvokeExpr) macc.Target).Target.Target)).MemberName];
                    if (accesses == null)
                        return;
                    for (int j = 0; j < accesses.Count; j++)
                    {
                        int current = (int) accesses[j];
                        if (((Definition) GeneralAST.AllSymbols[current]).SourceGraph is MemberAccess && i != current)
                        {
                            MemberAccess theMacc =
                                (MemberAccess) ((Definition) GeneralAST.AllSymbols[current]).SourceGraph;
                            if (theMacc.Target is MethodInvokeExpr)
                            {
                                // The source is this symbol's call and the objective is the
                                // candidate's call; both must nest the same kind of expression for
                                // either test below.
                                MethodInvokeExpr mieCSource = (MethodInvokeExpr) macc.Target;
                                MethodInvokeExpr mieCObjective = (MethodInvokeExpr) theMacc.Target;
                                if (mieCSource.Target.Target is MethodInvokeExpr &&
                                    mieCObjective.Target.Target is MethodInvokeExpr)
                                {
                                    // The test below compares ArrayList references, so it needs
                                    // both inner receivers to share the same Instance_Id and
                                    // Definition_Id list objects. It also requires different first
                                    // definition ids, different first instance ids and equal names
                                    // on the outer definitions.
                                    mieCSource = (MethodInvokeExpr) macc.Target;
                                    mieCObjective = (MethodInvokeExpr) theMacc.Target;
                                    // more often than not, here mieC[1].Target.Target is a Definition with Instance Id. This might not always be the case!
                                    ArrayList instanceIdC =
                                        ((Definition) ((MemberAccess) ((MethodInvokeExpr) mieCSource.Target.Target).Target.Target).Definition).
                                            Instance_Id;
                                    ArrayList instanceIdI =
                                        ((Definition) ((MemberAccess) ((MethodInvokeExpr) mieCObjective.Target.Target).Target.Target).Definition).
                                            Instance_Id;
                                    ArrayList definitionIdC =
                                        ((Definition) ((MemberAccess) ((MethodInvokeExpr) mieCSource.Target.Target).Target.Target).Definition).
                                            Definition_Id;
                                    ArrayList definitionIdI =
                                        ((Definition) ((MemberAccess) ((MethodInvokeExpr) mieCObjective.Target.Target).Target.Target).Definition).
                                            Definition_Id;
                                    if (instanceIdC == instanceIdI && definitionIdC == definitionIdI &&
                                        ((int) ((Definition) macc.Definition).Definition_Id[0] !=
                                         (int) ((Definition) theMacc.Definition).Definition_Id[0]) &&
                                        ((int) ((Definition) macc.Definition).Instance_Id[0] !=
                                         (int) ((Definition) theMacc.Definition).Instance_Id[0]) &&
                                        ((Definition) theMacc.Definition).Name == ((Definition) macc.Definition).Name)
                                    {
                                        ((Definition) theMacc.Definition).Definition_Id =
                                            (ArrayList) ((Definition) macc.Definition).Definition_Id.Clone();
                                        solved[i] = true;
                                        // Unlike the unknown-reference branch, only the first
                                        // matching candidate is updated.
                                        break;
                                    }
                                }
                                else if (mieCSource.Target.Target is MemberAccess &&
                                         mieCObjective.Target.Target is MemberAccess)
                                {
                                    // Here the receivers must share the same first definition id,
                                    // while the symbols themselves, read straight from AllSymbols,
                                    // must differ in first definition id and agree in name.
                                    MemberAccess guardC = (MemberAccess) (mieCSource.Target.Target);
                                    MemberAccess guardI = (MemberAccess) (mieCObjective.Target.Target);
                                    // the symbol already has a definition id (ie, this isn't the definition of the symbol)
                                    // the symbol we're referring to has a definition id, but not our current id (ie, it's not the definition of the symbol)
                                    if (((Definition) guardC.Definition).Definition_Id.Count > 0 &&
                                        ((Definition) guardI.Definition).Definition_Id.Count > 0 &&
                                        (int) ((Definition) guardC.Definition).Definition_Id[0] ==
                                        (int) ((Definition) guardI.Definition).Definition_Id[0] &&
                                        (int) ((Definition) GeneralAST.AllSymbols[i]).Definition_Id[0] !=
                                        (int) ((Definition) GeneralAST.AllSymbols[current]).Definition_Id[0] &&
                                        ((Definition) GeneralAST.AllSymbols[current]).Name ==
                                        ((Definition) GeneralAST.AllSymbols[i]).Name)
                                    {
                                        ((Definition) GeneralAST.AllSymbols[current]).Definition_Id =
                                            (ArrayList) ((Definition) GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                        solved[i] = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                    // if it is another memberaccess, first solve it, then try to solve this.
                else if (macc.Target is MemberAccess)
                {
                    // The target access is solved first so that its ids may already be updated
                    // when this symbol is compared.
                    int targetI = ((MemberAccess) macc.Target).Definition.Id;
                    Solve(targetI, solved);
                    // Candidates are found by this access's own member name rather than its
                    // definition name.
                    ArrayList accesses = (ArrayList) GeneralAST.AllSymbolsIDByFirstName[macc.MemberName];
                    if (accesses == null)
                        return;
                    for (int j = 0; j < accesses.Count; j++)
                    {
                        int current = (int) accesses[j];
                        if (((Definition) GeneralAST.AllSymbols[current]).SourceGraph is MemberAccess && i != current)
                        {
                            MemberAccess theMacc =
                                (MemberAccess) ((Definition) GeneralAST.AllSymbols[current]).SourceGraph;
                            if (theMacc.Target is MemberAccess)
                            {
                                MemberAccess guardC = (MemberAccess) (macc.Target);
                                MemberAccess guardI = (MemberAccess) (theMacc.Target);
                                Definition p1 = (Definition) GeneralAST.AllSymbols[i];
                                Definition p2 = (Definition) GeneralAST.AllSymbols[current];
                                if (p1 != null && p1.Definition_Id.Count > 0 && p2 != null &&
                                    p2.Definition_Id.Count > 0 && p1.Definition_Id[0] == p2.Definition_Id[0] &&
                                    (int) p1.Definition_Id[0] != (int) p2.Definition_Id[0])
                                {
                                    int instanceIdC = (int) ((Definition) guardC.Definition).Instance_Id[0];
                                    int instanceIdI = (int) ((Definition) guardI.Definition).Instance_Id[0];
                                    // In this branch a match only sets solved[i]; no Definition_Id
                                    // list is copied.
                                    solved[i] = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from the casts, or from reading entry 0 of an empty id list, end work
                // on this symbol only; flags already set stay as they are, and SolveAll moves on.
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }
    }
}
