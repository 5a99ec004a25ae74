/*
 * Links PHP member accesses that name the same member on the same kind of target by copying one
 * access's Definition_Id list onto the others. SolveAll first builds a flag array over the global
 * symbol table and marks an entry unsolved only when it is a member access whose definition's
 * first Definition_Id still equals its own Id. It then calls Solve on every index. Solve handles
 * three target shapes: an unknown reference, a method call and another member access. Every symbol
 * lookup goes through the shared GeneralAST tables, and each exception is logged and swallowed so
 * one bad symbol does not stop the pass.
 */
namespace Belvelio.PhpParserToDom {
    public partial class PhpAST : Belvelio.ParserToDom.IAST {
        /// <summary>
        /// Runs the whole resolution pass in two loops over the same index range: first classify,
        /// then solve. The classify loop must finish first because Solve reads the flags and sets
        /// them for entries still pending.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        private void SolveAll() {
            // When this guard call returns true the pass does nothing at all, not even the entry
            // and exit log lines.
            if (eYO1TM7iGlKLL86lCw.empvh6dZSo5pSUG8BZ.e2bNFjie4(6728)) {
                return;
            }
            Log.Write("Enter SolveAll");
            try
            {
                // Sized one past the symbol count. The flags start false, so an index whose
                // classification throws stays unsolved and is still handed to Solve.
                bool[] solved = new bool[Belvelio.ParserToDom.GeneralAST.AllSymbols.Count+1];

                for(int i = startDefId; i <= solved.Length - 1; i++)
                {
                    try
                    {
                        // Anything whose source graph is not a member access counts as solved, so
                        // Solve returns at once for it.
                        if(((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.MemberAccess)
                        {
                            Belvelio.Dom.MemberAccess a = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph;
                            // An access is pending only when it has at least one Definition_Id and
                            // the first one is its own Id. For example, Id 10 with Definition_Id
                            // [10] is pending, while [3] or an empty list counts as solved.
                            if (a.Definition.Definition_Id.Count > 0 && a.Definition.Id == (int)a.Definition.Definition_Id[0])
                                solved[i] = false;
                            else
                                solved[i] = true;
                        }
                        else
                            solved[i] = true;
                    }
                    catch (System.Exception ex)
                    {
                        // Logs and moves on to the next index; one failed cast does not end the
                        // loop.
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }
                for(int i = startDefId; i <= solved.Length - 1; i++)
                {
                    try
                    {
                        // Solve may set flags for later indices, and also, through its recursion,
                        // for other ones, so the order of this loop affects which entries are
                        // still pending when reached.
                        Solve(i, solved);
                    }
                    catch (System.Exception ex)
                    {
                        // A failure while solving one index is logged here, and the loop continues
                        // with the next.
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }
                
                
            }
            catch (System.Exception ex)
            {
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            Log.Write("Exit SolveAll");
        }

        /// <summary>
        /// Tries to resolve one pending member access by finding another member access with a
        /// matching target, then copying Definition_Id from one to the other. The search picks its
        /// candidates by name from AllSymbolsIDByFirstName and branches on the kind of target.
        /// Whenever a match is made, solved[i] is set to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        private void Solve(int i, bool[] solved) {
            // The guard test is the reverse of SolveAll's: here a false result makes the method
            // return.
            if (!eYO1TM7iGlKLL86lCw.empvh6dZSo5pSUG8BZ.e2bNFjie4(6732)) {
                return;
            }
            try
            {
                // Already-solved entries are skipped. This also stops the recursive call in the
                // member-access branch from redoing work.
                if (solved[i])
                    return;

                /* 
                    * Search for Member instance-invocation-Member pattern
                    */

                Belvelio.Dom.MemberAccess ma = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph;
                // Target is an unresolved name, as with $obj->member. Candidates share ma's
                // definition name.
                if (ma.Target is Belvelio.Dom.UnknownReference)
                {
                    // A target defined at assembly scope moves this access's definition into the
                    // global scope before matching.
                    if ((object)((Belvelio.Dom.UnknownReference)ma.Target).Definition.Scope is GARVILIO.CSharp.SymbolTable.AssemblyScope)
                    {
                        ma.Definition.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                    }

                    System.Collections.ArrayList array = (System.Collections.ArrayList)
                        Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[ma.Definition.Name];
                    // No symbol with this name exists, so nothing can be linked.
                    if (array == null)
                        return;

                    // search instance-invocation-member
                    for (int c = 0; c < array.Count; c++)
                    {
                        int id = (int)array[c];

                        // Only other member accesses count; the entry itself is excluded by
                        // comparing ids.
                        if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).SourceGraph is Belvelio.Dom.MemberAccess && i != id)
                        {
                            Belvelio.Dom.MemberAccess other_ma = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).SourceGraph;

                            if (other_ma.Target is Belvelio.Dom.UnknownReference)
                            {
                                // These names and lists describe the targets, not the members.
                                // They are used only by the fallback test when no type information
                                // is available.
                                string name = ((Belvelio.Dom.UnknownReference)ma.Target).Definition.Name;
                                string other_name = ((Belvelio.Dom.UnknownReference)other_ma.Target).Definition.Name;
                                System.Collections.ArrayList instances_1,
                                    instances_2,
                                    definitions_1,
                                    definitions_2;
                                instances_1 = ((GARVILIO.CSharp.SymbolTable.Definition)((Belvelio.Dom.UnknownReference)ma.Target).Definition).Instance_Id;
                                instances_2 = ((GARVILIO.CSharp.SymbolTable.Definition)((Belvelio.Dom.UnknownReference)other_ma.Target).Definition).Instance_Id;
                                definitions_1 = ((GARVILIO.CSharp.SymbolTable.Definition)((Belvelio.Dom.UnknownReference)ma.Target).Definition).Definition_Id;
                                definitions_2 = ((GARVILIO.CSharp.SymbolTable.Definition)((Belvelio.Dom.UnknownReference)other_ma.Target).Definition).Definition_Id;
                                // Resolves each member access to the definition of its target, so
                                // that the declared types of the two targets can be compared.
                                GARVILIO.CSharp.SymbolTable.Definition thisDef = GetTargetDefinition(ma.Definition),
                                    otherDef = GetTargetDefinition(other_ma.Definition);

                                // The typed path is used only when both target definitions have a
                                // source graph and a TypeRef type. Otherwise the name-based
                                // else-branch is tried.
                                if (thisDef.SourceGraph != null && otherDef.SourceGraph != null
                                    && thisDef.Type is Belvelio.Dom.TypeRef && otherDef.Type is Belvelio.Dom.TypeRef)
                                {
                                    Belvelio.Dom.TypeRef Type1 = (Belvelio.Dom.TypeRef)thisDef.Type,
                                        Type2 = (Belvelio.Dom.TypeRef)otherDef.Type;

                                    // A null or empty type definition skips this candidate.
                                    if (Type2.Definition == null || Type1.Definition == null)
                                        continue;

                                    // A type with no Definition_Id cannot be compared, so the
                                    // candidate is skipped.
                                    if (Type1.Definition.Definition_Id.Count == 0 || Type2.Definition.Definition_Id.Count == 0)
                                        continue;

                                    // Both targets have the same type but the members point at
                                    // different definitions. For example, $a->foo with [10] and
                                    // $b->foo with [15], where both types have first Definition_Id
                                    // 3, ends with $b->foo holding [10].
                                    if ((int)Type1.Definition.Definition_Id[0] == (int)Type2.Definition.Definition_Id[0]
                                        && ma.Definition.Definition_Id.Count != 0
                                        && other_ma.Definition.Definition_Id.Count != 0
                                        && (int)ma.Definition.Definition_Id[0] != (int)other_ma.Definition.Definition_Id[0])
                                    {
                                        // A cloned list is stored, so later edits to one access's
                                        // list do not change the other. There is no break here, so
                                        // every matching candidate in the loop is rewritten.
                                        other_ma.Definition.Definition_Id = (System.Collections.ArrayList)ma.Definition.Definition_Id.Clone();
                                        solved[i] = true;
                                    }
                                }
                                else if (instances_1 == instances_2 && definitions_1 == definitions_2 && name == other_name
                                    && name.Length > 0 && (int)ma.Definition.Definition_Id[0] != (int)other_ma.Definition.Definition_Id[0])
                                {
                                    // The fallback compares the targets' Instance_Id and
                                    // Definition_Id list references (reference equality, not
                                    // contents) and requires the same non-empty target name.
                                    other_ma.Definition.Definition_Id = (System.Collections.ArrayList)ma.Definition.Definition_Id.Clone();
                                    solved[i] = true;
                                }
                            }
                        }
                    }
                }
                else if (ma.Target is Belvelio.Dom.MethodInvokeExpr)
                {
                    // The receiver is reached through two Target steps. Without both, there is
                    // nothing to key the search on.
                    if (((Belvelio.Dom.MethodInvokeExpr)ma.Target).Target == null ||
                        ((Belvelio.Dom.MethodInvokeExpr)ma.Target).Target.Target == null)
                        return;

                    // The lookup key is the MemberName of the receiver when the receiver is a
                    // member access. When the receiver is itself a call, the key is taken from
                    // that call's receiver.
                    System.Collections.ArrayList array = null;
                    // When that is itself a call, the key is the member access that names the inner call.
                    if (((Belvelio.Dom.MethodInvokeExpr)ma.Target).Target.Target is Belvelio.Dom.MethodInvokeExpr
                        && ((Belvelio.Dom.MethodInvokeExpr)((Belvelio.Dom.MethodInvokeExpr)ma.Target).Target.Target).Target.Target is Belvelio.Dom.MemberAccess)
                        array = (System.Collections.ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[
                        ((Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)((Belvelio.Dom.MethodInvokeExpr)ma.Target).Target.Target).Target.Target).MemberName];

                    // This test runs after the nested-call test, so when it holds, its key
                    // replaces the one set above.
                    if (((Belvelio.Dom.MethodInvokeExpr)ma.Target).Target.Target is Belvelio.Dom.MemberAccess)
                        array = (System.Collections.ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[
                        ((Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)ma.Target).Target.Target).MemberName];

                    // No candidates exist under this member name.
                    if (array == null)
                        return;

                    // search MethodInvokeExpr 'instance.member.method()'
                    for (int c = 0; c < array.Count; c++)
                    {
                        int id = (int)array[c];

                        if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).SourceGraph is Belvelio.Dom.MemberAccess && i != id)
                        {
                            Belvelio.Dom.MemberAccess other_ma = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).SourceGraph;
                            // Only candidates that are also members of a call result are compared.
                            if (other_ma.Target is Belvelio.Dom.MethodInvokeExpr)
                            {
                                Belvelio.Dom.MethodInvokeExpr sourceMethod = (Belvelio.Dom.MethodInvokeExpr)ma.Target,
                                    diffMethod = (Belvelio.Dom.MethodInvokeExpr)other_ma.Target;

                                // When both calls are made on another call's result, the member
                                // accesses that name those inner calls are compared.
                                if (sourceMethod.Target.Target is Belvelio.Dom.MethodInvokeExpr
                                    && diffMethod.Target.Target is Belvelio.Dom.MethodInvokeExpr
                                    && ((Belvelio.Dom.MethodInvokeExpr)sourceMethod.Target.Target).Target.Target is Belvelio.Dom.MemberAccess
                                    && ((Belvelio.Dom.MethodInvokeExpr)diffMethod.Target.Target).Target.Target is Belvelio.Dom.MemberAccess)
                                {
                                    sourceMethod = (Belvelio.Dom.MethodInvokeExpr)ma.Target;
                                    diffMethod = (Belvelio.Dom.MethodInvokeExpr)other_ma.Target;

                                    // Receivers of the two inner calls. Their definitions'
                                    // Instance_Id and Definition_Id lists are compared next.
                                    Belvelio.Dom.MemberAccess sourceCallee = (Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)sourceMethod.Target.Target).Target.Target,
                                        diffCallee = (Belvelio.Dom.MemberAccess)((Belvelio.Dom.MethodInvokeExpr)diffMethod.Target.Target).Target.Target;

                                    System.Collections.ArrayList myinstances = ((GARVILIO.CSharp.SymbolTable.Definition)sourceCallee.Definition).Instance_Id,
                                        instances = ((GARVILIO.CSharp.SymbolTable.Definition)diffCallee.Definition).Instance_Id,
                                        mydefinitions = ((GARVILIO.CSharp.SymbolTable.Definition)sourceCallee.Definition).Definition_Id,
                                        definitions = ((GARVILIO.CSharp.SymbolTable.Definition)diffCallee.Definition).Definition_Id;
                                    // Requires the same list objects on both inner receivers,
                                    // different first Definition_Id and Instance_Id on the two
                                    // accesses, and an equal name.
                                    if (myinstances == instances && mydefinitions == definitions
                                        && (int)ma.Definition.Definition_Id[0] != (int)other_ma.Definition.Definition_Id[0]
                                        && (int)ma.Definition.Instance_Id[0] != (int)other_ma.Definition.Instance_Id[0] && other_ma.Definition.Name == ma.Definition.Name)
                                    {
                                        // The first match wins. The break ends the search after a
                                        // single copy.
                                        other_ma.Definition.Definition_Id = (System.Collections.ArrayList)ma.Definition.Definition_Id.Clone();
                                        solved[i] = true;
                                        break;
                                    }
                                }
                                else if (sourceMethod.Target.Target is Belvelio.Dom.MemberAccess
                                    && diffMethod.Target.Target is Belvelio.Dom.MemberAccess)
                                {
                                    // Simple case, instance.member.method().x: the two members
                                    // named before the call are compared.
                                    Belvelio.Dom.MemberAccess sourceMember = (Belvelio.Dom.MemberAccess)sourceMethod.Target.Target,
                                        diffMember = (Belvelio.Dom.MemberAccess)diffMethod.Target.Target;

                                    // The receivers must share their first Definition_Id. The two
                                    // symbols must differ in their first Definition_Id and have
                                    // the same name.
                                    if ((sourceMember.Definition.Definition_Id.Count > 0) && (diffMember.Definition.Definition_Id.Count > 0)
                                        && ((int)sourceMember.Definition.Definition_Id[0] == (int)diffMember.Definition.Definition_Id[0])
                                        && ((int)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id[0]
                                        != (int)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).Definition_Id[0])
                                        && (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).Name
                                        == ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Name))
                                    {
                                        ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).Definition_Id =
                                            (System.Collections.ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                        // Here the copy goes through the symbol table entries
                                        // rather than through the member access objects, from
                                        // symbol i to symbol id.
                                        solved[i] = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (ma.Target is Belvelio.Dom.MemberAccess)
                {
                    // Solves the inner access of a chain such as a.b.c first, so its Definition_Id
                    // may already be updated before it is compared. An exception in that call is
                    // logged inside it and does not end this one.
                    int i_new = ((Belvelio.Dom.MemberAccess)ma.Target).Definition.Id;
                    Solve(i_new, solved);

                    // Candidates are looked up by this access's member name, not by its definition
                    // name.
                    System.Collections.ArrayList array = (System.Collections.ArrayList)
                        Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[ma.MemberName];
                    if (array == null)
                        return;

                    // search MemberAccess 'instance.thisone'
                    for (int c = 0; c < array.Count; c++)
                    {
                        int id = (int)array[c];

                        if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).SourceGraph is Belvelio.Dom.MemberAccess && i != id)
                        {
                            Belvelio.Dom.MemberAccess other_ma = (Belvelio.Dom.MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).SourceGraph;
                            if (other_ma.Target is Belvelio.Dom.MemberAccess)
                            {
                                Belvelio.Dom.MemberAccess source = (Belvelio.Dom.MemberAccess)ma.Target,
                                    target = (Belvelio.Dom.MemberAccess)other_ma.Target;
                                // Matches when both inner accesses share their first Definition_Id
                                // but the two symbols differ in theirs.
                                if ((int)source.Definition.Definition_Id[0] == (int)target.Definition.Definition_Id[0]
                                    && ((int)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).Definition_Id[0]
                                        != (int)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[id]).Definition_Id[0]))
                                {
                                    int sourceInstanceId = (int)source.Definition.Instance_Id[0],
                                        targetInstanceId = (int)target.Definition.Instance_Id[0];

                                    // This branch only marks the entry as solved. It copies no
                                    // Definition_Id and keeps searching, so later matches repeat
                                    // the same assignment.
                                    solved[i] = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failed cast or empty-list index inside Solve ends here, leaving solved[i] as
                // it was.
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }
    }
}
