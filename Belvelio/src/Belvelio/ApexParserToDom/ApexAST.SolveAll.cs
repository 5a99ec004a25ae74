/*
 * Links member-access definitions in the shared symbol table whose first Definition_Id still names
 * themselves to other member-access definitions that match them. SolveAll marks each symbol from
 * startDefId onward as solved or open, then calls Solve on each index. Solve looks up candidate
 * ids by name in GeneralAST.AllSymbolsIDByFirstName and compares receivers in one of three ways,
 * chosen by whether the access is on an unknown reference, a call result or another member access.
 * In the first two cases a match clones one definition's Definition_Id into the other and marks
 * the index solved. Both methods share the solved array, and every exception is logged and
 * swallowed rather than passed on.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Reflection;

using Belvelio.ParserToDom;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

 

namespace Belvelio.ApexParserToDom
{
    public partial class ApexAST : IAST
    {
        /// <summary>
        /// Runs two passes over GeneralAST.AllSymbols from startDefId: the first fills solved, and
        /// the second runs Solve on each index. Solve recurses into other indexes and reads their
        /// slots, so every slot must be filled before any Solve call. NoInlining keeps the method
        /// in a frame of its own, so GetCurrentMethod in the log lines reports this method's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SolveAll()
        {
            Log.Write("Enter SolveAll");

            try
            {
                // There is one slot per symbol plus one, so both loops run i up to
                // AllSymbols.Count inclusive; with 10 symbols and startDefId 3, indexes 3 through
                // 10 are visited. Slots below startDefId keep the default false.
                bool[] solved = new bool[GeneralAST.AllSymbols.Count + 1];

                for (int i = ApexAST.startDefId; i <= solved.Length - 1; i++)
                {
                    try
                    {
                        MemberAccess memberAccess;

                        // A symbol is open only when its source is a member access whose
                        // definition still lists its own Id first: with Id 7 and Definition_Id [7,
                        // ...] the slot becomes false, and with [4, ...] it becomes true. Any
                        // other source, or an empty Definition_Id, counts as solved.
                        if ((memberAccess = ((Definition)GeneralAST.AllSymbols[i]).SourceGraph as MemberAccess) != null)
                        {
                            
                            if (((Definition)memberAccess.Definition).Definition_Id.Count > 0
                                && memberAccess.Definition.Id == (int)((Definition)memberAccess.Definition).Definition_Id[0])
                            {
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
                    catch (Exception e)
                    {
                        // A failure on one index leaves its slot at the default false, so the
                        // second pass will still try Solve on it.
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }

                for (int i = ApexAST.startDefId; i <= solved.Length - 1; i++)
                {
                    try
                    {
                        // A call may recurse into other indexes and set their slots, so a later i
                        // can find its slot already true and return at once.
                        Solve(i, solved);
                    }
                    catch (Exception e)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }

            Log.Write("Exit SolveAll");
        }
         /// <summary>
         /// Tries to resolve symbol i, whose source must be a MemberAccess; any other source makes
         /// the cast throw, which the catch logs. Candidate ids come from
         /// GeneralAST.AllSymbolsIDByFirstName, and only member accesses other than i with the same
         /// kind of target are compared. Any exception ends the call after logging and keeps every
         /// change made before it.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        void Solve(int i, bool[] solved)
        {
            try
            {
                // Returns at once for symbols settled by the first pass, by the outer loop or by
                // an earlier recursive call.
                if (solved[i]) { return; }

                string id1, id2;
                // The cast holds for each slot the first pass left open, unless that pass failed
                // on this index.
                MemberAccess memberAccess1 = (MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph;

                if (memberAccess1.Target is UnknownReference)
                {

                    // A target declared at assembly scope moves this access's own definition to
                    // the global scope before any matching.
                    if ((memberAccess1.Target as UnknownReference).Definition.Scope is AssemblyScope)
                    {
                        memberAccess1.Definition.Scope = GeneralAST.GlobalScope;
                    }

                    // Candidates share this access's definition name. With no entry for the name
                    // there is nothing to compare, and the symbol stays open.
                    ArrayList memAccess1DefinitionAccessed1ByFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[memberAccess1.Definition.Name];
                    if (memAccess1DefinitionAccessed1ByFirstName == null) { return; }

                    for (int j = 0; j < memAccess1DefinitionAccessed1ByFirstName.Count; j++)
                    {
                        int candidateId = (int)memAccess1DefinitionAccessed1ByFirstName[j];

                        if (((Definition)GeneralAST.AllSymbols[candidateId]).SourceGraph is MemberAccess
                            && i != candidateId)//not check myself
                        {
                            MemberAccess memberAccess2 = (MemberAccess)((Definition)GeneralAST.AllSymbols[candidateId]).SourceGraph;

                            if (memberAccess2.Target is UnknownReference)
                            {
                                id1 = (memberAccess1.Target as UnknownReference).Definition.Name;
                                id2 = (memberAccess2.Target as UnknownReference).Definition.Name;

                                // These lists are compared with == below, which for ArrayList
                                // compares references. The name-based branch therefore matches
                                // only when both targets hold the very same list objects, not
                                // lists with equal contents.
                                ArrayList instance1_id = ((Definition)(memberAccess1.Target as UnknownReference).Definition).Instance_Id;
                                ArrayList instance2_id = ((Definition)(memberAccess2.Target as UnknownReference).Definition).Instance_Id;
                                ArrayList definition1_id = ((Definition)(memberAccess1.Target as UnknownReference).Definition).Definition_Id;
                                ArrayList definition2_id = ((Definition)(memberAccess2.Target as UnknownReference).Definition).Definition_Id;

  
                                #region fusion inside
                                Definition def1 = memberAccess1.Definition as Definition;
                                Definition def2 = memberAccess2.Definition as Definition;

                                // When both target definitions have a source graph and a TypeRef
                                // type, the typed comparison below is used and the name-based
                                // branch is not tried.
                                Definition targetDef1 = GetTargetDefinition(def1);
                                Definition targetDef2 = GetTargetDefinition(def2);


                                if (targetDef1.SourceGraph != null && targetDef2.SourceGraph != null
                                    && targetDef1.Type is TypeRef
                                    && targetDef2.Type is TypeRef)
                                {
                                    TypeRef typeRef1 = (TypeRef)targetDef1.Type;
                                    TypeRef typeRef2 = (TypeRef)targetDef2.Type;


                                    if (typeRef2.Definition == null
                                        || typeRef1.Definition == null
                                        || ((Definition)typeRef1.Definition).Definition_Id.Count == 0
                                        || ((Definition)typeRef2.Definition).Definition_Id.Count == 0)
                                    {
                                        // This skips only this candidate. Later candidates are
                                        // still tried for i.
                                        continue;
                                    }

                                    // Two accesses match when their target types resolve to the
                                    // same first definition id while the accesses themselves
                                    // differ. For example, both types at id 12, def1 at [30] and
                                    // def2 at [41] gives def2 its own copy of [30]. The loop does
                                    // not break, so several candidates can take def1's ids.
                                    if ((int)((Definition)typeRef1.Definition).Definition_Id[0] == (int)((Definition)typeRef2.Definition).Definition_Id[0]
                                        && (int)def1.Definition_Id[0] != (int)def2.Definition_Id[0])
                                    {
                                        def2.Definition_Id = (ArrayList)def1.Definition_Id.Clone();
                                        solved[i] = true;
                                    }
                                }
                                else if (instance1_id == instance2_id && definition1_id == definition2_id && id1 == id2 && id1.Length > 0
                                    && (int)def1.Definition_Id[0] != (int)def2.Definition_Id[0])
                                {
                                    // This is reached only when the typed comparison could not
                                    // run. The targets must then share a non-empty name and the
                                    // same id list objects, while the accesses' first definition
                                    // ids differ.
                                    def2.Definition_Id = (ArrayList)def1.Definition_Id.Clone();
                                    solved[i] = true;
                                }
                                #endregion
                            }
                        }
                    }
                }
                else if (memberAccess1.Target is MethodInvokeExpr)
                {
                    // Both the callee expression and its Target must exist, because the key lookup
                    // and the comparisons below read Target.Target.
                    if (((MethodInvokeExpr)memberAccess1.Target).Target == null || ((MethodInvokeExpr)memberAccess1.Target).Target.Target == null) { return; }

                    ArrayList memAccess1DefinitionAccessed1ByFirstName = null;
                    // When the call is made on another call's result, the key is the member that
                    // names the inner call.
                    if ((memberAccess1.Target as MethodInvokeExpr).Target.Target is MethodInvokeExpr)
                    {
                        MemberAccess innerCallee = ((MethodInvokeExpr)(memberAccess1.Target as MethodInvokeExpr).Target.Target).Target.Target as MemberAccess;
                        if (innerCallee != null)
                            memAccess1DefinitionAccessed1ByFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[innerCallee.MemberName];
                    }
                    // The two tests exclude each other. If neither yields a member name, the key
                    // stays null and the method returns.
                    if ((memberAccess1.Target as MethodInvokeExpr).Target.Target is MemberAccess)
                    {
                        memAccess1DefinitionAccessed1ByFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[((MemberAccess)(memberAccess1.Target as MethodInvokeExpr).Target.Target).MemberName];
                    }

                    if (memAccess1DefinitionAccessed1ByFirstName == null) { return; }

                    for (int j = 0; j < memAccess1DefinitionAccessed1ByFirstName.Count; j++)
                    {
                        int candidateId = (int)memAccess1DefinitionAccessed1ByFirstName[j];
                        if (((Definition)GeneralAST.AllSymbols[candidateId]).SourceGraph is MemberAccess
                            && i != candidateId)//not check myself
                        {
                            MemberAccess memberAccess2 = (MemberAccess)((Definition)GeneralAST.AllSymbols[candidateId]).SourceGraph;
                            if (memberAccess2.Target is MethodInvokeExpr)
                            {
                                MethodInvokeExpr method1 = (MethodInvokeExpr)memberAccess1.Target;
                                MethodInvokeExpr method2 = (MethodInvokeExpr)memberAccess2.Target;

                                //f1().f3.m2() vs f1().f3.m4( -->fusion:acc from f3: definition:f1
                                // The member accesses that name the inner calls are compared.
                                if (method1.Target.Target is MethodInvokeExpr && method2.Target.Target is MethodInvokeExpr
                                    && ((MethodInvokeExpr)method1.Target.Target).Target.Target is MemberAccess
                                    && ((MethodInvokeExpr)method2.Target.Target).Target.Target is MemberAccess)
                                {
                                    method1 = (MethodInvokeExpr)memberAccess1.Target;
                                    method2 = (MethodInvokeExpr)memberAccess2.Target;
                                    MemberAccess callee1 = (MemberAccess)((MethodInvokeExpr)method1.Target.Target).Target.Target;
                                    MemberAccess callee2 = (MemberAccess)((MethodInvokeExpr)method2.Target.Target).Target.Target;

                                    // Here too, == compares list references, so both inner callees
                                    // must share their Instance_Id and Definition_Id objects. The
                                    // outer accesses must also have the same name and differ in
                                    // both their first definition id and their first instance id.
                                    // These lists are indexed without a Count check, so an empty
                                    // one throws and ends the call through the catch. A match
                                    // copies the first access's ids to the candidate and stops the
                                    // loop.
                                    ArrayList instance1_id = ((Definition)callee1.Definition).Instance_Id;
                                    ArrayList instance2_id = ((Definition)callee2.Definition).Instance_Id;
                                    ArrayList definition1_id = ((Definition)callee1.Definition).Definition_Id;
                                    ArrayList definition2_id = ((Definition)callee2.Definition).Definition_Id;

                                    if (instance1_id == instance2_id//definition==reference
                                        && definition1_id == definition2_id
                                        && (int)((Definition)memberAccess1.Definition).Definition_Id[0] != (int)((Definition)memberAccess2.Definition).Definition_Id[0]
                                        && (int)((Definition)memberAccess1.Definition).Instance_Id[0] != (int)((Definition)memberAccess2.Definition).Instance_Id[0]
                                        && ((Definition)memberAccess2.Definition).Name == ((Definition)memberAccess1.Definition).Name)
                                    {
                                        ((Definition)memberAccess2.Definition).Definition_Id = (ArrayList)((Definition)memberAccess1.Definition).Definition_Id.Clone();
                                        solved[i] = true;
                                        break;//found! this is enough
                                    }
                                }//-f1().f3.m2() vs f1().f3.m4(
                                else if (method1.Target.Target is MemberAccess && method2.Target.Target is MemberAccess)
                                {//f1().f3.m4().m(


                                    #region method1.Target.Target method2.Target.Target case
                                    // Receivers that are plain member accesses match when both
                                    // have a non-empty Definition_Id with the same first id. For
                                    // example, receivers at [8] and [8], symbol i at [20] and a
                                    // same-named candidate at [25] gives the candidate its own
                                    // copy of [20] and ends the loop.
                                    MemberAccess memberAccess3 = (MemberAccess)method1.Target.Target;
                                    MemberAccess memberAccess4 = (MemberAccess)method2.Target.Target;

                                    if (((Definition)memberAccess3.Definition).Definition_Id.Count > 0
                                        && ((Definition)memberAccess4.Definition).Definition_Id.Count > 0
                                        && (int)((Definition)memberAccess3.Definition).Definition_Id[0] == (int)((Definition)memberAccess4.Definition).Definition_Id[0]
                                        && (int)((Definition)GeneralAST.AllSymbols[i]).Definition_Id[0] != (int)((Definition)GeneralAST.AllSymbols[candidateId]).Definition_Id[0]
                                        && ((Definition)GeneralAST.AllSymbols[candidateId]).Name == ((Definition)GeneralAST.AllSymbols[i]).Name)
                                    {
                                        ((Definition)GeneralAST.AllSymbols[candidateId]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                        solved[i] = true;
                                        break;
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
                else if (memberAccess1.Target is MemberAccess)//memberAccess is not empty
                {
                    // The receiver is solved first, recursively, so in a chain like a.b.c the
                    // access a.b is settled before c is compared.
                    int tgtId = ((MemberAccess)memberAccess1.Target).Definition.Id;
                    Solve(tgtId, solved);

                    // Here the key is the accessed member's name, not the definition name used for
                    // unknown-reference targets.
                    ArrayList memAccess1DefinitionAccessed1ByFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[memberAccess1.MemberName];
                    if (memAccess1DefinitionAccessed1ByFirstName == null) { return; }

                    for (int j = 0; j < memAccess1DefinitionAccessed1ByFirstName.Count; j++)
                    {
                        int candidateId = (int)memAccess1DefinitionAccessed1ByFirstName[j];
                        if (((Definition)GeneralAST.AllSymbols[candidateId]).SourceGraph is MemberAccess
                            && i != candidateId)//not check myself
                        {
                            MemberAccess memberAccess2 = (MemberAccess)((Definition)GeneralAST.AllSymbols[candidateId]).SourceGraph;
                            if (memberAccess2.Target is MemberAccess)
                            {
                                MemberAccess memberAccess3 = (MemberAccess)memberAccess1.Target;
                                MemberAccess memberAccess4 = (MemberAccess)memberAccess2.Target;

                                // A match needs receivers with the same first definition id and
                                // symbols whose first definition ids differ. Definition_Id is
                                // indexed without a Count check, so an empty list throws and ends
                                // the call through the catch.
                                if ((int)((Definition)memberAccess3.Definition).Definition_Id[0] == (int)((Definition)memberAccess4.Definition).Definition_Id[0]
                                    && (int)((Definition)GeneralAST.AllSymbols[i]).Definition_Id[0] != (int)((Definition)GeneralAST.AllSymbols[candidateId]).Definition_Id[0])
                                {
                                    int idD1 = (int)((Definition)memberAccess3.Definition).Instance_Id[0];
                                    int idI1 = (int)((Definition)memberAccess4.Definition).Instance_Id[0];
                                    // A match here only sets solved[i]. No Definition_Id is
                                    // copied, and the loop goes on through the remaining
                                    // candidates.
                                    solved[i] = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is swallowed here, so SolveAll goes on with the next index and a
                // recursive caller continues its own candidate search.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }
    }
}
