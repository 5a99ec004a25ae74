/*
 * Binds the names collected in SymbolTable to definitions in the shared GeneralAST tables and
 * reports whether plain scope lookup bound them. The method first recomputes full names for
 * definitions from startDefId upward and for the global definition table. It then builds two
 * indexes: FullNames, from id to full name, and FullNamesHashTable, from full name to the ids that
 * carry it. A first pass over SymbolTable handles TypeRef nodes and a second handles
 * UnknownReference nodes; each tries scope lookup, then searches by name index or imports, and may
 * give the entry a new id or move it to the global scope. PostResolveSymbols then runs, full names
 * are copied onto graph nodes again, and the indexes and GeneralAST.AllSymbolsIDByFirstName are
 * emptied.
 */
using System;
using System.Collections;
using GARVILIO.CSharp;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse.Resolve;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Belvelio.PerlParserToDom
{
    public partial class PerlAST : IAST
    {
        /// <summary>
        /// Resolve symbols
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ResolveSymbols()
        {
            // Returns true only when every entry in SymbolTable was found by scope lookup in both
            // passes. Any definition that is neither a TypeRef nor an UnknownReference also sets
            // the result to false. Errors are logged and never thrown, so callers see only this
            // flag.
            Log.Trace("enter ResolveSymbols");
            // Once false, this flag never returns to true. The name-index and import fallbacks
            // below may still bind an entry that scope lookup missed, but they leave the flag
            // false.
            bool resolved = true;

            // Exceptions from every stage are caught either by an inner catch or by the outer
            // catch, so the index cleanup after this block still runs when a stage fails.
            try
            {
                // Runs before any full name is computed, with the same startDefId that bounds the
                // id loops below.
                GeneralResolveFunctions.MergeMembersOfPartialClasses(this.startDefId);

                //All the symbol table information will be in GeneralAST.AllSymbols
                try
                {
                    // Walks ids from startDefId up to and including AllSymbols.Count; the id loops
                    // in this method never touch ids below startDefId. Each id has its own try, so
                    // an entry that fails to cast or compute is logged and the walk continues with
                    // the next id.
                    for (int i = this.startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            Definition def = (Definition)GeneralAST.AllSymbols[i];
                            def.computeFullName();
                            // A definition without a graph node keeps its name only on itself; the
                            // FullNames fill below then falls back to Definition.FullName.
                            if (def.SourceGraph != null)
                                ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                        }
                        catch (Exception ex)
                        {
                            // Log entries carry the module, the method name and the exception
                            // text; every catch here uses this form except the two that log the
                            // method name alone.
                            Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
                        }
                    }
                }
                catch (Exception x)
                {
                    // Only a failure outside the per-id try, such as reading AllSymbols.Count,
                    // reaches this catch, and it ends the whole walk.
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                }

                // Definitions reachable through GlobalScope.DefinitionTable get their full names
                // recomputed too, whatever their id.
                try
                {
                    //All the symbol table information will be in GeneralAST.GlobalScope also
                    foreach (DictionaryEntry file in GeneralAST.GlobalScope.DefinitionTable)
                    {
                        try
                        {
                            // Casting null succeeds, so a null value in the table passes the cast
                            // and is skipped by the check below.
                            Definition def = (Definition)file.Value;
                            if (def != null)
                            {
                                def.computeFullName();
                                if (def.SourceGraph != null)
                                    ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                            }
                        }
                        catch (Exception x)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                        }
                    }
                }
                catch (Exception x)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                }

                try
                {
                    // Builds the two indexes that both passes read. The name comes from the graph
                    // node when one exists, otherwise from the definition.
                    for (int i = this.startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                        try
                        {
                            if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph != null)
                            {
                                FullNames[i] = ((CSharpGraph)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).FullName;
                            }
                            else
                                FullNames[i] = ((Definition)GeneralAST.AllSymbols[i]).FullName;
                            // A name seen for the first time gets a new list, and ids are appended
                            // in loop order. If ids 5 and 9 both carry A.B, FullNames[5] and
                            // FullNames[9] hold A.B and FullNamesHashTable[A.B] holds [5, 9]. A
                            // null full name is stored in FullNames, then throws as a hashtable
                            // key, so that id is logged and left out of the name index.
                            if (FullNamesHashTable[FullNames[i]] == null)
                                FullNamesHashTable[FullNames[i]] = new System.Collections.ArrayList();
                            ((System.Collections.ArrayList)FullNamesHashTable[FullNames[i]]).Add(i);
                        }
                        catch (Exception x)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                        }
                }
                catch (Exception x)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                }

                // Opens a stage sized to SymbolTable.Count. NextStep is called once at the top of
                // each entry's try, so the steps match the entries even when an entry's processing
                // throws after that point.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);

                //Search for the type's declaration
                try
                {
                    // First pass: only entries whose graph node is a TypeRef are processed, and
                    // UnknownReference entries pass through untouched. The cast on the next line
                    // sits outside the per-entry try, so an entry that is not a Definition ends
                    // the whole pass through the outer catch.
                    foreach (IDefinition def in SymbolTable)
                    {
                        Definition t = (Definition)def;
                        try
                        {
                            Configuration.System_Phase.NextStep();

                            //get the scope of the type definition
                            Scope tScope = t.Scope;
                            // When the graph node is itself a scope, lookup starts from the
                            // enclosing scope of t.Scope. If that enclosing scope is null, the
                            // lookup throws, and the entry is logged and skipped.
                            if (t.SourceGraph is Belvelio.Dom.IScope)
                                tScope = t.Scope.EnclosingScope;

                            if (t.SourceGraph is Belvelio.Dom.TypeRef)
                            {
                                try
                                {
                                    Belvelio.Dom.TypeRef typeRef = (Belvelio.Dom.TypeRef)t.SourceGraph;

                                    Scope tmpScope = tScope;
                                    // Overloadable results are passed over by moving out one scope
                                    // at a time. The search stops at the first non-overloadable
                                    // definition, or at the end of the chain with searchDef null.
                                    // For example, if the class scope maps the name to an
                                    // OverloadableDefinition and the namespace scope maps it to a
                                    // type, the type is used.
                                    Definition searchDef = tmpScope.Lookup(t.Name);
                                    while (searchDef != null && tmpScope != null && searchDef is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                    {
                                        tmpScope = tmpScope.EnclosingScope;
                                        if (tmpScope != null)
                                            searchDef = tmpScope.Lookup(t.Name);
                                        else
                                            searchDef = null;
                                    }

                                    // A property whose declared type node is this very TypeRef is
                                    // rejected. With Color Color { get; }, the TypeRef Color looks
                                    // up Color, finds the property, and sees that the property's
                                    // Type has this node's NodeId, so searchDef becomes null.
                                    // Because NodeId equality is the test, only the property's own
                                    // type reference is affected.
                                    if (searchDef != null &&
                                        searchDef.SourceGraph != null &&
                                        searchDef.SourceGraph is Belvelio.Dom.PropertyDecl)
                                    {
                                        Belvelio.Dom.PropertyDecl propDecl = searchDef.SourceGraph as Belvelio.Dom.PropertyDecl;
                                        if (propDecl.Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                            searchDef = null;
                                    }
                                    else if (searchDef != null &&
                                        searchDef.SourceGraph != null &&
                                        searchDef.SourceGraph is Belvelio.Dom.Declarator)
                                    {
                                        Belvelio.Dom.Declarator declarator = searchDef.SourceGraph as Belvelio.Dom.Declarator;
                                        // The same rejection applies to a field: the declarator's
                                        // grandparent must be a FieldDecl whose Type node is this
                                        // TypeRef. If any parent link is missing, the check is
                                        // skipped and the definition is kept.
                                        if (declarator != null && declarator._father != null && declarator._father._father != null && declarator._father._father is Belvelio.Dom.FieldDecl)
                                        {
                                            if (((Belvelio.Dom.FieldDecl)declarator._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                                searchDef = null;
                                        }
                                    }

                                    // A surviving definition binds the reference and gives it the
                                    // definition's full name; nothing else about t changes on this
                                    // path.
                                    if (searchDef != null)
                                    {
                                        typeRef.Definition = searchDef;
                                        typeRef.FullName = typeRef.Definition.FullName;
                                    }
                                    else
                                    {
                                        resolved = false;
                                        // Records whether a fallback below has bound the
                                        // reference. It stops both candidate loops and decides
                                        // whether t gets a new id and goes through scope repair.
                                        bool markmarxTypeRefNameContains = false;
                                        // Only entries whose Id is 0 go through the name-index and
                                        // import searches and may get a fresh id. An unbound entry
                                        // with any other Id goes straight to scope repair.
                                        if (t.Id == 0)
                                        {
                                            string symbolName = t.Name;

                                            // Candidates are first looked up in
                                            // AllSymbolsIDByFirstName under the name as written.
                                            // If that key is missing, the part after the last dot
                                            // is tried instead.
                                            ArrayList performence1 = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[symbolName];
                                            if (performence1 == null)
                                            {
                                                int sl = -1;
                                                int CurrentPos = -1;

                                                // Finds the last dot: for A.B.C, IndexOf returns 1,
                                                // then 3, then -1, which leaves sl at 3 and the
                                                // retry key C. A name with no dot leaves sl at -1. A
                                                // name that starts with a dot stops at once because
                                                // IndexOf returns 0, so it gets no retry either.
                                                while ((CurrentPos = symbolName.IndexOf('.', sl + 1)) > 0)
                                                { sl = CurrentPos; }

                                                if (sl > 0)
                                                {
                                                    performence1 = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[symbolName.Substring(sl + 1)];
                                                }
                                            }

                                            if (performence1 != null)
                                            {
                                                // A candidate id matches when its FullNames entry
                                                // equals t.Name or t.FullName, it lives in a
                                                // different scope from t, and either side lacks
                                                // class information or the two nodes' classes differ
                                                // by NodeId. The loop stops at the first match.
                                                for (int i = 0; i < performence1.Count && !markmarxTypeRefNameContains; i++)
                                                {
                                                    // FullNames is keyed by id, so a candidate id with
                                                    // no entry reads as null and is skipped.
                                                    string fullName = (string)FullNames[(int)performence1[i]];
                                                    if (fullName != null)
                                                    {
                                                        int index = fullName.IndexOf(t.Name);
                                                        if (fullName.Equals(t.Name) || fullName.Equals(t.FullName))
                                                            if (t.Scope != ((Definition)GeneralAST.AllSymbols[(int)performence1[i]]).Scope)
                                                                if (t.SourceGraph == null || ((CSharpGraph)t.SourceGraph).Class == null || ((Definition)GeneralAST.AllSymbols[(int)performence1[i]]) == null
                                                                    || ((CSharpGraph)((Definition)(GeneralAST.AllSymbols[(int)performence1[i]])).SourceGraph) == null ||
                                                                    ((CSharpGraph)((Definition)(GeneralAST.AllSymbols[(int)performence1[i]])).SourceGraph).Class == null ||
                                                                    ((CSharpGraph)t.SourceGraph).Class.NodeId != ((CSharpGraph)((Definition)(GeneralAST.AllSymbols[(int)performence1[i]])).SourceGraph).Class.NodeId)
                                                                {
                                                                    // The candidate's id lists are cloned, so later
                                                                    // edits to either definition's lists do not reach
                                                                    // the other, and its Id is copied as well. The
                                                                    // reference keeps its own definition object and does
                                                                    // not point at the candidate.
                                                                    Belvelio.Dom.TypeRef matchedRef = (Belvelio.Dom.TypeRef)t.SourceGraph;
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)matchedRef.Definition).Definition_Id = (System.Collections.ArrayList)((Definition)GeneralAST.AllSymbols[(int)performence1[i]]).Definition_Id.Clone();
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)matchedRef.Definition).Instance_Id = (System.Collections.ArrayList)((Definition)GeneralAST.AllSymbols[(int)performence1[i]]).Instance_Id.Clone();
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)matchedRef.Definition).Id = ((Definition)GeneralAST.AllSymbols[(int)performence1[i]]).Id;
                                                                    markmarxTypeRefNameContains = true;
                                                                    break;
                                                                }
                                                    }
                                                }
                                            }

                                            // Second fallback: the imports returned for t are
                                            // tried in order until one yields a match.
                                            if (!markmarxTypeRefNameContains)
                                            {
                                                ArrayList importList = this.GetNamespaceList(t);

                                                for (int j = 0; j < importList.Count && !markmarxTypeRefNameContains; j++)
                                                {
                                                    String fullName;

                                                    Belvelio.Dom.Import imp = ((Belvelio.Dom.Import)importList[j]);
                                                    // When t.Name starts with the import's alias, the
                                                    // alias text is replaced by the namespace, so alias
                                                    // X for Foo.Bar turns X.Baz into Foo.Bar.Baz. Every
                                                    // other case, with or without an alias, prefixes the
                                                    // namespace and a dot, so Baz under Foo.Bar becomes
                                                    // Foo.Bar.Baz.
                                                    if (imp.Alias != null && t.Name.IndexOf(imp.Alias) == 0)
                                                    {
                                                        fullName = imp.Namespace + t.Name.Substring(imp.Alias.Length);
                                                    }
                                                    else if (imp.Alias == null)
                                                    {
                                                        fullName = imp.Namespace + "." + t.Name;
                                                    }
                                                    else
                                                    {
                                                        fullName = imp.Namespace + "." + t.Name;
                                                    }

                                                    // Candidates are looked up by the last segment of
                                                    // t.Name, so A.B.C searches under C; a name without
                                                    // dots is used whole.
                                                    String s = t.Name;
                                                    if (s.Contains("."))
                                                    {
                                                        var list = s.Split('.');
                                                        if (list.Length > 0)
                                                        {
                                                            s = list[list.Length - 1];
                                                        }
                                                    }

                                                    ArrayList performence = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[s];
                                                    if (performence != null)
                                                    {
                                                        for (int i = 0; i < performence.Count && !markmarxTypeRefNameContains; i++)
                                                        {
                                                            // The FullNames entry is only checked for null here;
                                                            // the comparison below reads the candidate's
                                                            // Definition.FullName instead.
                                                            string fullName2 = (string)FullNames[performence[i]];
                                                            if (fullName2 != null)
                                                            {
                                                                // A candidate matches when its full name equals the
                                                                // built name or ends with a dot followed by it, so
                                                                // Foo.Bar.Baz also matches Root.Foo.Bar.Baz.
                                                                if (((Definition)GeneralAST.AllSymbols[(int)performence[i]]).FullName == fullName ||
                                                                    ((Definition)GeneralAST.AllSymbols[(int)performence[i]]).FullName.EndsWith("." + fullName))
                                                                {
                                                                    Belvelio.Dom.TypeRef matchedRef = (Belvelio.Dom.TypeRef)t.SourceGraph;
                                                                    // Unlike the first fallback, this one points the
                                                                    // reference at the candidate definition itself
                                                                    // instead of copying ids into the reference's own
                                                                    // definition.
                                                                    matchedRef.Definition = (Definition)GeneralAST.AllSymbols[(int)performence[i]];
                                                                    markmarxTypeRefNameContains = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Nothing matched, so t becomes a new symbol. The
                                            // post-increment hands t the current counter value and
                                            // advances it, so the next new symbol gets the
                                            // following id.
                                            if (!markmarxTypeRefNameContains)
                                            {
                                                t.Id = GeneralAST.defCount++;
                                                GeneralAST.AddSymbol(t.Id, t);
                                                // FullNames gets the new id as its key, so this key
                                                // is the highest one.
                                                FullNames[t.Id] = t.FullName;
                                                if (t.SourceGraph != null)
                                                    ((CSharpGraph)t.SourceGraph).FullName = t.FullName;
                                                t.AddNewDefinitionID(t.Id);
                                                t.AddNewInstanceID(t.Id);
                                            }
                                        }
                                        // Scope repair for every entry still unbound, with or
                                        // without a new id. It looks for the nearest enclosing
                                        // TypeScope and passes that type's declaration and t to
                                        // Go2Fathers; the count check afterwards decides where t
                                        // ends up.
                                        if (!markmarxTypeRefNameContains)
                                        {
                                            // The walk starts at the enclosing scope of t.Scope,
                                            // not at t.Scope itself, and climbs until it reaches a
                                            // TypeScope or the top of the chain.
                                            Scope typeScope = t.Scope.EnclosingScope;
                                            while ((typeScope != null) && !(typeScope is TypeScope))
                                                typeScope = typeScope.EnclosingScope;
                                            if (typeScope != null)
                                            {
                                                // The ids are cleared first so that, after
                                                // Go2Fathers, an empty list means nothing was found
                                                // for t in that type.
                                                t.Definition_Id.Clear();
                                                try
                                                {
                                                    // The declaration is reached through the type
                                                    // scope's definition id in AllSymbols. A failed cast
                                                    // or lookup is logged here and treated like an empty
                                                    // result, which moves t to the global scope.
                                                    Go2Fathers((Belvelio.Dom.TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)typeScope).Definition.Id]).SourceGraph, t);
                                                }
                                                catch (Exception x)
                                                {
                                                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                                                }
                                                if (t.Definition_Id.Count == 0)
                                                {
                                                    // With nothing found in the type, t moves to the
                                                    // global scope. The first definition registered
                                                    // under a name owns the table entry and gets t.Id as
                                                    // its only definition id.
                                                    t.Scope = GeneralAST.GlobalScope;
                                                    if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(t.Name))
                                                    {
                                                        GeneralAST.GlobalScope.DefinitionTable.Add(t.Name, t);
                                                        t.Definition_Id.Add(t.Id);
                                                    }
                                                    else
                                                    {
                                                        // A later entry with the same name takes cloned
                                                        // copies of the owner's lists, so it resolves to the
                                                        // same ids without sharing list objects with the
                                                        // owner.
                                                        t.Definition_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Definition_Id.Clone();
                                                        t.Instance_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Instance_Id.Clone();
                                                    }
                                                    // The full name is recomputed for the new global
                                                    // scope.
                                                    t.computeFullName();
                                                    if (t.SourceGraph != null)
                                                    {
                                                        // The node's previous full name is read before it is
                                                        // overwritten with the bare t.Name, because the
                                                        // FullNames update below needs the old value to find
                                                        // the entry.
                                                        string oldFullName = ((CSharpGraph)t.SourceGraph).FullName;
                                                        ((CSharpGraph)t.SourceGraph).FullName = t.Name;

                                                        // If the FullNames entry under t's own id still holds
                                                        // the old name, it is updated directly. Otherwise
                                                        // only the first id listed under the old name is
                                                        // rewritten, because the loop body ends with break.
                                                        if (FullNames[t.Id] != null && FullNames[t.Id].ToString() == oldFullName)
                                                            FullNames[t.Id] = t.Name;
                                                        else
                                                        {
                                                            int pp = 0;
                                                            // For example, if old name A.B lists [5, 9],
                                                            // FullNames[5] becomes t.Name and FullNames[9] keeps
                                                            // A.B. FullNamesHashTable itself is not updated, so
                                                            // it still lists both ids under A.B.
                                                            while (FullNamesHashTable[oldFullName] != null && pp < ((System.Collections.ArrayList)FullNamesHashTable[oldFullName]).Count)
                                                            {
                                                                FullNames[((System.Collections.ArrayList)FullNamesHashTable[oldFullName])[pp]] = t.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                typeScope = t.Scope.EnclosingScope;
                                                while ((typeScope != null) && !(typeScope is TypeScope))
                                                    typeScope = typeScope.EnclosingScope;
                                                if (typeScope != null)
                                                {
                                                    t.Definition_Id.Clear();
                                                    Go2Fathers((Belvelio.Dom.TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)typeScope).Definition.Id]).SourceGraph, t);
                                                    if (t.Definition_Id.Count == 0)
                                                    {
                                                        t.Definition_Id.Add(t.Id);
                                                        t.Scope = GeneralAST.GlobalScope;
                                                        if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(t.Name))
                                                        {
                                                            GeneralAST.GlobalScope.DefinitionTable.Add(t.Name, t);
                                                        }
                                                        else
                                                        {
                                                            t.Definition_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Definition_Id.Clone();
                                                            t.Instance_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Instance_Id.Clone();
                                                        }
                                                        t.computeFullName();
                                                        if (t.SourceGraph != null)
                                                        {
                                                            string oldFullName = ((CSharpGraph)t.SourceGraph).FullName;
                                                            ((CSharpGraph)t.SourceGraph).FullName = t.Name;

                                                            if (FullNames[t.Id] != null && FullNames[t.Id].ToString() == oldFullName)
                                                                FullNames[t.Id] = t.Name;
                                                            else
                                                            {
                                                                int pp = 0;
                                                                while (FullNamesHashTable[oldFullName] != null && pp < ((System.Collections.ArrayList)FullNamesHashTable[oldFullName]).Count)
                                                                {
                                                                    FullNames[((System.Collections.ArrayList)FullNamesHashTable[oldFullName])[pp]] = t.Name;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Without an enclosing TypeScope, t moves to the
                                                    // global scope directly. Its Definition_Id is not
                                                    // cleared on this path, so a first owner of the name
                                                    // keeps its existing ids, while a later entry takes
                                                    // cloned lists from the owner.
                                                    t.Scope = GeneralAST.GlobalScope;
                                                    if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(t.Name))
                                                    {
                                                        GeneralAST.GlobalScope.DefinitionTable.Add(t.Name, t);
                                                    }
                                                    else
                                                    {
                                                        t.Definition_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Definition_Id.Clone();
                                                        t.Instance_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Instance_Id.Clone();
                                                    }
                                                    t.computeFullName();
                                                    if (t.SourceGraph != null)
                                                    {
                                                        string oldFullName = ((CSharpGraph)t.SourceGraph).FullName;
                                                        ((CSharpGraph)t.SourceGraph).FullName = t.Name;

                                                        if (FullNames[t.Id] != null && FullNames[t.Id].ToString() == oldFullName)
                                                            FullNames[t.Id] = t.Name;
                                                        else
                                                        {
                                                            int pp = 0;
                                                            while (FullNamesHashTable[oldFullName] != null && pp < ((System.Collections.ArrayList)FullNamesHashTable[oldFullName]).Count)
                                                            {
                                                                FullNames[((System.Collections.ArrayList)FullNamesHashTable[oldFullName])[pp]] = t.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                catch (Exception x)
                                {
                                    // An exception while handling a TypeRef entry is logged here
                                    // and the pass moves on. A failure before the lookup result is
                                    // checked leaves the flag unchanged for that entry.
                                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                                }
                            }
                            else if (!(t.SourceGraph is Belvelio.Dom.UnknownReference))
                                resolved = false;
                        }
                        catch (Exception x)
                        {
                            // Logs a failure in the entry's own handling, including the step call,
                            // and continues with the next entry.
                            Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                        }
                    }
                }
                catch (Exception x)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                }

                // The second pass starts only after every TypeRef entry has been handled, and runs
                // over the same SymbolTable with a new stage of the same size.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                //Search for the variable's declaration
                try
                {
                    foreach (IDefinition def in SymbolTable)
                    {
                        Definition t = (Definition)def;
                        try
                        {
                            Configuration.System_Phase.NextStep();

                            // Records whether the import fallback bound the reference. It is set
                            // true only there, so it is false on every scope-lookup path.
                            bool varResolved = false;
                            //get the scope of the variable definition
                            Scope tScope = t.Scope;
                            if (t.SourceGraph is Belvelio.Dom.IScope)
                                tScope = t.Scope.EnclosingScope;

                            // Only UnknownReference nodes are handled here. An entry of neither
                            // kind sets the result to false; TypeRef nodes were the first pass's.
                            if (t.SourceGraph is Belvelio.Dom.UnknownReference)
                            {
                                // Unlike the first pass, this lookup takes the first definition
                                // found and does not skip OverloadableDefinition results;
                                // overloads are handled below instead.
                                Definition tDef = tScope.Lookup(t.Name);
                                // Self-references are rejected as in the first pass for properties
                                // and fields. They are also rejected for local variables, where
                                // the declarator's grandparent is a VariableDeclStmt whose Type
                                // node is this reference.
                                if (tDef != null &&
                                    tDef.SourceGraph != null &&
                                    tDef.SourceGraph is Belvelio.Dom.PropertyDecl)
                                {
                                    Belvelio.Dom.PropertyDecl propDecl = tDef.SourceGraph as Belvelio.Dom.PropertyDecl;
                                    if (propDecl.Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                        tDef = null;
                                }
                                else if (tDef != null &&
                                    tDef.SourceGraph != null &&
                                    tDef.SourceGraph is Belvelio.Dom.Declarator)
                                {
                                    Belvelio.Dom.Declarator declarator = tDef.SourceGraph as Belvelio.Dom.Declarator;
                                    if (declarator != null && declarator._father != null && declarator._father._father != null && declarator._father._father is Belvelio.Dom.FieldDecl)
                                    {
                                        if (((Belvelio.Dom.FieldDecl)declarator._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                            tDef = null;
                                    }
                                    else if (declarator != null && declarator._father != null && declarator._father._father != null && declarator._father._father is Belvelio.Dom.VariableDeclStmt)
                                    {
                                        if (((Belvelio.Dom.VariableDeclStmt)declarator._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                            tDef = null;
                                    }
                                }

                                if (tDef != null)
                                {
                                    // The name is taken from varRef.Definition, the reference's
                                    // own definition object, and not from tDef.
                                    Belvelio.Dom.UnknownReference varRef = (Belvelio.Dom.UnknownReference)t.SourceGraph;
                                    varRef.FullName = varRef.Definition.FullName;

                                    // For an overload set, the ids of every member replace the
                                    // reference's definition ids, in the set's order, so members
                                    // with ids 12, 15 and 20 give [12, 15, 20]. When the node
                                    // belongs to a ClassDecl, Go2Children is then called with that
                                    // class and t.
                                    if (tDef is OverloadableDefinition)
                                    {
                                        ((Definition)varRef.Definition).Definition_Id.Clear();
                                        for (int i = 0; i < ((OverloadableDefinition)tDef).Definitions.Count; i++)
                                        {
                                            ((Definition)varRef.Definition).Definition_Id.Add(((OverloadableDefinition)tDef).Definitions[i].Id);
                                        }

                                        if (t != null && t.SourceGraph != null && ((CSharpGraph)t.SourceGraph).Class != null && ((CSharpGraph)t.SourceGraph).Class is ClassDecl)
                                            Go2Children((ClassDecl)((CSharpGraph)t.SourceGraph).Class, t);
                                    }
                                    else
                                    {
                                        // For a single definition, the name, id, id lists, member
                                        // id lists and scope are copied from tDef onto the
                                        // reference's own definition object, and its full name is
                                        // recomputed. Definition_Id and Instance_Id are assigned,
                                        // not cloned as in the first pass, so both definitions
                                        // share the same list objects and a change through either
                                        // shows in both.
                                        Definition def1Copy = ((Definition)((Belvelio.Dom.UnknownReference)t.SourceGraph).Definition) as Definition;
                                        def1Copy.Name = tDef.Name;
                                        def1Copy.Id = tDef.Id;
                                        def1Copy.Instance_Id = tDef.Instance_Id;
                                        def1Copy.Definition_Id = tDef.Definition_Id;
                                        def1Copy.MembersDefinition_id = tDef.MembersDefinition_id;
                                        def1Copy.MembersInstance_id = tDef.MembersInstance_id;
                                        def1Copy.Scope = tDef.Scope;
                                        def1Copy.computeFullName();
                                    }
                                }
                                else
                                {
                                    resolved = false;
                                    if (!varResolved)
                                    {
                                        if (!varResolved)
                                        {
                                            // Import fallback, tried in import order until one
                                            // import binds the reference. Full names are built
                                            // exactly as in the first pass, but candidates are
                                            // looked up by the whole t.Name, not by its last
                                            // segment.
                                            ArrayList importList = this.GetNamespaceList(t);

                                            for (int j = 0; j < importList.Count && !varResolved; j++)
                                            {
                                                String fullName;

                                                Belvelio.Dom.Import imp = ((Belvelio.Dom.Import)importList[j]);
                                                if (imp.Alias != null && t.Name.IndexOf(imp.Alias) == 0)
                                                {
                                                    fullName = imp.Namespace + t.Name.Substring(imp.Alias.Length);
                                                }
                                                else if (imp.Alias == null)
                                                {
                                                    fullName = imp.Namespace + "." + t.Name;
                                                }
                                                else
                                                {
                                                    fullName = imp.Namespace + "." + t.Name;
                                                }


                                                ArrayList performence = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[t.Name];
                                                if (performence != null)
                                                {
                                                    for (int i = 0; i < performence.Count; i++)
                                                    {
                                                        // The candidate's Definition.FullName is compared
                                                        // directly; FullNames is not consulted in this pass.
                                                        string fullName2 = ((Definition)GeneralAST.AllSymbols[(int)performence[i]]).FullName;
                                                        // A candidate matches when its full name equals the
                                                        // built name, or when the first occurrence of the
                                                        // built name in it is a suffix preceded by a dot and
                                                        // the candidate is not t's own id. Because && binds
                                                        // tighter than ||, the own-id test applies only to
                                                        // the suffix case. For example, built Foo.bar
                                                        // matches Root.Foo.bar: the match is at index 5,
                                                        // which equals 12 minus 7, and index 4 holds a dot.
                                                        if (fullName2 == fullName ||
                                                            fullName2.IndexOf(fullName) > 0 && fullName2.IndexOf(fullName) == fullName2.Length - fullName.Length &&
                                                            t.Id != (int)performence[i] && fullName2[fullName2.IndexOf(fullName) - 1] == '.')
                                                        {
                                                            Belvelio.Dom.UnknownReference varRef = (Belvelio.Dom.UnknownReference)t.SourceGraph;
                                                            // As in the first pass's import fallback, the
                                                            // reference is pointed at the candidate definition
                                                            // itself.
                                                            varRef.Definition = (Definition)GeneralAST.AllSymbols[(int)performence[i]];
                                                            varResolved = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Nothing matched, so t gets the next id from defCount,
                                        // whatever its current Id, and is added to AllSymbols.
                                        // Unlike the first pass, only a definition id is added: t
                                        // gets no instance id and no FullNames entry.
                                        if (!varResolved)
                                        {
                                            t.Id = GeneralAST.defCount++;
                                            GeneralAST.AddSymbol(t.Id, t);
                                            t.AddNewDefinitionID(t.Id);
                                        }
                                    }

                                    if (!varResolved)
                                    {
                                        // Scope repair as in the first pass: find the nearest
                                        // enclosing TypeScope, run Go2Fathers, and move t to the
                                        // global scope when Go2Fathers finds nothing.
                                        tScope = t.Scope.EnclosingScope;
                                        while ((tScope != null) && !(tScope is TypeScope))
                                            tScope = tScope.EnclosingScope;
                                        if (tScope != null)
                                        {
                                            // The first definition id is saved before clearing; it
                                            // is not necessarily the id just added. If the list is
                                            // empty, the indexer throws and the per-entry catch
                                            // logs the entry, which then stays in its scope.
                                            int oldDefId = (int)t.Definition_Id[0];
                                            t.Definition_Id.Clear();
                                            // Go2Fathers has no try of its own here, unlike in the
                                            // first pass, so an exception skips the global move
                                            // and goes to the per-entry catch.
                                            Go2Fathers((Belvelio.Dom.TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)tScope).Definition.Id]).SourceGraph, t);
                                            if (t.Definition_Id.Count == 0)
                                            {
                                                t.Scope = GeneralAST.GlobalScope;
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(t.Name))
                                                {
                                                    // Only a first owner of the name gets the saved id
                                                    // back and enters the global table; a later entry
                                                    // takes cloned lists from the owner.
                                                    t.Definition_Id.Add(oldDefId);
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(t.Name, t);
                                                }
                                                else
                                                {
                                                    t.Definition_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Definition_Id.Clone();
                                                    t.Instance_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Instance_Id.Clone();
                                                }

                                                // The full name is recomputed for the global scope
                                                // before the node's old name is replaced.
                                                t.computeFullName();
                                                if (t.SourceGraph != null)
                                                {
                                                    string oldFullName = ((CSharpGraph)t.SourceGraph).FullName;
                                                    ((CSharpGraph)t.SourceGraph).FullName = t.Name;

                                                    // This is the same FullNames update as in the first
                                                    // pass. For an entry given a new id in this pass,
                                                    // FullNames[t.Id] is null, so the else branch
                                                    // rewrites only the first id listed under the old
                                                    // name.
                                                    if (FullNames[t.Id] != null && FullNames[t.Id].ToString() == oldFullName)
                                                        FullNames[t.Id] = t.Name;
                                                    else
                                                    {
                                                        int pp = 0;
                                                        while (FullNamesHashTable[oldFullName] != null && pp < ((System.Collections.ArrayList)FullNamesHashTable[oldFullName]).Count)
                                                        {
                                                            FullNames[((System.Collections.ArrayList)FullNamesHashTable[oldFullName])[pp]] = t.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // With no enclosing TypeScope, t moves to the global
                                            // scope and keeps its id lists, unless an owner
                                            // already exists under the same name; in that case the
                                            // owner's lists are cloned into t.
                                            t.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(t.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(t.Name, t);
                                            }
                                            else
                                            {
                                                t.Definition_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Definition_Id.Clone();
                                                t.Instance_Id = (System.Collections.ArrayList)((Definition)(GeneralAST.GlobalScope.DefinitionTable[t.Name])).Instance_Id.Clone();
                                            }
                                            t.computeFullName();
                                            if (t.SourceGraph != null)
                                            {
                                                string oldFullName = ((CSharpGraph)t.SourceGraph).FullName;
                                                ((CSharpGraph)t.SourceGraph).FullName = t.Name;

                                                if (FullNames[t.Id] != null && FullNames[t.Id].ToString() == oldFullName)
                                                    FullNames[t.Id] = t.Name;
                                                else
                                                {
                                                    int pp = 0;
                                                    while (FullNamesHashTable[oldFullName] != null && pp < ((System.Collections.ArrayList)FullNamesHashTable[oldFullName]).Count)
                                                    {
                                                        FullNames[((System.Collections.ArrayList)FullNamesHashTable[oldFullName])[pp]] = t.Name;
                                                        break;
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            else if (!(t.SourceGraph is Belvelio.Dom.TypeRef))
                                resolved = false;
                        }
                        catch (Exception x)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                        }
                    }
                }
                catch (Exception x)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                }

                // Runs after both passes, so it sees every binding and every id they assigned. Its
                // failure is logged with the method name only.
                try
                {
                    //postprocessing of resolve
                    PostResolveSymbols();
                }
                catch (Exception x)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                }
                try
                {
                    // Copies each definition's full name onto its node for ids from startDefId
                    // through AllSymbols.Count. For definitions stored under these ids, this
                    // replaces the bare t.Name values that the passes wrote on a move to the
                    // global scope. A single try covers the whole loop, so the first failing id
                    // ends the copy for all later ids.
                    for (int i = this.startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        Definition def = (Definition)GeneralAST.AllSymbols[i];
                        if (def.SourceGraph != null)
                            ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                    }
                }
                catch (Exception x)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + x);
                }
            }
            catch (Exception x)
            {
                // Only a failure outside every inner try reaches here, for example in the merge
                // call or a stage call.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
            }

            // Each index is emptied before it is replaced, so any other holder of a reference to
            // the old object also sees it empty. This runs after the outer catch, so it happens
            // even when a stage threw.
            namespaceList.Clear();
            namespaceList = new System.Collections.SortedList();
            // AllSymbolsIDByFirstName is shared through GeneralAST and read by both passes, but
            // this method never fills it; a following call finds it empty unless other code
            // refills it.
            GeneralAST.AllSymbolsIDByFirstName.Clear();
            GeneralAST.AllSymbolsIDByFirstName = new System.Collections.Hashtable();

            // FullNames and FullNamesHashTable are filled at the start of each call without being
            // cleared there. Emptying them here is what keeps one call's names and ids out of the
            // next call.
            this.FullNames.Clear();
            FullNames = new System.Collections.SortedList();
            // FullNamesArray is not read or written anywhere else in this method; here it is only
            // reset.
            FullNamesArray.Clear();
            FullNamesArray = new System.Collections.SortedList();
            FullNamesHashTable.Clear();
            FullNamesHashTable = new System.Collections.Hashtable();
            // A null cache is left alone; otherwise it is emptied along with the indexes.
            if (this.cached != null)
                this.cached.Clear();
            // Three full, blocking collections run after the tables are dropped and before the
            // flag is returned.
            GC.Collect();
            GC.Collect();
            GC.Collect();
            Log.Write("Exit ResolveSymbols");
            return resolved;
        }
    }
}
