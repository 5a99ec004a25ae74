/*
 * Links Ruby member-access definitions that refer to the same thing, working over the shared
 * symbol list GeneralAST.AllSymbols and its by-name index AllSymbolsIDByFirstName. SolveAll first
 * builds a solved flag for every index, leaving unsolved only the member accesses whose definition
 * still points at its own Id. It then calls Solve on each index in order. Solve looks up other
 * symbols with a matching name and compares the receivers of the two accesses. When they match, it
 * copies this symbol's Definition_Id list onto the candidate or just marks the entry solved.
 * Failures are logged per entry so one bad symbol does not stop the rest.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Antlr.Runtime;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Parser;
using GARVILIO.CSharp.SymbolTable;
using eYO1TM7iGlKLL86lCw;

namespace Belvelio.RubyParserToDom
{
    public partial class RubyAST : IAST
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SolveAll()
        {
            // The whole pass is skipped unless this gate call returns true.
            if (!empvh6dZSo5pSUG8BZ.e2bNFjie4(1776))
            {
                return;
            }
            Log.Write("Enter SolveAll");
            try
            {
                // Sized Count + 1 so indexes 0 through Count are valid. Both loops run from
                // startDefId up to and including Count, and entries below startDefId keep the
                // default false but are never visited.
                var solved = new bool[GeneralAST.AllSymbols.Count + 1];
                for (int i = startDefId; i <= solved.Length - 1; i++)
                {
                    try
                    {
                        // Only member-access definitions can stay unsolved. Any other kind of
                        // source graph is marked solved at once and ignored by Solve.
                        if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess)
                        {
                            var source = (MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph;
                            // Limiting the second pass to these keeps the solving from looping indefinitely.
                            if (source.Definition.Definition_Id.Count > 0 &&
                                source.Definition.Id == (int)source.Definition.Definition_Id[0])
                            {
                                // The access still names itself as its own definition. For
                                // example, Id 12 with Definition_Id [12, 30] is left false, while
                                // Definition_Id [7] or an empty list is marked true.
                                solved[i] = false;
                            }
                            else
                            {
                                solved[i] = true;
                            }
                        }
                        else
                        {
                            solved[i] = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here leaves solved[i] at its default false, so the second loop
                        // will still try Solve on that entry.
                        Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }

                // This runs only after every flag is set, because Solve both reads flags and,
                // through recursion, solves other indexes ahead of the loop.
                for (int i = startDefId; i <= solved.Length - 1; i++)
                {
                    try
                    {
                        // Each index is wrapped separately, so an exception in one symbol is
                        // logged and the loop moves on.
                        Solve(i, solved);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            Log.Write("Exit SolveAll");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Solve(int i, bool[] solved)
        {
            // Unlike the check in SolveAll, the body here runs only when the gate call returns
            // false.
            if (!empvh6dZSo5pSUG8BZ.e2bNFjie4(1780))
            {
                try
                {
                    // This skips entries already resolved or marked as needing no work, including
                    // those solved earlier by a recursive call.
                    if (solved[i])
                        return;

                    string identNameI;
                    string identNameCandidate;

                    // The cast assumes a member-access source graph. Any other kind throws, and
                    // the outer catch logs the exception.
                    var mi = (MemberAccess)((Definition)(GeneralAST.AllSymbols[i])).SourceGraph;

                    // The receiver is an unresolved name, so candidates are found through the
                    // member's own name.
                    if (mi.Target is UnknownReference)
                    {
                        // A receiver sitting in an assembly scope moves this member's definition
                        // into the global scope before any matching is done.
                        if (((UnknownReference)mi.Target).Definition.Scope is AssemblyScope)
                            mi.Definition.Scope = GeneralAST.GlobalScope;

                        // The index maps a name to an ArrayList of symbol indexes. A null result
                        // means no other symbol has this name, so there is nothing to link.
                        var idCandidates =
                            (ArrayList)(GeneralAST.AllSymbolsIDByFirstName[mi.Definition.Name]);

                        if (idCandidates == null) return;

                        for (int j = 0; j < idCandidates.Count; j++)
                        {
                            var k = (int)idCandidates[j];
                            // Self-matches and candidates that are not member accesses are
                            // skipped.
                            if (((Definition)GeneralAST.AllSymbols[k]).SourceGraph is MemberAccess && i != k)
                            {
                                var iCandidate = (MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph;
                                if (iCandidate.Target is UnknownReference)
                                {
                                    identNameI = ((UnknownReference)mi.Target).Definition.Name;
                                    identNameCandidate = ((UnknownReference)iCandidate.Target).Definition.Name;

                                    ArrayList instancesI =
                                        ((UnknownReference)mi.Target).Definition.Instance_Id;
                                    ArrayList instancesCandidate =
                                        ((UnknownReference)iCandidate.Target).Definition.Instance_Id;
                                    ArrayList definitionsI =
                                        ((UnknownReference)mi.Target).Definition.Definition_Id;
                                    ArrayList definitionsCandidate =
                                        ((UnknownReference)iCandidate.Target).Definition.Definition_Id;



                                    // Both members go through GetTargetDefinition. The type-based
                                    // comparison below is used only when both results have a
                                    // source graph and a TypeRef type, and otherwise the
                                    // structural test in the else branch decides.
                                    var resolvedDefinitionI = GetTargetDefinition(mi.Definition);
                                    var resolvedDefinitionCandidate = GetTargetDefinition(iCandidate.Definition);

                                    // If we've resolved those variables to definitions that are not undefined, then we may have
                                    // resolved the issue at some upper level
                                    if (resolvedDefinitionI.SourceGraph != null && resolvedDefinitionCandidate.SourceGraph != null &&
                                        resolvedDefinitionI.Type is TypeRef && resolvedDefinitionCandidate.Type is TypeRef)
                                    {
                                        TypeRef typeI = (TypeRef)resolvedDefinitionI.Type;
                                        TypeRef typeCandidate = (TypeRef)resolvedDefinitionCandidate.Type;

                                        // A candidate whose type has no definition or an empty
                                        // Definition_Id list cannot be compared, so it is skipped
                                        // rather than treated as a mismatch.
                                        if (typeCandidate.Definition == null ||
                                            typeI.Definition == null ||
                                            ((Definition)typeI.Definition).Definition_Id.Count == 0 ||
                                            ((Definition)typeCandidate.Definition).Definition_Id.Count == 0)
                                            continue;

                                        try
                                        {
                                            // The two types are treated as the same when the first
                                            // entries of their Definition_Id lists are equal.
                                            if ((int)((Definition)typeI.Definition).Definition_Id[0] ==
                                            ((int)((Definition)typeCandidate.Definition).Definition_Id[0]))
                                            {
                                                // The copy happens only when the candidate has no
                                                // ids yet or points somewhere else. This keeps an
                                                // already-linked candidate from being rewritten.
                                                if (iCandidate.Definition.Definition_Id == null ||
                                                    iCandidate.Definition.Definition_Id.Count == 0 ||
                                                    ((int)mi.Definition.Definition_Id[0]) != ((int)iCandidate.Definition.Definition_Id[0]))
                                                {
                                                    // The candidate gets its own shallow copy of this
                                                    // member's id list, so later edits to either list do
                                                    // not show through in the other. The loop keeps
                                                    // going, so several candidates can be relinked in
                                                    // one call.
                                                    iCandidate.Definition.Definition_Id =
                                                        (ArrayList)(mi.Definition.Definition_Id.Clone());
                                                    solved[i] = true;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
                                        }
                                    }
                                    else
                                    {
                                        // The == tests on the ArrayLists compare references, not
                                        // contents. They hold only when both receivers share the
                                        // very same list objects and the same non-empty name, and
                                        // the members' first definition ids still differ.
                                        if (// Refactoring: When instance defines the same class as the struct and
                                            // both instances has no definition, it means that they are
                                            // equal
                                            (instancesI == instancesCandidate) &&
                                            (definitionsI == definitionsCandidate) &&
                                            (identNameI == identNameCandidate) &&
                                            (identNameI.Length > 0) &&
                                            (((int)mi.Definition.Definition_Id[0]) !=
                                            ((int)iCandidate.Definition.Definition_Id[0])))
                                        {
                                            iCandidate.Definition.Definition_Id =
                                                (ArrayList)(mi.Definition.Definition_Id.Clone());
                                            solved[i] = true;
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else if (mi.Target is MethodInvokeExpr)
                    {
                        // The receiver is a call's result. Without a callee expression beneath it
                        // there is no name to search by.
                        if (((MethodInvokeExpr)mi.Target).Target == null || ((MethodInvokeExpr)mi.Target).Target.Target == null)
                            return;

                        ArrayList miCandidates = null;

                        // For a chained call such as a.b().c().d, the lookup key is the member
                        // name of the innermost call's callee.
                        if (((MethodInvokeExpr)mi.Target).Target.Target is MethodInvokeExpr)
                        {
                            // The key is the member access that names the inner call.
                            var innerTarget = ((MethodInvokeExpr)((MethodInvokeExpr)mi.Target).Target.Target).Target.Target;
                            if (innerTarget is MemberAccess)
                                miCandidates =
                                    (ArrayList)(GeneralAST.AllSymbolsIDByFirstName
                                        [((MemberAccess)innerTarget).MemberName]);
                        }

                        // When the callee is a plain member access, its name is the key, and this
                        // replaces any list found by the chained case above.
                        if (((MethodInvokeExpr)mi.Target).Target.Target is MemberAccess)
                        {
                            miCandidates =
                                (ArrayList)(GeneralAST.AllSymbolsIDByFirstName
                                    [((MemberAccess)((MethodInvokeExpr)mi.Target).Target.Target).MemberName]);
                        }

                        // No symbol carries the callee's name, so there is nothing to compare
                        // against.
                        if (miCandidates == null) return;

                        for (int j = 0; j < miCandidates.Count; j++)
                        {
                            int k = (int)miCandidates[j];
                            if (((Definition)GeneralAST.AllSymbols[k]).SourceGraph is MemberAccess &&
                                i != k)
                            {


                                MemberAccess iCandidate = (MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph;
                                // Only candidates whose receiver is also a call result are
                                // compared in this branch.
                                if (iCandidate.Target is MethodInvokeExpr)
                                {
                                    var mimi = (MethodInvokeExpr)mi.Target;
                                    var micandidate = (MethodInvokeExpr)iCandidate.Target;
                                    // When both calls are made on another call's result, the member
                                    // accesses that name those inner calls are compared.
                                    if (mimi.Target.Target is MethodInvokeExpr &&
                                        micandidate.Target.Target is MethodInvokeExpr &&
                                        ((MethodInvokeExpr)mimi.Target.Target).Target.Target is MemberAccess &&
                                        ((MethodInvokeExpr)micandidate.Target.Target).Target.Target is MemberAccess)
                                    {
                                        mimi = (MethodInvokeExpr)mi.Target;
                                        micandidate = (MethodInvokeExpr)iCandidate.Target;
                                        var mimiCallee = (MemberAccess)((MethodInvokeExpr)mimi.Target.Target).Target.Target;
                                        var micandidateCallee = (MemberAccess)((MethodInvokeExpr)micandidate.Target.Target).Target.Target;
                                        ArrayList instancesI =
                                            mimiCallee.Definition.Instance_Id;
                                        ArrayList instancesCandidate =
                                            micandidateCallee.Definition.Instance_Id;
                                        ArrayList definitionsI =
                                            mimiCallee.Definition.Definition_Id;
                                        ArrayList definitionsCandidate =
                                            micandidateCallee.Definition.Definition_Id;


                                        // As a match this requires the callees to share the same
                                        // instance and definition list objects, the two members to
                                        // differ in both first definition id and first instance
                                        // id, and their names to be equal.
                                        if (instancesI == instancesCandidate &&
                                             definitionsI == definitionsCandidate &&
                                            ((int)mi.Definition.Definition_Id[0]) !=
                                             ((int)iCandidate.Definition.Definition_Id[0]) &&
                                             ((int)mi.Definition.Instance_Id[0]) !=
                                             ((int)iCandidate.Definition.Instance_Id[0]) &&
                                             (iCandidate.Definition.Name ==
                                             mi.Definition.Name))
                                        {
                                            // Unlike the unknown-reference branch, the first
                                            // successful link here stops the search with break.
                                            iCandidate.Definition.Definition_Id =
                                                (ArrayList)(mi.Definition.Definition_Id.Clone());
                                            solved[i] = true;
                                            break;
                                        }


                                    }
                                    else if (mimi.Target.Target is MemberAccess &&
                                             micandidate.Target.Target is MemberAccess)
                                    {
                                        // Both calls are made directly on member accesses. Those
                                        // callee accesses are compared through the first entries
                                        // of their definition ids.
                                        var mimia = (MemberAccess)mimi.Target.Target;
                                        var micandidatem = (MemberAccess)micandidate.Target.Target;

                                        // The callees must resolve to the same first definition
                                        // id, and the two symbols must share a name while
                                        // differing in their own first id. Then the candidate
                                        // symbol takes a copy of this symbol's id list.
                                        if (mimia.Definition.Definition_Id.Count > 0 &&
                                            micandidatem.Definition.Definition_Id.Count > 0 &&
                                            ((int)mimia.Definition.Definition_Id[0]) ==
                                         ((int)micandidatem.Definition.Definition_Id[0]) &&
                                            ((int)((Definition)GeneralAST.AllSymbols[i]).Definition_Id[0]) !=
                                             ((int)((Definition)GeneralAST.AllSymbols[k]).Definition_Id[0]) &&
                                            ((Definition)GeneralAST.AllSymbols[k]).Name == ((Definition)GeneralAST.AllSymbols[i]).Name)
                                        {
                                            ((Definition)GeneralAST.AllSymbols[k]).Definition_Id =
                                                (ArrayList)(((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone());
                                            // The loop stops after the first candidate that is
                                            // linked.
                                            solved[i] = true;
                                            break;
                                        }
                                    }


                                }
                            }
                        }
                    }
                    else if (mi.Target is MemberAccess)
                    {
                        // The receiver's Id is used as an index into AllSymbols and solved, and it
                        // is solved first so its ids are settled before they are compared below.
                        // An out-of-range Id throws inside that inner call and is logged there, so
                        // this call carries on.
                        var j = ((MemberAccess)mi.Target).Definition.Id;
                        Solve(j, solved);
                        // Candidates are looked up by the accessed member's name, not by the
                        // definition name used in the unknown-reference branch.
                        var refCandidates = (ArrayList)(GeneralAST.AllSymbolsIDByFirstName[mi.MemberName]);
                        if (refCandidates == null) return;

                        for (int k = 0; k < refCandidates.Count; k++)
                        {
                            int candidateIndex = (int)refCandidates[k];
                            if (((Definition)GeneralAST.AllSymbols[candidateIndex]).SourceGraph is
                                MemberAccess &&
                                i != candidateIndex)
                            {
                                var iCandidate =
                                    (MemberAccess)
                                    ((Definition)GeneralAST.AllSymbols[candidateIndex]).SourceGraph;

                                // Only candidates that are also accessed through a member access
                                // are compared.
                                if (iCandidate.Target is MemberAccess)
                                {
                                    var miti = (MemberAccess)mi.Target;
                                    var iCandidatet = (MemberAccess)iCandidate.Target;
                                    // A match needs non-empty id lists on both receivers with
                                    // equal first entries, while the two symbols themselves differ
                                    // in their first definition id.
                                    if ((miti.Definition.Definition_Id != null &&
                                        miti.Definition.Definition_Id.Count > 0 &&
                                        iCandidatet.Definition.Definition_Id != null &&
                                        iCandidatet.Definition.Definition_Id.Count > 0) &&
                                        ((int)miti.Definition.Definition_Id[0] ==
                                         (int)iCandidatet.Definition.Definition_Id[0]) &&
                                        ((int)((Definition)GeneralAST.AllSymbols[i]).Definition_Id[0]) !=
                                             ((int)((Definition)GeneralAST.AllSymbols[candidateIndex]).Definition_Id[0]))
                                    {
                                        int identRealInstanceId =
                                            (int)miti.Definition.Instance_Id[0];
                                        int identRealDefinitionId =
                                            (int)iCandidatet.Definition.Instance_Id[0];

                                        // In this branch a match only marks the entry solved and
                                        // copies no id list. The loop goes on through the
                                        // remaining candidates.
                                        solved[i] = true;
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any exception while solving this index ends the attempt and is logged.
                    // solved[i] keeps whatever value it had at that point.
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
            }
        }
    }
}
