/*
 * Resolves the symbols gathered while parsing JavaScript into the C# symbol-table model, and
 * returns whether every one was bound directly by scope lookup. It first recomputes full names and
 * fills two shared indexes: FullNames, which maps symbol id to full name, and FullNamesHashTable,
 * which maps a full name to the ids that carry it. Two passes over SymbolTable follow, first for
 * TypeRef nodes and then for UnknownReference nodes. Each pass tries a scope lookup, then the
 * AllSymbolsIDByFirstName index, then the import list. A symbol that is still unbound gets a fresh
 * id or is placed in the global scope. PostResolveSymbols then runs, graph full names are synced
 * once more, and every index is emptied.
 */
namespace Belvelio.JavascriptParserToDom
{
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using D = Belvelio.Dom;
    using System;
    using S = GARVILIO.CSharp.SymbolTable;
    using System.Collections;
    using System.Reflection;
    using Belvelio.Common.Configuration;
    using GARVILIO.CSharp.Parse.Resolve;

    public partial class JavascriptAST : IAST
    {

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so the MethodInfo.GetCurrentMethod
        /// calls in the log lines report this method. The many nested try blocks mean a failing
        /// symbol is logged and skipped, and the method still returns a result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ResolveSymbols()
        {
            Log.Trace("enter ResolveSymbols");
            // Starts true and is set false whenever a definition is not found by plain scope
            // lookup, even if a later fallback binds it. It is also set false for any definition
            // whose node is neither a TypeRef nor an UnknownReference.
            bool isComplete = true;
            try
            {
                // Shared by both passes and reset for each definition; it is set once a fallback
                // search binds the current definition and ends the import loops.
                bool resolved = false;
                // Called before any full name is computed below, on the symbols from startDefId
                // on.
                GeneralResolveFunctions.MergeMembersOfPartialClasses(startDefId);
                try
                {
                    // AllSymbols is indexed by symbol id, and the bound is inclusive, so ids
                    // startDefId through Count are visited. Each symbol has its own try, so one
                    // failure skips only that symbol.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            S.Definition def = (S.Definition)GeneralAST.AllSymbols[i];
                            // The recomputed name is copied onto the graph node so that node and
                            // definition agree before FullNames is built from the node.
                            def.computeFullName();
                            if (
                                def.SourceGraph != null)
                            {
                                ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                            }

                        }
                        catch (Exception ex)
                        {
                            // Only logs the module, method name and exception; the loop moves on
                            // to the next id.
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                                + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                            + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }
                try
                {
                    // Global-scope entries get the same full-name refresh, whether or not they
                    // also sit in the id range above.
                    foreach (DictionaryEntry de in GeneralAST.GlobalScope.DefinitionTable)
                    {
                        try
                        {
                            S.Definition def = (S.Definition)de.Value;

                            // A null value in the global table is skipped rather than cast and
                            // used.
                            if (def != null)
                            {
                                def.computeFullName();
                                if (def.SourceGraph != null)
                                {
                                    ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                                + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                            + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }

                try
                {
                    // Builds FullNames[id], preferring the graph node's FullName and using the
                    // definition's own FullName only when there is no graph. Both passes below
                    // read these entries.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            if (((S.Definition)GeneralAST.AllSymbols[i]).SourceGraph != null)
                            {
                                FullNames[i] = ((CSharpGraph)((S.Definition)GeneralAST.AllSymbols[i]).SourceGraph).FullName;
                            }
                            else
                            {
                                FullNames[i] = ((S.Definition)GeneralAST.AllSymbols[i]).FullName;
                            }
                            // The Hashtable indexer returns null for a missing key, so each list
                            // is created on first sight and ids are appended in ascending order.
                            // For example, ids 12 and 40 both named "A.B" give
                            // FullNamesHashTable["A.B"] = [12, 40].
                            if (FullNamesHashTable[FullNames[i]] == null)
                            {
                                FullNamesHashTable[FullNames[i]] = new ArrayList();
                            }
                            ((ArrayList)FullNamesHashTable[FullNames[i]]).Add(i);
                        }
                        catch (Exception ex)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                            + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                            + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }

                // One progress step is taken per definition, so the stage size is the count of
                // SymbolTable.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                try
                {
                    // First pass: only definitions whose node is a TypeRef are bound here.
                    // UnknownReference nodes are left for the second pass.
                    foreach (S.IDefinition temp in SymbolTable)
                    {
                        S.Definition tempDef = (GARVILIO.CSharp.SymbolTable.Definition)temp;
                        try
                        {
                            Configuration.System_Phase.NextStep();

                            resolved = false;

                            S.Scope tempScope = tempDef.Scope;
                            // When the node opens a scope itself, lookup starts in the enclosing
                            // scope, outside the scope that node opens.
                            if (tempDef.SourceGraph is D.IScope)
                            {
                                tempScope = tempDef.Scope.EnclosingScope;
                            }

                            if (tempDef.SourceGraph is D.TypeRef)
                            {
                                S.Scope curScope = tempScope;
                                // The first match may be an overload group rather than a type. The
                                // loop below then climbs outward looking for a non-overloadable
                                // match of the same name.
                                S.Definition found = curScope.Lookup(tempDef.Name);

                                // Worked case: "Foo" is found as an overload group in the class
                                // scope, and the namespace scope holds a type Foo, so the type is
                                // used. If an outer scope has no entry, found becomes null. If the
                                // outermost scope is passed, the last overload group is kept.
                                while (found != null)
                                {
                                    if (found is S.OverloadableDefinition == false || curScope == null)
                                        break;
                                    curScope = curScope.EnclosingScope;
                                    if (curScope != null)
                                    {
                                        found = curScope.Lookup(tempDef.Name);
                                    }


                                }
                                //if the TypeRef is the type of a property declaration
                                //point to itself is wrong
                                if (found != null && found.SourceGraph != null && found.SourceGraph is D.PropertyDecl)
                                {
                                    D.PropertyDecl pd = found.SourceGraph as D.PropertyDecl;
                                    if (pd.Type.NodeId == ((CSharpGraph)tempDef.SourceGraph).NodeId)
                                    {
                                        // The self-match is discarded, so this definition goes to
                                        // the unresolved branch below.
                                        found = null;
                                    }
                                }
                                //if the TypeRef is the type of a filed declaration
                                //point to itself is wrong
                                else if (found != null && found.SourceGraph != null && found.SourceGraph is D.Declarator)
                                {
                                    D.Declarator dec = found.SourceGraph as D.Declarator;
                                    // A field's declaration is reached from its declarator two
                                    // parent links up, and each link is null-checked first.
                                    if (dec != null && dec._father != null && dec._father._father != null && dec._father._father is FieldDecl)
                                    {
                                        if (((FieldDecl)dec._father._father).Type.NodeId == ((CSharpGraph)tempDef.SourceGraph).NodeId)
                                        {
                                            found = null;
                                        }
                                    }
                                }

                                if (found != null)
                                {

                                    D.TypeRef typeRef = (D.TypeRef)tempDef.SourceGraph;
                                    // Binds the node to the match and copies the match's full name
                                    // onto the node.
                                    typeRef.Definition = found;

                                    typeRef.FullName = typeRef.Definition.FullName;

                                }
                                else
                                {
                                    isComplete = false;
                                    // Only a definition whose Id is still 0 goes through the index
                                    // and import searches. Any other id skips straight to the
                                    // scope placement further down.
                                    if (tempDef.Id == 0)
                                    {
                                        string str = tempDef.Name;
                                        // The whole name is tried first as a key in
                                        // AllSymbolsIDByFirstName.
                                        ArrayList value = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[str];
                                        if (value == null)
                                        {
                                            int begin = -1;
                                            int index = -1;
                                            // Finds the last dot. For "a.b.c", begin becomes 1,
                                            // then 3, and the next search returns -1, so the key
                                            // tried is "c". Because the test is "> 0", a dot at
                                            // position 0 does not count.
                                            while ((index = str.IndexOf(".", begin + 1)) > 0)
                                            {
                                                begin = index;
                                            }

                                            if (begin > 0)
                                            {
                                                value = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[str.Substring(begin + 1)]; //Make sure in most conditions e.g. a.b.c  the value is not null.
                                            }
                                        }
                                        if (value != null)
                                        {
                                            // A candidate must be named exactly this definition's
                                            // Name or FullName in FullNames, must live in another
                                            // scope, and is rejected when both sides belong to the
                                            // same class node.
                                            for (int i = 0; i < value.Count && !resolved; i++)
                                            {
                                                string fullname1 = (string)FullNames[value[i]];
                                                if (fullname1 != null)
                                                {
                                                    if (fullname1.Equals(tempDef.Name) || fullname1.Equals(tempDef.FullName))
                                                    {
                                                        if (tempDef.Scope != ((S.Definition)GeneralAST.AllSymbols[value[i]]).Scope)
                                                        {
                                                            // The candidate is accepted when any of these graphs
                                                            // or classes is missing, or when the two class node
                                                            // ids differ.
                                                            if (tempDef.SourceGraph == null || ((CSharpGraph)tempDef.SourceGraph).Class == null || GeneralAST.AllSymbols[value[i]] == null || (CSharpGraph)((S.Definition)GeneralAST.AllSymbols[value[i]]).SourceGraph == null || ((CSharpGraph)((S.Definition)GeneralAST.AllSymbols[value[i]]).SourceGraph).Class == null || ((CSharpGraph)tempDef.SourceGraph).Class.NodeId != ((CSharpGraph)((S.Definition)GeneralAST.AllSymbols[value[i]]).SourceGraph).Class.NodeId)
                                                            {
                                                                // Here the id lists are cloned onto the node's own
                                                                // definition object instead of binding the candidate
                                                                // object. A later Clear on one list therefore leaves
                                                                // the other unchanged.
                                                                D.TypeRef typeRef = (D.TypeRef)tempDef.SourceGraph;
                                                                ((S.Definition)typeRef.Definition).Definition_Id = (System.Collections.ArrayList)((S.Definition)GeneralAST.AllSymbols[value[i]]).Definition_Id.Clone();
                                                                ((S.Definition)typeRef.Definition).Instance_Id = (System.Collections.ArrayList)((S.Definition)GeneralAST.AllSymbols[value[i]]).Instance_Id.Clone();
                                                                ((S.Definition)typeRef.Definition).Id = ((S.Definition)GeneralAST.AllSymbols[value[i]]).Id;
                                                                resolved = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (!resolved)
                                        {
                                            // Each import builds a namespaced candidate name. With
                                            // alias "X", namespace "N.M" and name "X.Foo", space
                                            // is "N.M.Foo". With no alias, namespace "System" and
                                            // name "Foo", space is "System.Foo".
                                            ArrayList importList = GetNamespaceList(tempDef);
                                            for (int i = 0; i < importList.Count && !resolved; i++)
                                            {
                                                D.Import import = (D.Import)importList[i];
                                                string space = null;
                                                // The alias is only tested as a prefix. When the
                                                // name does not start with it, the import is treated
                                                // like one without an alias.
                                                if (import.Alias != null && tempDef.Name.IndexOf(import.Alias) == 0)
                                                {

                                                    space = import.Namespace + tempDef.Name.Substring(import.Alias.Length);
                                                }
                                                else if (import.Alias == null)
                                                {
                                                    space = import.Namespace + "." + tempDef.Name;
                                                }
                                                else
                                                {
                                                    space = import.Namespace + "." + tempDef.Name;
                                                }

                                                //resolve the unknown type and replace the typeref with type ref to the real type
                                                string name = tempDef.Name;
                                                // The index key is the last dotted segment, so
                                                // "Microsoft.XMLDOM" is looked up as "XMLDOM".
                                                if (name.Contains("."))
                                                {
                                                    string[] nameParticles = name.Split('.'); //e.g. Microsoft.XMLDOM
                                                    if (nameParticles.Length > 0)
                                                    {
                                                        name = nameParticles[nameParticles.Length - 1];
                                                    }
                                                }
                                                ArrayList candidates = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[name];
                                                if (candidates != null)
                                                {
                                                    for (int j = 0; j < candidates.Count && !resolved; j++)
                                                    {
                                                        string fullname1 = (string)FullNames[candidates[j]];
                                                        if (fullname1 != null)
                                                        {
                                                            // A candidate matches when its full name equals
                                                            // space or ends with "." plus space. For example,
                                                            // "Lib.System.Foo" matches space "System.Foo".
                                                            if (((S.Definition)GeneralAST.AllSymbols[candidates[j]]).FullName == space ||
                                                                ((S.Definition)GeneralAST.AllSymbols[candidates[j]]).FullName.EndsWith("." + space))
                                                            {

                                                                D.TypeRef typeRef = (D.TypeRef)tempDef.SourceGraph;
                                                                // Unlike the index branch above, this binds the
                                                                // candidate definition object itself.
                                                                typeRef.Definition = (S.Definition)GeneralAST.AllSymbols[candidates[j]];
                                                                resolved = true;
                                                                break;
                                                            }
                                                        }

                                                    }
                                                }
                                            }

                                        }
                                        if (!resolved)
                                        {
                                            // defCount is read and then incremented, so the
                                            // definition takes the current counter value as its
                                            // new id and is registered in AllSymbols under it.
                                            tempDef.Id = GeneralAST.defCount++;
                                            GeneralAST.AddSymbol(tempDef.Id, tempDef);


                                            // FullNames is keyed by id, so the new name goes under
                                            // the new id. ReplaceFullNameWithName checks the entry
                                            // under that id first.
                                            FullNames[tempDef.Id] = tempDef.FullName;
                                            if (tempDef.SourceGraph != null)
                                            {
                                                ((CSharpGraph)tempDef.SourceGraph).FullName = tempDef.FullName;
                                            }
                                            // The new symbol's definition and instance id lists
                                            // each record its own id.
                                            tempDef.AddNewDefinitionID(tempDef.Id);
                                            tempDef.AddNewInstanceID(tempDef.Id);

                                        }
                                    }
                                    // Reached for every definition not bound above, whether its Id
                                    // was nonzero or it was just registered with a fresh id.
                                    if (!resolved)
                                    {
                                        // Climbs from the enclosing scope to the nearest type
                                        // scope; null means the definition is not inside any type.
                                        S.Scope typeScope = tempDef.Scope.EnclosingScope;
                                        while (typeScope != null && !(typeScope is S.TypeScope))
                                        {
                                            typeScope = typeScope.EnclosingScope;
                                        }
                                        if (typeScope != null)
                                        {
                                            // Definition_Id is emptied before Go2Fathers is handed
                                            // the owning type's declaration. The definition moves
                                            // to global scope only if Go2Fathers leaves the list
                                            // empty.
                                            tempDef.Definition_Id.Clear();
                                            Go2Fathers((D.TypeDecl)((S.Definition)GeneralAST.AllSymbols[((S.TypeScope)typeScope).Definition.Id]).SourceGraph, tempDef);
                                            if (tempDef.Definition_Id.Count == 0)
                                            {
                                                tempDef.Scope = GeneralAST.GlobalScope;
                                                // The first definition with a given name becomes the
                                                // global entry and keeps its own id. Later
                                                // definitions with the same name copy that entry's
                                                // ids instead.
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(tempDef.Name))
                                                {
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(tempDef.Name, tempDef);
                                                    tempDef.Definition_Id.Add(tempDef.Id);
                                                }
                                                else
                                                {
                                                    CopyIdsFromGlobalDefinition(tempDef);
                                                }
                                                // The full name is recomputed for the new global
                                                // scope, and then the graph node's name is reduced
                                                // to the plain Name.
                                                tempDef.computeFullName();
                                                ReplaceFullNameWithName(tempDef);
                                            }
                                        }
                                        else
                                        {
                                            // Outside any type the definition goes straight to
                                            // global scope. Unlike the branch above, its own id is
                                            // not added to Definition_Id when it becomes the
                                            // global entry.
                                            tempDef.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(tempDef.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(tempDef.Name, tempDef);
                                            }
                                            else
                                            {
                                                CopyIdsFromGlobalDefinition(tempDef);
                                            }
                                            tempDef.computeFullName();
                                            ReplaceFullNameWithName(tempDef);
                                        }
                                    }
                                }


                            }
                            else if (!(tempDef.SourceGraph is D.UnknownReference))
                            { isComplete = false; }
                        }
                        catch (Exception exception)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                               + MethodInfo.GetCurrentMethod().Name + ": " + exception);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                        + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }
                // Second pass, with a fresh progress stage of the same size: only definitions
                // whose node is an UnknownReference are bound.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                try
                {
                    foreach (S.IDefinition temp in SymbolTable)
                    {
                        S.Definition tempDef = (GARVILIO.CSharp.SymbolTable.Definition)temp;

                        try
                        {
                            Configuration.System_Phase.NextStep();
                            resolved = false;

                            S.Scope tempScope = tempDef.Scope;
                            if (tempDef.SourceGraph is D.IScope)
                            {
                                tempScope = tempDef.Scope.EnclosingScope;
                            }

                            if (tempDef.SourceGraph is D.UnknownReference)
                            {
                                // A single lookup is made, without the outward climb past overload
                                // groups used for TypeRef nodes.
                                S.Definition found = tempScope.Lookup(tempDef.Name);
                                if (found != null && found.SourceGraph != null && found.SourceGraph is D.PropertyDecl)
                                {
                                    D.PropertyDecl pd = found.SourceGraph as D.PropertyDecl;
                                    if (pd.Type.NodeId == ((CSharpGraph)tempDef.SourceGraph).NodeId)
                                    {
                                        found = null;
                                    }
                                }
                                else if (found != null && found.SourceGraph != null && found.SourceGraph is D.Declarator)
                                {
                                    D.Declarator dec = found.SourceGraph as D.Declarator;
                                    // Besides a property's or field's own type, a match is also
                                    // dropped when this node is the declared type of a local
                                    // variable declaration holding that declarator.
                                    if (dec != null && dec._father != null && dec._father._father != null)
                                    {
                                        if (dec._father._father is FieldDecl)
                                        {
                                            if (((FieldDecl)dec._father._father).Type.NodeId == ((CSharpGraph)tempDef.SourceGraph).NodeId)
                                            {
                                                found = null;
                                            }
                                        }
                                        else if (dec._father._father is VariableDeclStmt && ((VariableDeclStmt)dec._father._father).Type.NodeId == ((CSharpGraph)tempDef.SourceGraph).NodeId)
                                        {
                                            found = null;
                                        }
                                    }
                                }
                                if (found != null)
                                {
                                    D.UnknownReference type = (D.UnknownReference)tempDef.SourceGraph;
                                    // The full name is taken from the node's current definition
                                    // before any of its ids are changed below.
                                    type.FullName = type.Definition.FullName;
                                    // For an overload group, Definition_Id is replaced with the id
                                    // of each overload, in the group's order.
                                    if (found is S.OverloadableDefinition)
                                    {
                                        ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).Definition_Id.Clear();
                                        for (int i = 0; i < ((S.OverloadableDefinition)found).Definitions.Count; i++)
                                        {
                                            ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).Definition_Id.Add(((S.OverloadableDefinition)found).Definitions[i].Id);
                                        }
                                        // When the node belongs to a ClassDecl, Go2Children is
                                        // also run with that class and this definition.
                                        if (tempDef != null && tempDef.SourceGraph != null && ((D.CSharpGraph)tempDef.SourceGraph).Class != null
                                            && ((D.CSharpGraph)tempDef.SourceGraph).Class is D.ClassDecl)
                                        {
                                            Go2Children((Belvelio.Dom.ClassDecl)((D.CSharpGraph)tempDef.SourceGraph).Class, tempDef);
                                        }
                                    }
                                    else
                                    {
                                        // For a single match, the node's definition takes over the
                                        // match's name, ids, member id lists and scope, and its
                                        // full name is recomputed for that scope.
                                        if (((GARVILIO.CSharp.SymbolTable.Definition)type.Definition) != null)
                                        {
                                            ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).Name = found.Name;
                                        }
                                        ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).Id = found.Id;
                                        ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).Instance_Id = found.Instance_Id;
                                        ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).Definition_Id = found.Definition_Id;
                                        ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).MembersDefinition_id = found.MembersDefinition_id;
                                        ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).MembersInstance_id = found.MembersInstance_id;
                                        ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).Scope = found.Scope;
                                        ((GARVILIO.CSharp.SymbolTable.Definition)type.Definition).computeFullName();
                                    }

                                }
                                else
                                {
                                    // The failed direct lookup marks the result incomplete even if
                                    // the import search below binds it.
                                    isComplete = false;

                                    if (!resolved)
                                    {
                                        if (!resolved)
                                        {
                                            ArrayList importList = GetNamespaceList(tempDef);
                                            for (int i = 0; i < importList.Count && !resolved; i++)
                                            {
                                                D.Import import = (D.Import)importList[i];
                                                string space = null;
                                                if (import.Alias != null && tempDef.Name.IndexOf(import.Alias) == 0)
                                                {

                                                    space = import.Namespace + tempDef.Name.Substring(import.Alias.Length);
                                                }
                                                else if (import.Alias == null)
                                                {
                                                    space = import.Namespace + "." + tempDef.Name;
                                                }
                                                else
                                                {
                                                    space = import.Namespace + "." + tempDef.Name;
                                                }

                                                //resolve the unknown type and replace the typeref with type ref to the real type

                                                ArrayList value = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[tempDef.Name];
                                                // Here the index key is the whole name, not its last
                                                // dotted segment as in the first pass.
                                                if (value != null)
                                                {
                                                    for (int j = 0; j < value.Count; j++)
                                                    {
                                                        string fullname1 = ((S.Definition)GeneralAST.AllSymbols[value[j]]).FullName;

                                                        // The candidate matches when its full name equals
                                                        // space, or when space sits at the end of it right
                                                        // after a '.' and the candidate is not this
                                                        // definition. For space "N.Foo", "A.N.Foo" matches:
                                                        // IndexOf is 2, which equals 7 - 5, and the
                                                        // character at 1 is '.'. "AN.Foo" fails the dot
                                                        // test.
                                                        if (fullname1 == space ||
                                                            (fullname1.IndexOf(space) > 0 && (fullname1.IndexOf(space) == fullname1.Length - space.Length) && tempDef.Id != (int)value[j] && fullname1[fullname1.IndexOf(space) - 1] == '.')
                                                            )
                                                        {


                                                            D.UnknownReference unKnow = (D.UnknownReference)tempDef.SourceGraph;
                                                            // The unknown reference is bound to the candidate
                                                            // object itself, and the break ends this candidate
                                                            // loop; the import loop stops on its !resolved test.
                                                            unKnow.Definition = (S.Definition)GeneralAST.AllSymbols[value[j]];
                                                            resolved = true;
                                                            break;
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                        if (!resolved)
                                        {
                                            // Unlike the first pass, the new id gets no FullNames
                                            // entry and no instance id; only Definition_Id records
                                            // it.
                                            tempDef.Id = GeneralAST.defCount++;
                                            GeneralAST.AddSymbol(tempDef.Id, tempDef);
                                            tempDef.AddNewDefinitionID(tempDef.Id);

                                        }

                                    }
                                    if (!resolved)
                                    {
                                        S.Scope typeScope = tempDef.Scope.EnclosingScope;
                                        while (typeScope != null && !(typeScope is S.TypeScope))
                                        {
                                            typeScope = typeScope.EnclosingScope;
                                        }
                                        if (typeScope != null)
                                        {
                                            // The first id is saved before Definition_Id is
                                            // cleared, so it can be restored if this definition
                                            // becomes the global entry. An empty list throws here,
                                            // and the per-definition catch logs it.
                                            int firstDefinitionId = (int)tempDef.Definition_Id[0];
                                            tempDef.Definition_Id.Clear();
                                            Go2Fathers((D.TypeDecl)((S.Definition)GeneralAST.AllSymbols[((S.TypeScope)typeScope).Definition.Id]).SourceGraph, tempDef);
                                            if (tempDef.Definition_Id.Count == 0)
                                            {
                                                tempDef.Scope = GeneralAST.GlobalScope;
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(tempDef.Name))
                                                {
                                                    // Restores the saved first id, not the definition's
                                                    // own id, on the new global entry.
                                                    tempDef.Definition_Id.Add(firstDefinitionId);
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(tempDef.Name, tempDef);
                                                }
                                                else
                                                {
                                                    CopyIdsFromGlobalDefinition(tempDef);
                                                }
                                                tempDef.computeFullName();
                                                ReplaceFullNameWithName(tempDef);
                                            }
                                        }
                                        else
                                        {
                                            // Outside any type the definition goes straight to
                                            // global scope, sharing ids with an existing global
                                            // entry of the same name.
                                            tempDef.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(tempDef.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(tempDef.Name, tempDef);
                                            }
                                            else
                                            {
                                                CopyIdsFromGlobalDefinition(tempDef);
                                            }
                                            tempDef.computeFullName();
                                            ReplaceFullNameWithName(tempDef);
                                        }
                                    }
                                }
                            }
                            else if (!(tempDef.SourceGraph is D.TypeRef))
                            {
                                // A node that is neither kind is flagged in both passes; flagging
                                // twice changes nothing.
                                isComplete = false; }
                        }
                        catch (Exception ex)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                                + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                        + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }


                try
                {
                    // Runs after both passes; a failure here is logged and the final name sync
                    // below still runs.
                    PostResolveSymbols();
                }
                catch (Exception ex)
                {
                    Log.Write(System.Reflection.MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }

                try
                {
                    // For each definition in AllSymbols in this range, including any added above,
                    // this sets the graph name back to def.FullName. That overwrites the name
                    // ReplaceFullNameWithName set. Unlike the earlier loops there is no per-symbol
                    // try, so the first exception ends this loop.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        S.Definition def = (S.Definition)GeneralAST.AllSymbols[i];
                        if (def.SourceGraph != null)
                        {
                            ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                        }

                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->"
                        + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }
            }
            catch (Exception ex)
            {
                // Catches anything the inner blocks let through, so the cleanup below always runs.
                Log.Write(System.Reflection.MethodInfo.GetCurrentMethod().Name + ": " + ex);
            }

            // Each index is cleared and then replaced with a new empty instance, so any later use
            // of these indexes sees them empty. AllSymbolsIDByFirstName is shared on GeneralAST,
            // so other readers see it emptied too.
            namespaceList.Clear();
            namespaceList = new SortedList();
            GeneralAST.AllSymbolsIDByFirstName.Clear();
            GeneralAST.AllSymbolsIDByFirstName = new Hashtable();
            FullNames.Clear();
            FullNames = new SortedList();
            FullNamesArray.Clear();
            FullNamesArray = new SortedList();
            FullNamesHashTable.Clear();
            FullNamesHashTable = new Hashtable();
            // The cached collection may be null, so it is only cleared when present.
            if (cached != null)
            {
                cached.Clear();
            }
            // Runs the garbage collector four times in a row after the large indexes were
            // replaced.
            System.GC.Collect();
            System.GC.Collect();
            System.GC.Collect();
            System.GC.Collect();
            Log.Trace("exit ResolveSymbols");
            // True only if every definition was a TypeRef or UnknownReference bound by direct
            // scope lookup in its pass.
            return isComplete;
        }

        /// <summary>
        /// Copies both id lists from the global-scope entry with the same Name. Callers reach this
        /// only after ContainsKey found that entry.
        /// </summary>
        private void CopyIdsFromGlobalDefinition(S.Definition def)
        {
            S.Definition globalDef = (S.Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name];
            // Clone gives this definition its own lists, so a later Clear on it leaves the global
            // entry's lists unchanged.
            def.Definition_Id = (ArrayList)globalDef.Definition_Id.Clone();
            def.Instance_Id = (ArrayList)globalDef.Instance_Id.Clone();
        }

        private void ReplaceFullNameWithName(S.Definition def)
        {
            // Without a graph node nothing is changed, not even FullNames.
            if (def.SourceGraph == null)
            {
                return;
            }
            CSharpGraph graph = (CSharpGraph)def.SourceGraph;
            string oldFullName = graph.FullName;
            // The graph keeps only the plain Name. For example, a node named "N.Foo" becomes
            // "Foo".
            graph.FullName = def.Name;
            // The FullNames entry under the definition's own id, which a fresh symbol just wrote, is checked first;
            // otherwise the first id stored for the old name gets updated. FullNamesHashTable is
            // not updated, so it still holds the old name as a key.
            if ((string)FullNames[def.Id] == oldFullName)
            {
                // A fresh symbol's own entry holds the old name, so that entry is updated in
                // place.
                FullNames[def.Id] = def.Name;
            }
            else
            {
                // For example, old name "N.Foo" with ids [12, 40] sets FullNames[12] to "Foo", and
                // the entry under 40 still reads "N.Foo".
                ArrayList ids = (ArrayList)FullNamesHashTable[oldFullName];
                if (ids != null && ids.Count > 0)
                {
                    FullNames[ids[0]] = def.Name;
                }
            }
        }

    }

}
