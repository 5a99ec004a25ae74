/*
 * Runs a late pass over the shared symbol table that spreads member ids between symbols, then
 * walks class inheritance and member-access chains to fill in member lists. PostResolve3 calls
 * SolveAll, then makes five passes from startDefId up to GeneralAST.AllSymbols.Count: it groups
 * duplicate symbols, copies member lists inside each group, resolves member accesses and class
 * members, pushes member ids from declared types into references and parameters, and finally
 * pushes members up into assembly-scoped types. The shared state is FullNamesArray,
 * VisitedClassesInst, VisitedClassesDefs, the AllMembers flag and the GeneralAST.defCount counter,
 * which hands out fresh instance ids. Every step catches and logs its own exceptions, so a failing
 * symbol is skipped and the pass goes on.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
 
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using QWhale.Common;
using QWhale.Syntax;

namespace Belvelio.PhpParserToDom
{
    public partial class PhpAST : IAST
    {
        /// <summary>
        /// NoInlining keeps MethodBase.GetCurrentMethod() in the log lines reporting this method's
        /// own name rather than a caller's. The steps must run in this order: grouping before
        /// copying, and class member lists built before later passes read them through declarator
        /// types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve3()
        {
            Log.Write("Enter PostResolve3");
            try
            {
                // SolveAll runs first. If it fails, the error is logged and the later passes still
                // run on whatever state it left.
                try
                {
                    SolveAll();
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
                try
                {
                    // The upper bound is inclusive, so ids are read from startDefId up to and
                    // including AllSymbols.Count. Each id is filed under a grouping key in
                    // FullNamesArray.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            string key;
                            // The key is the source graph's full name when there is a graph, and
                            // the definition's own full name otherwise.
                            if (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph != null)
                            {
                                try
                                {

                                    key = ((CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph).FullName;
                                }
                                catch (Exception ex)
                                {
                                    // A failed cast is written to debug output and thrown again.
                                    // The catch around this entry then logs it, so this symbol is
                                    // left out of every group.
                                    System.Diagnostics.Debug.WriteLine("IAST: ex " + ex);
                                    throw ex;
                                }
                            }
                            else
                            {
                                key = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).FullName;
                            }
                            GARVILIO.CSharp.SymbolTable.Definition definition = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i];
                            // Ids adds the first definition id and the first instance id to the
                            // key. For example, the name "A.b" with Definition_Id[0]=5 and
                            // Instance_Id[0]=9 gives the key "A.b5,9". With no definition id and
                            // instance id 9, the suffix is ",9", and with neither the key is the
                            // bare name.
                            string Ids = "";
                            if (definition != null && definition.Definition_Id.Count > 0)
                            {
                                Ids = definition.Definition_Id[0].ToString();
                            }
                            if (definition != null && definition.Instance_Id.Count > 0)
                            {
                                Ids = Ids + "," + definition.Instance_Id[0].ToString();
                            }

                            // Each key maps to a list of symbol ids in the order they were found.
                            // The first id under a key starts a new list.
                            if (FullNamesArray[key + Ids] == null)
                            {
                                FullNamesArray[key + Ids] = new ArrayList();
                            }
                            ((ArrayList)FullNamesArray[key + Ids]).Add(i);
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
                try
                {
                    // Members are copied inside a group only, so symbols whose keys differ never
                    // share member lists here.
                    foreach (DictionaryEntry entry in FullNamesArray)
                    {
                        try
                        {
                            ArrayList list = (ArrayList)entry.Value;
                            // The loop starts at index 1. Each entry takes the member instance and
                            // definition lists of the entry just before it, so the values spread
                            // from the group's first symbol along the rest in id order. A group
                            // with one symbol is left as it is.
                            for (int i = 1; i < list.Count; i++)
                            {
                                ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[list[i]]).MembersInstance_id =
                                    ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[list[i - 1]]).MembersInstance_id;
                                ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[list[i]]).MembersDefinition_id =
                                    ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[list[i - 1]]).MembersDefinition_id;
                            }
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

                // visitedNames makes sure only the first symbol with a given "Session_" name is
                // added to GlobalSymbols.
                SortedList visitedNames = new SortedList();
                // The progress stage is sized to the whole symbol count, and NextStep is called
                // once for each id visited below.
                Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
                try
                {

                    // A symbol with no source graph matches none of the type tests below. Only the
                    // "Session_" name check applies to it.
                    for (int DefId = startDefId; DefId <= GeneralAST.AllSymbols.Count; DefId++)
                    {
                        try
                        {
                            Configuration.System_Phase.NextStep();
                            CSharpGraph Graph = (CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[DefId]).SourceGraph;
                            // Member accesses whose parent is a MethodRef are skipped. The others
                            // push their ids into their target's member instances and then have
                            // their definitions resolved.
                            if (Graph is MemberAccess && !(Graph._father is MethodRef))
                            {
                                ResolveOneMemberInstance((MemberAccess)Graph);
                                ResolveOneMemberDefinition((MemberAccess)Graph);
                            }
                            else if (Graph is ClassDecl &&
                                ((ClassDecl)Graph).Members != null &&
                                ((ClassDecl)Graph).Members.Count > 0)
                            {
                                UpdateClassMemberInsts((ClassDecl)Graph);
                                UpdateClassMemberDefs((ClassDecl)Graph);
                                // After a class's member lists are rebuilt, a class with more
                                // member definitions than member instances has its instance list
                                // padded so the two lists line up.
                                if (((ClassDecl)Graph).Definition != null &&
                                    ((GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)Graph).Definition).MembersDefinition_id != null &&
                                    ((GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)Graph).Definition).MembersInstance_id != null &&
                                    ((GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)Graph).Definition).MembersDefinition_id.Count >
                                    ((GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)Graph).Definition).MembersInstance_id.Count)
                                {
                                    CorrelateMemberInstancesAndDefinitions(
                                        ((GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)Graph).Definition).MembersDefinition_id,
                                        ((GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)Graph).Definition).MembersInstance_id);
                                }
                            }
                            // Each distinct name starting with "Session_" is registered in
                            // GlobalSymbols under its id. Any later symbols with the same name are
                            // ignored.
                            if (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[DefId]).Name.StartsWith("Session_")
                                && !visitedNames.ContainsKey(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[DefId]).Name))
                            {
                                GeneralAST.GlobalSymbols.Add(DefId, GeneralAST.AllSymbols[DefId]);
                                visitedNames.Add(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[DefId]).Name, 1);
                            }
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
                // The name set is needed only for the pass above, so it is cleared and released
                // before the next pass.
                visitedNames.Clear();
                visitedNames = null;

                try
                {
                    // This pass copies member ids from each symbol's declared type into the
                    // symbol's own definition, for unknown references, member accesses and typed
                    // parameters.
                    for (int DefId = startDefId; DefId <= GeneralAST.AllSymbols.Count; DefId++)
                    {
                        try
                        {
                            CSharpGraph Graph = (CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[DefId]).SourceGraph;
                            if (Graph is UnknownReference)
                            {
                                UnknownReference ur = Graph as UnknownReference;
                                if (ur != null)
                                {
                                    TypeRef typeRef = ((UnknownReference)ur).DeclaratorType;
                                    // The copy happens only when the type's definition and
                                    // instance lists have the same length, so an index into one
                                    // matches the same index in the other.
                                    if (typeRef != null
                                        && ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersDefinition_id.Count ==
                                        ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersInstance_id.Count)
                                    {
                                        for (int key = 0; key < ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersDefinition_id.Count; key++)
                                        {
                                            int i = (int)((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersDefinition_id[key];
                                            // For each member definition of the type that the
                                            // reference does not already have, the definition id
                                            // is added together with a fresh instance id taken
                                            // from defCount. A reference therefore never shares
                                            // instance ids with its type.
                                            if (!((GARVILIO.CSharp.SymbolTable.Definition)ur.Definition).MembersDefinition_id.Contains(i))
                                            {
                                                ((GARVILIO.CSharp.SymbolTable.Definition)ur.Definition).MembersInstance_id.Add(GeneralAST.defCount++);
                                                ((GARVILIO.CSharp.SymbolTable.Definition)ur.Definition).MembersDefinition_id.Add(
                                                    ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersDefinition_id[key]);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (Graph is MemberAccess)
                            {
                                MemberAccess ma = Graph as MemberAccess;
                                if (ma != null)
                                {
                                    TypeRef typeRef = ((MemberAccess)ma).DeclaratorType;
                                    // This test is the same as for unknown references. The branch
                                    // below differs in how it fills the instance list.
                                    if (typeRef != null
                                        && ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersDefinition_id.Count ==
                                        ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersInstance_id.Count)
                                    {
                                        for (int key = 0; key < ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersDefinition_id.Count; key++)
                                        {
                                            int i = (int)((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersDefinition_id[key];
                                            // Unlike an unknown reference, a member access reuses
                                            // the type's instance id at the same index, so it
                                            // shares those instances with the type.
                                            if (!((GARVILIO.CSharp.SymbolTable.Definition)ma.Definition).MembersDefinition_id.Contains(i))
                                            {
                                                ((GARVILIO.CSharp.SymbolTable.Definition)ma.Definition).MembersInstance_id.Add(
                                                    ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersInstance_id[key]);
                                                ((GARVILIO.CSharp.SymbolTable.Definition)ma.Definition).MembersDefinition_id.Add(
                                                    ((GARVILIO.CSharp.SymbolTable.Definition)typeRef.Definition).MembersDefinition_id[key]);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (Graph is ParamDecl && ((ParamDecl)Graph).Type != null)
                            {
                                // Parameters have no equal-length check. Each type member
                                // definition that is missing gets a fresh instance id, so the
                                // parameter's two lists grow together.
                                GARVILIO.CSharp.SymbolTable.Definition paramTypeDef = (GARVILIO.CSharp.SymbolTable.Definition)((ParamDecl)Graph).Type.Definition;
                                foreach (int i in paramTypeDef.MembersDefinition_id)
                                {
                                    if (!((GARVILIO.CSharp.SymbolTable.Definition)((ParamDecl)Graph).Definition).MembersDefinition_id.Contains(i))
                                    {
                                        ((GARVILIO.CSharp.SymbolTable.Definition)((ParamDecl)Graph).Definition).MembersDefinition_id.Add(i);
                                        ((GARVILIO.CSharp.SymbolTable.Definition)((ParamDecl)Graph).Definition).MembersInstance_id.Add(GeneralAST.defCount++);
                                    }
                                }
                            }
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
                // The visited markers used by UpdateClassMemberInsts and UpdateClassMemberDefs are
                // reset, so a later call walks each class again.
                VisitedClassesInst.Clear();
                VisitedClassesDefs.Clear();
                try
                {
                    // The last pass pushes member ids upward, from each declaration into the
                    // definition of its declared type.
                    for (int DefId = startDefId; DefId <= GeneralAST.AllSymbols.Count; DefId++)
                    {
                        try
                        {
                            CSharpGraph Graph = (CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[DefId]).SourceGraph;
                            if (Graph != null && Graph is IDeclaration)
                            {
                                GARVILIO.CSharp.SymbolTable.Definition currDef = ((IDeclaration)Graph).Definition as GARVILIO.CSharp.SymbolTable.Definition;
                                if (currDef != null && currDef.MembersDefinition_id != null && currDef.MembersDefinition_id.Count > 0)
                                {
                                    IDeclaration type = currDef.Type;
                                    if (type != null)
                                    {
                                        GARVILIO.CSharp.SymbolTable.Definition typeDef = type.Definition as GARVILIO.CSharp.SymbolTable.Definition;
                                        // Only types whose scope is an AssemblyScope and that
                                        // already have a member definition list receive members
                                        // here.
                                        if (typeDef != null && typeDef.Scope != null && typeDef.Scope is GARVILIO.CSharp.SymbolTable.AssemblyScope && typeDef.MembersDefinition_id != null)
                                        {
                                            for (int j = 0; j < currDef.MembersDefinition_id.Count; j++)
                                            {
                                                // Each member definition the type lacks is added
                                                // with a fresh instance id, which keeps the type's
                                                // two lists the same length as they grow.
                                                if (!typeDef.MembersDefinition_id.Contains(currDef.MembersDefinition_id[j]))
                                                {
                                                    typeDef.MembersDefinition_id.Add(currDef.MembersDefinition_id[j]);
                                                    typeDef.MembersInstance_id.Add(GeneralAST.defCount++);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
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
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            Log.Write("Exit PostResolve3");
        }


        /// <summary>
        /// Makes the instance list line up with the definition list by inserting fresh ids, or
        /// removes instance ids that do not appear among the definitions. It changes only the
        /// instances list, in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CorrelateMemberInstancesAndDefinitions(ArrayList definitions, ArrayList instances)
        {
            if (definitions != null && instances != null && definitions.Count > instances.Count)
            {
                // With no instances at all, one fresh id is appended for each definition. For
                // example, three definitions with defCount at 40 give the instances [40, 41, 42],
                // and defCount ends at 43.
                if (instances.Count == 0)
                {
                    foreach (int i in definitions)
                    {
                        instances.Add(GeneralAST.defCount++);
                    }
                    return;
                }
                else
                {
                    // If any existing instance id is missing from the definitions, the list is
                    // left as it is, because no alignment can be worked out.
                    foreach (int i in instances)
                    {
                        if (!definitions.Contains(i))
                        {
                            return;
                        }
                    }
                    // The walk goes through a copy because inserts change the live list. For
                    // definitions [3, 7, 9] and instances [7], defCount n: position 0 holds 3,
                    // which is not 7, so n is inserted and k becomes 1. Position 1 holds 7, which
                    // matches, so k becomes 2. The tail step then inserts n+1, giving [n, 7, n+1].
                    int k = 0;
                    ArrayList instanceClone = (ArrayList)instances.Clone();
                    foreach (int i in instanceClone)
                    {
                        // Fresh ids are inserted at k until the definition at k equals the current
                        // original instance id, so that id ends up at the same index as its
                        // matching definition.
                        while (k < definitions.Count && (int)definitions[k] != i)
                        {
                            instances.Insert(k, GeneralAST.defCount++);
                            k++;
                        }
                        // If the definitions run out before a match is found, the walk stops, and
                        // any remaining original ids stay after the inserted ones.
                        if (k == definitions.Count)
                            break;
                        k++;
                    }
                    // Any definitions left after the last match get fresh instance ids at the end.
                    if (instances.Count < definitions.Count)
                    {
                        for (int i = instances.Count; i < definitions.Count; i++)
                        {
                            instances.Insert(i, GeneralAST.defCount++);
                        }
                        return;
                    }
                }
            }
            else
            {
                // This branch runs when the definitions do not outnumber the instances. Every
                // instance id that is not also a definition id is removed.
                ArrayList instanceClone = (ArrayList)instances.Clone();
                foreach (int i in instanceClone)
                {
                    if (!definitions.Contains(i))
                    {
                        instances.Remove(i);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a class's member instance list: first the first base type's list, by recursion,
        /// then the instance ids of each field's first declarator. It returns the class
        /// definition's own MembersInstance_id. VisitedClassesInst is keyed by the class's first
        /// definition id, so it stops repeated walks and inheritance cycles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList UpdateClassMemberInsts(ClassDecl currDef)
        {
            ArrayList retval = new ArrayList();
            try
            {
                if (currDef == null || currDef.Definition == null)
                {
                    return retval;
                }
                else
                {
                    // A class already visited returns its current list as it stands. Inside a
                    // cycle, that list may still be only partly built.
                    if (VisitedClassesInst[((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).Definition_Id[0]] != null)
                    {
                        return ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id;
                    }
                    VisitedClassesInst[((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).Definition_Id[0]] = 1;
                    // Only the first entry in BaseTypes is followed. It is looked up in AllSymbols
                    // by its first definition id, and used only if its source graph is a
                    // ClassDecl.
                    if (currDef != null && currDef.BaseTypes != null && currDef.BaseTypes.Count > 0)
                    {
                        TypeRef baseTypeRef = currDef.BaseTypes[0];
                        if (baseTypeRef != null && baseTypeRef.Definition != null && ((GARVILIO.CSharp.SymbolTable.Definition)baseTypeRef.Definition).Definition_Id.Count > 0)
                        {
                            int id = (int)((GARVILIO.CSharp.SymbolTable.Definition)baseTypeRef.Definition).Definition_Id[0];
                            if (GeneralAST.AllSymbols[id] != null)
                            {
                                ClassDecl baseClassDef = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[id]).SourceGraph as ClassDecl;
                                if (baseClassDef != null)
                                {
                                    retval = UpdateClassMemberInsts(baseClassDef);
                                    ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberInstanceRange(retval);
                                }
                            }
                        }
                    }
                    // Only field declarations with at least one declarator that has a definition
                    // add to the list. Other member kinds are passed over.
                    foreach (MemberDecl member in currDef.Members)
                    {
                        if (member is FieldDecl && ((FieldDecl)member).Delcarators.Count > 0 && ((FieldDecl)member).Delcarators[0].Definition != null)
                        {
                            ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberInstanceRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).Instance_Id);
                            // When AllMembers is set, the field's own member instances are also
                            // added, so nested members show up on the class.
                            if (AllMembers)
                            {
                                ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberInstanceRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersInstance_id);
                                // The Final mask is compared with New. Fields whose masked
                                // attributes equal New skip the nested expansion below.
                                if ((member.Attributes & MemberAttributes.Final) != MemberAttributes.New)
                                {
                                    if (((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersInstance_id.Count == 0)
                                    {
                                        FieldDecl fieldDecl = member as FieldDecl;
                                        // A field that has no member instances yet, and whose type
                                        // is a class, gets its type's member list. The type's list
                                        // is built first if needed, through the same visited
                                        // guard.
                                        if (fieldDecl != null && fieldDecl.Type != null && fieldDecl.Type.Definition != null && fieldDecl.Type.Definition.SourceGraph is ClassDecl)
                                        {
                                            ArrayList clone = UpdateClassMemberInsts((ClassDecl)fieldDecl.Type.Definition.SourceGraph);
                                            for (int i = 0; i < clone.Count; i++)
                                            {
                                                // For each entry of the type's list that the class
                                                // does not already contain, one new id is read from
                                                // defCount and added to both the class and the field
                                                // declarator before defCount is incremented. The two
                                                // therefore share that id.
                                                if (!((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id.Contains(clone[i]))
                                                {
                                                    ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id.Add(GeneralAST.defCount);
                                                    ((GARVILIO.CSharp.SymbolTable.Definition)fieldDecl.Delcarators[0].Definition).MembersInstance_id.Add(GeneralAST.defCount++);
                                                }
                                            }
                                        }
                                    }
                                    // This appends the field's member instances again with a plain
                                    // AddRange, after any fresh ids have been added above.
                                    if (AllMembers)
                                    {
                                        ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id.AddRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersInstance_id);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            // The return sits outside the try, so the class's list is returned even after a logged
            // failure partway through.
            return ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id;
        }

        /// <summary>
        /// Mirrors UpdateClassMemberInsts for definition ids, with VisitedClassesDefs as the guard.
        /// The difference is that it reuses the existing definition ids of base classes and field
        /// types and never draws from defCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList UpdateClassMemberDefs(ClassDecl currDef)
        {
            ArrayList retval = new ArrayList();
            try
            {
                if (currDef == null || currDef.Definition == null)
                {
                    return retval;
                }
                else
                {
                    // As on the instance side, a class already visited returns its current
                    // definition list without walking it again.
                    if (VisitedClassesDefs[((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).Definition_Id[0]] != null)
                    {
                        return ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersDefinition_id;
                    }
                    VisitedClassesDefs[((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).Definition_Id[0]] = 1;
                    if (currDef != null && currDef.BaseTypes != null && currDef.BaseTypes.Count > 0)
                    {
                        TypeRef baseTypeRef = currDef.BaseTypes[0];
                        if (baseTypeRef != null && baseTypeRef.Definition != null && ((GARVILIO.CSharp.SymbolTable.Definition)baseTypeRef.Definition).Definition_Id.Count > 0)
                        {
                            int id = (int)((GARVILIO.CSharp.SymbolTable.Definition)baseTypeRef.Definition).Definition_Id[0];
                            if (GeneralAST.AllSymbols[id] != null)
                            {
                                ClassDecl baseClassDef = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[id]).SourceGraph as ClassDecl;
                                if (baseClassDef != null)
                                {
                                    retval = UpdateClassMemberDefs(baseClassDef);
                                    ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberDefinitionRange(retval);
                                }
                            }
                        }
                    }
                    // Each field's first declarator adds its Definition_Id entries to the class's
                    // member definitions.
                    foreach (MemberDecl member in currDef.Members)
                    {
                        if (member is FieldDecl && ((FieldDecl)member).Delcarators.Count > 0 && ((FieldDecl)member).Delcarators[0].Definition != null)
                        {
                            ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberDefinitionRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).Definition_Id);
                            // When AllMembers is set, the field's member definitions are appended
                            // with a plain AddRange, not the Add...Range helper used elsewhere.
                            if (AllMembers)
                            {
                                ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersDefinition_id.AddRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersDefinition_id);
                                if ((member.Attributes & MemberAttributes.Final) != MemberAttributes.New)
                                {
                                    if (((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersDefinition_id.Count == 0)
                                    {
                                        FieldDecl fieldDecl = member as FieldDecl;
                                        if (fieldDecl != null && fieldDecl.Type != null && fieldDecl.Type.Definition != null && fieldDecl.Type.Definition.SourceGraph is ClassDecl)
                                        {
                                            // The field type's member definitions are added to
                                            // both the class and the field declarator. This gives
                                            // the declarator a list for later passes to copy from.
                                            ArrayList clone = UpdateClassMemberDefs((ClassDecl)fieldDecl.Type.Definition.SourceGraph);
                                            ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberDefinitionRange(clone);
                                            ((GARVILIO.CSharp.SymbolTable.Definition)fieldDecl.Delcarators[0].Definition).AddMemberDefinitionRange(clone);
                                        }
                                    }
                                    // The field's member definitions are appended once more here,
                                    // now possibly including those just copied from its type.
                                    if (AllMembers)
                                    {
                                        ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersDefinition_id.AddRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersDefinition_id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            // As in the instance version, this returns the class's own MembersDefinition_id list
            // and not the local retval.
            return ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersDefinition_id;
        }

        /// <summary>
        /// Adds a member access's instance ids to the definition of the declaration it is accessed
        /// on, then walks up the chain. For a.b.c, the access .c adds its ids to a.b. The recursion
        /// then adds b's ids to a, and with AllMembers set those include c's ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResolveOneMemberInstance(MemberAccess curMemberAccess)
        {
            try
            {
                if (curMemberAccess != null && curMemberAccess.Target != null)
                {
                    IDeclaration targetDeclaration = null;
                    // The target is either a declaration directly, or one wrapped in parentheses
                    // or casts. Any other kind of target ends the method with nothing changed.
                    if (curMemberAccess.Target is IDeclaration)
                    {
                        targetDeclaration = (IDeclaration)curMemberAccess.Target;
                    }
                    else if (curMemberAccess.Target is SubExpr || curMemberAccess.Target is CastExpr)
                    {
                        // SubExpr and CastExpr layers are peeled off one at a time. Meeting any
                        // other expression, or running out, before a declaration is reached
                        // returns with nothing changed.
                        Expression target = curMemberAccess.Target;
                        while (target != null && !(target is IDeclaration))
                        {
                            if (target is SubExpr)
                            {
                                target = ((SubExpr)target).Expression;
                            }
                            else if (target is CastExpr)
                            {
                                target = ((CastExpr)target).Expression;
                            }
                            else
                            {
                                return;
                            }
                        }
                        if (target != null && target is IDeclaration)
                        {
                            targetDeclaration = (IDeclaration)target;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    // Both definitions must exist. The access's own instance ids always go into
                    // the target's member instances, and its member instances go in only when
                    // AllMembers is set.
                    if (targetDeclaration.Definition != null && curMemberAccess.Definition != null)
                    {
                        ((GARVILIO.CSharp.SymbolTable.Definition)targetDeclaration.Definition).AddMemberInstanceRange(((GARVILIO.CSharp.SymbolTable.Definition)curMemberAccess.Definition).Instance_Id);
                        if (AllMembers)
                        {
                            ((GARVILIO.CSharp.SymbolTable.Definition)targetDeclaration.Definition).AddMemberInstanceRange(((GARVILIO.CSharp.SymbolTable.Definition)curMemberAccess.Definition).MembersInstance_id);
                        }
                        // The walk continues through a target that is itself a member access, or
                        // through an indexer whose target is a member access, so the ids climb to
                        // the root of the chain.
                        if (targetDeclaration is MemberAccess)
                        {
                            ResolveOneMemberInstance((MemberAccess)targetDeclaration);
                        }
                        else if (targetDeclaration is IndexerRef && ((IndexerRef)targetDeclaration).Target is MemberAccess)
                        {
                            ResolveOneMemberInstance((MemberAccess)((IndexerRef)targetDeclaration).Target);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }
    }
}
