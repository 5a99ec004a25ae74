/*
 * Resolves the names gathered while building the DOM from Objective-C source, linking each TypeRef
 * and UnknownReference graph in SymbolTable to a definition held in GeneralAST. It first merges
 * partial-class members and recomputes full names for the symbols from startDefId onward and for
 * the global definition table. It then indexes those names in FullNames (id to name) and
 * FullNamesHashTable (name to list of ids). A type pass over TypeRef graphs and an object pass
 * over UnknownReference graphs each try a scope lookup, then name-index and import-namespace
 * searches, and otherwise register the symbol anew and place it either in its enclosing class
 * through Go2Fathers or in the global scope. PostResolveSymbols runs next, graph full names are
 * refreshed, and the shared lookup tables are cleared and replaced before the method returns
 * whether every symbol resolved directly.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

using static Belvelio.Configuration;

using QWhale.Syntax;
using QWhale.Common;

using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.Parse.Resolve;
using GARVILIO.CSharp.SymbolTable;

using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
    /// <remarks>
    /// Represents a AST - Abstract Syntax Tree
    /// </remarks>
    public partial class ObjectiveCAST : Belvelio.ParserToDom.IAST
    {
        #region Methods

        /// <summary>
        /// Resolve the symbols in the graphs of the AST
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ResolveSymbols()
        {
            Log.Trace("enter ResolveSymbols");
            // finished starts true and is cleared when a symbol misses its direct scope lookup or
            // has a graph kind that neither pass handles. It is the method's return value.
            bool finished = true;

            // Every stage below sits in its own try block whose catch only logs. A failure in one
            // stage or for one symbol therefore skips just that item and the method carries on,
            // and an exception never clears finished.
            try
            {
                // debug is reused as a found flag for the fallback searches. It is reset for each
                // symbol and set to true once a matching definition is attached, which stops the
                // candidate loops and skips the later fallbacks and the new-id registration.
                bool debug = false;

                //merge members of partial classes into a single class
                GeneralResolveFunctions.MergeMembersOfPartialClasses(startDefId);

                // Resolve symbols
                try
                {
                    // Ids run from startDefId up to and including AllSymbols.Count. Each symbol's
                    // full name is recomputed and copied onto its source graph, so later
                    // comparisons made on graphs and on definitions see the same name.
                    for (int j = startDefId; j <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; j++)
                    {
                        try
                        {
                            Definition sym = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[j];
                            sym.computeFullName();
                            if (sym.SourceGraph != null)
                                ((Belvelio.Dom.CSharpGraph)sym.SourceGraph).FullName = sym.FullName;
                        }
                        catch (Exception e)
                        {
                            // A failure for one id is logged with the module and method name, and
                            // the loop moves on to the next id.
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                }
                
                try
                {
                    // Symbols held directly in the global scope table by name get the same
                    // recomputation and copy onto their graphs. Null table values are skipped.
                    foreach (DictionaryEntry de in Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable)
                    {
                        try
                        {
                            Definition sym = (Definition)de.Value;
                            if (sym != null)
                            {
                                sym.computeFullName();
                                if (sym.SourceGraph != null)
                                    ((Belvelio.Dom.CSharpGraph)sym.SourceGraph).FullName = sym.FullName;
                            }

                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                }

                try
                {
                    // Builds the two name indexes used by the fallback searches. FullNames maps an
                    // id to its name, and FullNamesHashTable maps that name to every id carrying
                    // it. For example, ids 40 and 41 both named A.B give FullNamesHashTable["A.B"]
                    // = [40, 41].
                    for (int j = startDefId; j <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; j++)
                    {
                        try
                        {
                            // The graph's name is preferred because the first loop just set it
                            // from the definition. The definition's own name is used for symbols
                            // that have no graph.
                            if (((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[j]).SourceGraph != null)
                                FullNames[j] = ((Belvelio.Dom.CSharpGraph)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[j]).SourceGraph).FullName;
                            else
                                FullNames[j] = ((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[j]).FullName;
                            // A missing key reads back as null, so the first id with a given name
                            // creates the list and later ids with that name append to it.
                            if (FullNamesHashTable[FullNames[j]] == null)
                                FullNamesHashTable[FullNames[j]] = new ArrayList();

                            ((ArrayList)FullNamesHashTable[FullNames[j]]).Add(j);
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                }

                // Progress reporting: one stage sized to SymbolTable, advanced by one NextStep per
                // symbol in the loop below.
                System_Phase.StartNewStage(SymbolTable.Count);

                //Classes definitions and class usage resolve
                try
                {
                    // Type pass: only symbols whose graph is a TypeRef are resolved here.
                    // UnknownReference graphs are left to the object pass, and any other kind
                    // clears finished.
                    foreach (Definition declClass in SymbolTable)
                    {
                        try
                        {
                            System_Phase.NextStep();//>>>
                            debug = false;

                            // Lookups start from the symbol's own scope. When the graph itself is
                            // an IScope, they start one scope further out, at the enclosing scope.
                            Scope scopeSym = declClass.Scope;

                            if (declClass.SourceGraph is Belvelio.Dom.IScope)
                                scopeSym = declClass.Scope.EnclosingScope;

                            // Converts TypeReferences to the definitions taking view of same file preference
                            if (declClass.SourceGraph is Belvelio.Dom.TypeRef)
                            {
                                Scope scope = scopeSym;

                                // Looks the name up, and while the hit is an
                                // OverloadableDefinition, climbs to the enclosing scope and looks
                                // again. The loop ends on a non-overloadable hit, on no hit, or
                                // when the scope chain runs out; in the last case s keeps the
                                // overloadable hit.
                                Definition s = scope.Lookup(declClass.Name);

                                while (s != null && scope != null)
                                {
                                    if (s is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                    {
                                        scope = scope.EnclosingScope;

                                        if (scope != null)
                                        {
                                            s = scope.Lookup(declClass.Name);
                                        }

                                    }
                                    else
                                        break;
                                }

                                // A hit on a property whose declared Type node is this very
                                // TypeRef is the member declared with this reference, not the type
                                // it names. Such a hit is discarded.
                                if (s != null && s.SourceGraph != null && s.SourceGraph is PropertyDecl)
                                {
                                    PropertyDecl fdecl = s.SourceGraph as PropertyDecl;

                                    // NodeId equality is what ties the property's Type to this
                                    // reference. Two distinct nodes that happen to spell the same
                                    // name do not count.
                                    if (fdecl.Type.NodeId == ((CSharpGraph)declClass.SourceGraph).NodeId)
                                    {
                                        s = null;
                                    }

                                }
                                else if (s != null && s.SourceGraph != null && s.SourceGraph is Declarator)
                                {
                                    // The same check is made for fields: a Declarator's
                                    // grandparent is the FieldDecl that holds the declared type.
                                    // If that Type node is this TypeRef, the hit is discarded.
                                    Declarator declarator = s.SourceGraph as Declarator;

                                    if (declarator != null)
                                    {
                                        if (declarator._father != null)
                                        {
                                            if (declarator._father._father != null)
                                            {
                                                if (declarator._father._father is FieldDecl)
                                                {
                                                    if (((FieldDecl)declarator._father._father).Type.NodeId == ((CSharpGraph)declClass.SourceGraph).NodeId)
                                                    {
                                                        s = null;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Direct hit: the TypeRef is linked to the found definition and
                                // takes that definition's full name.
                                if (s != null)
                                {
                                    // The cast cannot fail here, because this branch is entered
                                    // only when SourceGraph is a TypeRef.
                                    TypeRef typeRef = (TypeRef)declClass.SourceGraph;
                                    typeRef.Definition = s;
                                    typeRef.FullName = typeRef.Definition.FullName;
                                }
                                else
                                {
                                    // Any reference that misses the direct lookup leaves the
                                    // result unfinished, even when one of the fallbacks below
                                    // supplies a definition.
                                    finished = false;

                                    //This code is for a specific case in which the type declaration is based on multiple classes
                                    if (declClass.Id == 0)
                                    {
                                        // Only symbols with Id 0 search the name indexes. If
                                        // nothing matches, they are given a fresh id from defCount
                                        // further down.
                                        string name = declClass.Name;

                                        // Candidates are the ids indexed under the name as
                                        // written. For a dotted name with no entry, the text after
                                        // its last dot is used as the key instead.
                                        ArrayList allIds = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[name];

                                        if (allIds== null)
                                        {
                                            int index = -1;
                                            int last = -1;

                                            // Finds the last dot. For "Foo.Bar.Baz", IndexOf
                                            // returns 3, then 7, then -1, which ends the loop, so
                                            // index is 7 and the retry key is "Baz". A dot at
                                            // position 0 alone never counts, since the loop needs
                                            // a result above 0.
                                            while ((last = name.IndexOf(".", index + 1)) > 0)
                                                index = last;

                                            if (index > 0)
                                            {
                                                allIds = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[name.Substring(index + 1)];
                                            }
                                        }

                                        if (allIds != null)
                                        {
                                            // The !debug condition lets a match found inside the
                                            // loop end it, together with the break below.
                                            for (int j = 0; j < allIds.Count && !debug; j++)
                                            {
                                                // Candidates are compared by their indexed name from
                                                // FullNames. An id that has no entry there is
                                                // skipped.
                                                string fName = (string)FullNames[allIds[j]];

                                                if(fName != null)
                                                {
                                                    int aux = fName.IndexOf(declClass.Name);
                                                    // A candidate matches when its indexed name equals
                                                    // the reference's plain name or its full name, and
                                                    // it lives in a different scope from the reference.
                                                    if (fName.Equals(declClass.Name) || fName.Equals(declClass.FullName))
                                                    {
                                                        if (declClass.Scope!=((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[j]]).Scope)
                                                        {

                                                            // The candidate is accepted unless both the
                                                            // reference and the candidate have a class and it is
                                                            // the same class node. A null on either side counts
                                                            // as different classes.
                                                            if ((declClass.SourceGraph == null) ||
                                                               (((CSharpGraph)declClass.SourceGraph).Class == null) ||
                                                                (Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[j]] == null) ||
                                                                (((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[j]]).SourceGraph == null) ||
                                                               (((CSharpGraph)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[j]]).SourceGraph).Class == null) ||
                                                               (((CSharpGraph)declClass.SourceGraph).Class.NodeId != ((CSharpGraph)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[j]]).SourceGraph).Class.NodeId))
                                                            {
                                                                // The matched symbol's id lists are cloned into the
                                                                // definition already attached to the TypeRef, and
                                                                // its Id is copied. The reference then carries the
                                                                // target's ids without sharing the list objects.
                                                                TypeRef typeRef = (TypeRef)declClass.SourceGraph;
                                                                ((Definition)typeRef.Definition).Definition_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[j]]).Definition_Id.Clone();
                                                                ((Definition)typeRef.Definition).Instance_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[j]]).Instance_Id.Clone();
                                                                ((Definition)typeRef.Definition).Id = ((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[((ArrayList)allIds)[j]]).Id;
                                                                // Setting debug ends the outer candidate loop
                                                                // through its condition. It also skips the import
                                                                // search and the new-id registration below.
                                                                debug = true;
                                                                break;
                                                            }
                                                        }

                                                    }
                                                }

                                            }
                                        }

                                        if (!debug)
                                        {
                                            // Import fallback: for each import visible to the
                                            // symbol, the reference is expanded to a long name.
                                            // Candidates whose full name equals that name, or ends
                                            // with "." followed by it, are accepted.
                                            ArrayList namespaceList = GetNamespaceList(declClass);

                                            // For each class, enumerate all Import statements to find it's namespace
                                            for (int j = 0; j < namespaceList.Count && !debug; j++)
                                            {
                                                Import imports = (Import)namespaceList[j];
                                                string longName;
                                                // If the name starts with the import's alias, the
                                                // alias is replaced by the namespace: alias "F",
                                                // namespace "Foo.Bar" and name "F.Baz" give
                                                // "Foo.Bar.Baz". Otherwise the namespace, a dot and
                                                // the name are joined: "Foo.Bar" and "Baz" also give
                                                // "Foo.Bar.Baz".
                                                if (imports.Alias != null && declClass.Name.IndexOf(imports.Alias) == 0)
                                                {
                                                    longName = imports.Namespace + declClass.Name.Substring(imports.Alias.Length);
                                                }
                                                else if (imports.Alias == null)
                                                {
                                                    longName = imports.Namespace + "." + declClass.Name;
                                                }
                                                else
                                                {
                                                    longName = imports.Namespace + "." + declClass.Name;
                                                }

                                                //In this point i don't know if i have "Namespace.Class" or just "Class"
                                                //So search for nodes with the class name as first name
                                                string simpleName = declClass.Name;

                                                // The index is keyed by a single segment, so the
                                                // last dot-separated part of the name is used as the
                                                // key: "Foo.Baz" becomes "Baz".
                                                if (simpleName.Contains("."))
                                                {
                                                    string[] parts = simpleName.Split('.');

                                                    if (parts.Length > 0)
                                                    {
                                                        simpleName = parts[parts.Length - 1];
                                                    }
                                                }

                                                // This replaces any candidate list found by the Id 0
                                                // search above.
                                                allIds = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[simpleName];

                                                if (allIds != null)
                                                {
                                                    for (int i = 0; i < allIds.Count && !debug; i++)
                                                    {
                                                        // fName serves only as a presence check in
                                                        // FullNames. The comparison below reads the
                                                        // definition's current FullName instead.
                                                        string fName = (string)FullNames[allIds[i]];

                                                        if (fName != null)
                                                        {
                                                            // Accepts an exact match, or a suffix match on a dot
                                                            // boundary. Long name "Foo.Baz" matches "Foo.Baz"
                                                            // and "App.Foo.Baz", but not "App.XFoo.Baz".
                                                            if (((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[i]]).FullName == longName ||
                                                                ((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[i]]).FullName.EndsWith("." + longName))
                                                            {
                                                                // Only the Definition is replaced here; the
                                                                // TypeRef's own FullName is left as it was.
                                                                TypeRef typeRef = (TypeRef)declClass.SourceGraph;
                                                                typeRef.Definition = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[i]];
                                                                debug = true;
                                                                break;
                                                            }

                                                        }

                                                    }
                                                }
                                            }
                                        }


                                        // Nothing matched, or the symbol did not have Id 0 but
                                        // already had an id. Only the Id 0 path reaches this
                                        // registration.
                                        if (!debug)
                                        {
                                            // defCount is post-incremented, so a defCount of 120
                                            // gives id 120 and leaves 121. The symbol is then
                                            // stored under that id, its name is recorded in
                                            // FullNames and on its graph, and the id joins its own
                                            // definition and instance lists.
                                            declClass.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
                                            Belvelio.ParserToDom.GeneralAST.AddSymbol(declClass.Id, declClass);
                                            // FullNames is keyed by id, so the new name is
                                            // stored under this symbol's id and read back below.
                                            FullNames[declClass.Id] = declClass.FullName;
                                            if (declClass.SourceGraph != null)
                                                ((Belvelio.Dom.CSharpGraph)declClass.SourceGraph).FullName = declClass.FullName;
                                            declClass.AddNewDefinitionID(declClass.Id);
                                            declClass.AddNewInstanceID(declClass.Id);
                                        }
                                    }

                                    // Still unresolved: the symbol is tied to the nearest
                                    // enclosing TypeScope. Go2Fathers is run on that class
                                    // declaration, and the code then checks whether it added any
                                    // ids.
                                    if (!debug)
                                    {
                                        // Walks outward from the enclosing scope until it reaches
                                        // a TypeScope or the chain ends.
                                        Scope scopeClass = declClass.Scope.EnclosingScope;
                                        while (scopeClass != null && !(scopeClass is TypeScope))
                                            scopeClass = scopeClass.EnclosingScope;

                                        if (scopeClass != null)
                                        {
                                            // Definition_Id is emptied first, so a count of 0
                                            // after Go2Fathers means nothing was added there.
                                            declClass.Definition_Id.Clear(); ;
                                            // The class declaration is reached by id: the
                                            // TypeScope's definition id indexes AllSymbols, and
                                            // that symbol's SourceGraph is cast to TypeDecl.
                                            Go2Fathers((Belvelio.Dom.TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)scopeClass).Definition.Id]).SourceGraph, declClass);

                                            // Nothing was found in the class, so the symbol moves
                                            // to the global scope. The first symbol of a given
                                            // name enters the global table under its own id; a
                                            // later one with the same name copies the first one's
                                            // id lists, so both resolve alike.
                                            if (declClass.Definition_Id.Count == 0)
                                            {
                                                declClass.Scope = GeneralAST.GlobalScope;
                                                // The global table holds one definition per name,
                                                // and that is checked before adding.
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(declClass.Name))
                                                {
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(declClass.Name, declClass);
                                                    declClass.Definition_Id.Add(declClass.Id);
                                                }
                                                else
                                                {
                                                    declClass.Definition_Id =
                                                        (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Definition_Id.Clone();
                                                    declClass.Instance_Id =
                                                        (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Instance_Id.Clone();
                                                }

                                                // The full name is recomputed for the new scope. The
                                                // graph then takes the plain Name, and its previous
                                                // name is kept in aux to find the FullNames entry to
                                                // change.
                                                declClass.computeFullName();

                                                if (declClass.SourceGraph != null)
                                                {
                                                    string aux = ((CSharpGraph)declClass.SourceGraph).FullName;

                                                    ((CSharpGraph)declClass.SourceGraph).FullName = declClass.Name;

                                                    // The cached full name is updated in one place only.
                                                    // If this symbol's FullNames entry holds the old name,
                                                    // that entry is changed. Otherwise only the first id
                                                    // listed under the old name is renamed, because of
                                                    // the break.
                                                    if (FullNames[declClass.Id] != null && FullNames[declClass.Id].ToString() == aux)
                                                    {
                                                        FullNames[declClass.Id] = declClass.Name;
                                                    }
                                                    else
                                                    {
                                                        // Example: if aux is "A.B" and
                                                        // FullNamesHashTable["A.B"] is [40, 41], only
                                                        // FullNames[40] becomes the plain name.
                                                        for (int i = 0; FullNamesHashTable[aux] != null && i < ((ArrayList)FullNamesHashTable[aux]).Count; i++)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[aux])[i]] = declClass.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // This branch is reached only when no TypeScope was
                                            // found above, and the same outward walk is repeated
                                            // from the same starting scope.
                                            scopeClass = declClass.Scope.EnclosingScope;
                                            while (scopeClass != null && !(scopeClass is TypeScope))
                                                scopeClass = scopeClass.EnclosingScope;

                                            if (scopeClass != null)
                                            {
                                                declClass.Definition_Id.Clear();
                                                Go2Fathers((TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)scopeClass).Definition.Id]).SourceGraph, declClass);

                                                if (declClass.Definition_Id.Count == 0)
                                                {
                                                    // Unlike the branch above, the symbol's own id is
                                                    // added before the global-table check. In the clone
                                                    // case below, that id is then replaced.
                                                    declClass.Definition_Id.Add(declClass.Id);

                                                    declClass.Scope = GeneralAST.GlobalScope;
                                                    if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(declClass.Name))
                                                    {
                                                        GeneralAST.GlobalScope.DefinitionTable.Add(declClass.Name, declClass);
                                                    }
                                                    else
                                                    {
                                                        declClass.Definition_Id =
                                                           (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Definition_Id.Clone();
                                                        declClass.Instance_Id =
                                                            (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Instance_Id.Clone();
                                                    }

                                                    declClass.computeFullName();

                                                    if (declClass.SourceGraph != null)
                                                    {
                                                        string aux = ((CSharpGraph)declClass.SourceGraph).FullName;

                                                        ((CSharpGraph)declClass.SourceGraph).FullName = declClass.Name;

                                                        if (FullNames[declClass.Id] != null && FullNames[declClass.Id].ToString() == aux)
                                                        {
                                                            FullNames[declClass.Id] = declClass.Name;
                                                        }
                                                        else
                                                        {
                                                            for (int i = 0; FullNamesHashTable[aux] != null && i < ((ArrayList)FullNamesHashTable[aux]).Count; i++)
                                                            {
                                                                FullNames[((ArrayList)FullNamesHashTable[aux])[i]] = declClass.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else // Scope of type does not exist. The TypeRef must exist in the DefinitionTable
                                            {
                                                // The symbol is placed in the global scope directly,
                                                // with no Go2Fathers search. As above, a later
                                                // symbol of the same name copies the table entry's
                                                // id lists.
                                                declClass.Scope = GeneralAST.GlobalScope;
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(declClass.Name))
                                                {
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(declClass.Name, declClass);
                                                }
                                                else
                                                {
                                                    declClass.Definition_Id =
                                                        (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Definition_Id.Clone();
                                                    declClass.Instance_Id =
                                                        (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Instance_Id.Clone();
                                                }

                                                declClass.computeFullName();

                                                if (declClass.SourceGraph != null)
                                                {
                                                    string aux = ((CSharpGraph)declClass.SourceGraph).FullName;

                                                    ((CSharpGraph)declClass.SourceGraph).FullName = declClass.Name;

                                                    if (FullNames[declClass.Id] != null && FullNames[declClass.Id].ToString() == aux)
                                                    {
                                                        FullNames[declClass.Id] = declClass.Name;
                                                    }
                                                    else
                                                    {
                                                        for (int i = 0; FullNamesHashTable[aux] != null && i < ((ArrayList)FullNamesHashTable[aux]).Count; i++)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[aux])[i]] = declClass.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            else if (!(declClass.SourceGraph is Belvelio.Dom.UnknownReference))
                            {
                                // A symbol whose graph is neither a TypeRef nor an UnknownReference
                                // marks the result as unfinished; UnknownReference graphs are left
                                // for the next pass.
                                finished = false;
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                }

                // Second progress stage, again one step per symbol, for the object pass.
                System_Phase.StartNewStage(SymbolTable.Count);

                //Classes objects resolve
                try
                {
                    // Object pass: resolves UnknownReference graphs with the same sequence as the
                    // type pass, starting from the same choice of starting scope.
                    foreach (Definition declClass in SymbolTable)
                    {
                        try
                        {
                            System_Phase.NextStep();//>>>
                            debug = false;

                            Scope scopeClass;

                            Scope scopeSym = declClass.Scope;

                            if (declClass.SourceGraph is Belvelio.Dom.IScope)
                                scopeSym = declClass.Scope.EnclosingScope;

                            if (declClass.SourceGraph is Belvelio.Dom.UnknownReference)
                            {
                                // Only one lookup is made. Unlike the type pass, an
                                // OverloadableDefinition hit is kept and handled below.
                                Definition lookedForSym = scopeSym.Lookup(declClass.Name);

                                // Discards a hit that is the declaration typed by this very node:
                                // a property whose Type node is this reference.
                                if (lookedForSym != null && lookedForSym.SourceGraph != null && lookedForSym.SourceGraph is PropertyDecl)
                                {
                                    PropertyDecl fdecl = lookedForSym.SourceGraph as PropertyDecl;

                                    if (fdecl.Type.NodeId == ((CSharpGraph)declClass.SourceGraph).NodeId)
                                    {
                                        lookedForSym = null;
                                    }

                                }
                                else if (lookedForSym != null && lookedForSym.SourceGraph != null && lookedForSym.SourceGraph is Declarator)
                                {
                                    Declarator declarator = lookedForSym.SourceGraph as Declarator;

                                    if (declarator != null)
                                    {
                                        if (declarator._father != null)
                                        {
                                            if (declarator._father._father != null)
                                            {
                                                if (declarator._father._father is FieldDecl)
                                                {
                                                    // Same discard for a field declared with this
                                                    // reference as its Type node.
                                                    if (((FieldDecl)declarator._father._father).Type.NodeId == ((CSharpGraph)declClass.SourceGraph).NodeId)
                                                    {
                                                        lookedForSym = null;
                                                    }
                                                }
                                                else
                                                {
                                                    // Local variable statements are checked too, through
                                                    // VariableDeclStmt. The type pass checks only
                                                    // fields.
                                                    if (declarator._father._father is VariableDeclStmt)
                                                    {
                                                        if (((VariableDeclStmt)declarator._father._father).Type.NodeId == ((CSharpGraph)declClass.SourceGraph).NodeId)
                                                        {
                                                            lookedForSym = null;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }


                                }


                                // Direct hit: the reference's graph first takes the full name of
                                // the definition already attached to it. That definition is then
                                // adjusted according to the kind of hit.
                                if (lookedForSym != null)
                                {
                                    UnknownReference usage = (UnknownReference)declClass.SourceGraph;
                                    usage.FullName = usage.Definition.FullName;
                                    // Overloadable hit: the attached definition's Definition_Id is
                                    // rebuilt to list the id of every overload, so overloads with
                                    // ids 12 and 15 give [12, 15].
                                    if (lookedForSym is OverloadableDefinition)
                                    {
                                        ((Definition)usage.Definition).Definition_Id.Clear();
                                        for (int j = 0; j < ((OverloadableDefinition)lookedForSym).Definitions.Count; j++)
                                            ((Definition)usage.Definition).Definition_Id.Add(((OverloadableDefinition)lookedForSym).Definitions[j].Id);
                                        // When the reference sits inside a ClassDecl, Go2Children
                                        // is then run on that class for this symbol.
                                        if ((declClass != null) && (declClass.SourceGraph != null) && (((CSharpGraph)declClass.SourceGraph).Class != null) && (((CSharpGraph)declClass.SourceGraph).Class is ClassDecl))
                                            Go2Children((ClassDecl)((CSharpGraph)declClass.SourceGraph).Class, declClass);
                                    }
                                    else
                                    {
                                        //This code only works for vairables
                                        //We "move" the declaration of the variable to the other graph
                                        Definition auxSec = (usage.Definition as Definition);
                                        // The found symbol's name, id, id lists and scope are
                                        // copied onto the attached definition. The four lists are
                                        // assigned, not cloned, so both definitions share them and
                                        // a change made through either is seen by both.
                                        auxSec.Name = lookedForSym.Name;
                                        auxSec.Id = lookedForSym.Id;
                                        auxSec.Instance_Id = lookedForSym.Instance_Id;
                                        auxSec.Definition_Id = lookedForSym.Definition_Id;
                                        auxSec.MembersDefinition_id = lookedForSym.MembersDefinition_id;
                                        auxSec.MembersInstance_id = lookedForSym.MembersInstance_id;
                                        auxSec.Scope = lookedForSym.Scope;
                                        // computeFullName runs last, so the full name reflects the
                                        // copied name and scope.
                                        auxSec.computeFullName();
                                    }
                                }
                                else
                                {
                                    // The direct lookup missed: the result is unfinished and the
                                    // import fallback is tried. debug was reset for this symbol,
                                    // so both guards below are entered.
                                    finished = false;

                                    //Only treating non ambiguos cases

                                    if (!debug)
                                    {
                                        if (!debug)
                                        {
                                            //First a set of considerations about namespaces
                                            ArrayList namespaceList = GetNamespaceList(declClass);

                                            // For each class, enumerate all Import statements to find it's namespace
                                            for (int j = 0; j < namespaceList.Count && !debug; j++)
                                            {
                                                // The long name is built as in the type pass: an
                                                // alias prefix is replaced by the namespace,
                                                // otherwise the namespace, a dot and the name are
                                                // joined.
                                                Import imports = (Import)namespaceList[j];
                                                string longName;
                                                if (imports.Alias != null && declClass.Name.IndexOf(imports.Alias) == 0)
                                                {
                                                    longName = imports.Namespace + declClass.Name.Substring(imports.Alias.Length);
                                                }
                                                else if (imports.Alias == null)
                                                {
                                                    longName = imports.Namespace + "." + declClass.Name;
                                                }
                                                else
                                                {
                                                    longName = imports.Namespace + "." + declClass.Name;
                                                }

                                                // Unlike the type pass, the key is the name exactly
                                                // as written, with no retry on its last segment.
                                                ArrayList allIds = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[declClass.Name];

                                                if (allIds != null)
                                                {
                                                    for (int i = 0; i < allIds.Count; i++)
                                                    {
                                                        // The candidate's FullName is read from the
                                                        // definition itself; FullNames is not consulted in
                                                        // this pass.
                                                        string fName = ((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[i]]).FullName;

                                                        // tip3Ver holds when longName first appears after
                                                        // the start of fName and runs to its end. Example:
                                                        // longName "Foo.Baz" and fName "App.Foo.Baz" give
                                                        // indexAux 4, which equals 11 - 7.
                                                        int indexAux = fName.IndexOf(longName);

                                                        bool tip3Ver = (indexAux > 0) && (indexAux == fName.Length - longName.Length);
                                                        bool equalSec = fName == longName;

                                                        // An exact match is accepted for any candidate. A
                                                        // suffix match also needs a candidate other than the
                                                        // symbol itself and a dot just before the suffix; in
                                                        // the example, fName[3] is '.'. The first accepted
                                                        // candidate becomes the reference's definition.
                                                        if (equalSec 
                                                            || (tip3Ver && 
                                                                declClass.Id != (int)allIds[i] &&
                                                                fName[indexAux-1]=='.') 
                                                                )
                                                        {
                                                            UnknownReference usage = (UnknownReference)declClass.SourceGraph;
                                                            usage.Definition = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[allIds[i]];
                                                            debug = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        //If a definition wasn't found by the namespace strategy, then it should be
                                        //in the global scope
                                        if (!debug)
                                        {
                                            // Nothing matched: the symbol gets the next id from
                                            // defCount, is added to AllSymbols under it, and that
                                            // id joins its Definition_Id. Unlike the type pass,
                                            // FullNames, the graph name and the instance list are
                                            // not touched here.
                                            declClass.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
                                            Belvelio.ParserToDom.GeneralAST.AddSymbol(declClass.Id, declClass);
                                            declClass.AddNewDefinitionID(declClass.Id);
                                        }
                                    }

                                    // The symbol is placed as in the type pass: in the nearest
                                    // enclosing class through Go2Fathers, otherwise in the global
                                    // scope.
                                    if (!debug)
                                    {
                                        //Search to see if there is a class declaration with this member
                                        scopeClass = declClass.Scope.EnclosingScope;
                                        while (scopeClass != null && !(scopeClass is TypeScope))
                                            scopeClass = scopeClass.EnclosingScope;

                                        if (scopeClass != null)
                                        {
                                            // The first definition id is saved before the list is
                                            // cleared, so it can be restored if the symbol becomes
                                            // the first global entry of its name. Definition_Id
                                            // must hold at least one entry here; if it is empty,
                                            // the indexer throws and the catch skips this symbol.
                                            int idAux = (int)declClass.Definition_Id[0];

                                            declClass.Definition_Id.Clear();

                                            Go2Fathers((TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)scopeClass).Definition.Id]).SourceGraph, declClass);

                                            // Nothing was found in the class, so the symbol moves
                                            // to the global scope, under the same rules for first
                                            // and later names as in the type pass.
                                            if (declClass.Definition_Id.Count == 0)
                                            {
                                                declClass.Scope = GeneralAST.GlobalScope;

                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(declClass.Name))
                                                {
                                                    // The restored id is the one saved above, usually
                                                    // the id just handed out by defCount.
                                                    declClass.Definition_Id.Add(idAux);
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(declClass.Name, declClass);
                                                }
                                                else
                                                {
                                                    declClass.Definition_Id =
                                                       (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Definition_Id.Clone();
                                                    declClass.Instance_Id =
                                                        (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Instance_Id.Clone();
                                                }

                                                // As in the type pass, the graph takes the plain
                                                // name and the old graph name is used to find the
                                                // FullNames entry to rename.
                                                declClass.computeFullName();

                                                if (declClass.SourceGraph != null)
                                                {
                                                    string aux = ((CSharpGraph)declClass.SourceGraph).FullName;

                                                    ((CSharpGraph)declClass.SourceGraph).FullName = declClass.Name;

                                                    if (FullNames[declClass.Id] != null && FullNames[declClass.Id].ToString() == aux)
                                                    {
                                                        FullNames[declClass.Id] = declClass.Name;
                                                    }
                                                    else
                                                    {
                                                        for (int i = 0; FullNamesHashTable[aux] != null && i < ((ArrayList)FullNamesHashTable[aux]).Count; i++)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[aux])[i]] = declClass.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // No enclosing TypeScope: the symbol is placed in the
                                            // global scope directly, without a Go2Fathers search.
                                            declClass.Scope = GeneralAST.GlobalScope;

                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(declClass.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(declClass.Name, declClass);
                                            }
                                            else
                                            {
                                                declClass.Definition_Id =
                                                   (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Definition_Id.Clone();
                                                declClass.Instance_Id =
                                                    (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[declClass.Name]).Instance_Id.Clone();
                                            }

                                            declClass.computeFullName();

                                            if (declClass.SourceGraph != null)
                                            {
                                                string aux = ((CSharpGraph)declClass.SourceGraph).FullName;

                                                ((CSharpGraph)declClass.SourceGraph).FullName = declClass.Name;

                                                if (FullNames[declClass.Id] != null && FullNames[declClass.Id].ToString() == aux)
                                                {
                                                    FullNames[declClass.Id] = declClass.Name;
                                                }
                                                else
                                                {
                                                    for (int i = 0; FullNamesHashTable[aux] != null && i < ((ArrayList)FullNamesHashTable[aux]).Count; i++)
                                                    {
                                                        FullNames[((ArrayList)FullNamesHashTable[aux])[i]] = declClass.Name;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            else if (!(declClass.SourceGraph is Belvelio.Dom.TypeRef))
                            {
                                // A symbol of neither kind marks this pass as unfinished; TypeRef
                                // graphs were the type pass's.
                                finished = false;
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                }

                try
                {
                    // PostResolveSymbols runs after both passes in its own try block, so a failure
                    // there still lets the final name refresh run.
                    PostResolveSymbols();
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                }

                // Update Full Names property for filtering
                try
                {
                    // Final refresh: each graph's FullName is copied again from its definition,
                    // because both passes renamed definitions and graphs after the first loop.
                    // Only one try surrounds this loop, so an exception ends the refresh for all
                    // later ids.
                    for (int j = startDefId; j <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; j++)
                    {
                        Definition def = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[j];

                        if(def.SourceGraph != null)
                            ((Belvelio.Dom.CSharpGraph)def.SourceGraph).FullName = def.FullName;
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                }
            }
            catch (Exception e)
            {
                // Anything that escapes the inner blocks is logged here. The method still clears
                // its tables and returns finished.
                Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
            }

            // Clear object references
            this.namespaceList.Clear();
            this.namespaceList = new SortedList();

            // Each table is cleared and then replaced with a new empty instance.
            // AllSymbolsIDByFirstName is reached through the GeneralAST type, so it is empty for
            // every later reader once this call ends.
            Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
            Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName = new Hashtable();

            // FullNames and FullNamesHashTable are valid only within one call; the next call
            // rebuilds them from the symbols.
            this.FullNames.Clear();
            this.FullNames = new SortedList();

            this.FullNamesArray.Clear();
            this.FullNamesArray = new SortedList();

            this.FullNamesHashTable.Clear();
            this.FullNamesHashTable = new Hashtable();

            // cached is cleared only when it has been created.
            if (cached != null)
                cached.Clear();

            //To free some memory
            GC.Collect();
            GC.Collect();
            GC.Collect();
            GC.Collect();
            Log.Write("Exit ResolveSymbols");

            // false when any symbol missed its direct lookup or had a graph kind neither pass
            // handles. Exceptions alone never make it false.
            return finished;
        }
        #endregion
    }
}
