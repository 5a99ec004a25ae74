/*
 * Resolves the symbols of an Apex syntax tree in stages that share this partial class's name
 * tables. First, full names are recomputed and copied onto their syntax nodes, and two tables are
 * built: an id-to-name list and a name-to-ids index. Then two walks over SymbolTable bind TypeRef
 * nodes and UnknownReference nodes to definitions. When scope lookup cannot bind a symbol, it is
 * tried against a first-name index and the imports GetNamespaceList returns. If still unbound, it
 * is registered under a new id, then tied to its enclosing type's ancestors through Go2Fathers or
 * moved into the global scope. PostResolveSymbols runs next, node names are synchronised once
 * more, and the lookup tables are emptied whatever happened before.
 */
using System;
using System.Collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
	public partial class ApexAST : IAST
	{
		/// <summary>
		/// Keeping the method from being inlined keeps MethodBase.GetCurrentMethod in every catch
		/// block below reporting this method, so each logged exception is prefixed with its name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ResolveSymbols()
		{
            Log.Trace("enter ResolveSymbols");
            // Starts true and is only ever cleared. It is cleared by each symbol a pass cannot
            // bind directly and by each symbol that is neither a TypeRef nor an UnknownReference.
            // Exceptions are only logged and never clear it.
            Boolean Succeed = true;
            // Each stage has its own try blocks, so a failure in one stage does not stop the next.
            // This outer catch only covers what escapes them, and the cleanup after it runs in
            // every case.
            try
            {
                // Shared by both symbol walks and reset for each symbol. Once set, it ends the
                // candidate loops and import loops and prevents the new-id registration and scope
                // fallbacks for that symbol.
                bool found = false;

                #region Fix Full Name
                // Recomputes each definition's full name before any name is read, because the
                // tables built next and the matching in both walks compare against these names.
                try
                {
                    // AllSymbols.Count is read on every iteration. The try is per id, so a missing
                    // entry or a failed cast is logged and the loop moves on to the next id.
                    for (int index = startDefId; index <= GeneralAST.AllSymbols.Count; index++)
                    {
                        try
                        {
                            GARVILIO.CSharp.SymbolTable.Definition symbol = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[index];
                            symbol.computeFullName();
                            // Definitions without a syntax node only get their own FullName
                            // refreshed; those with one also push it onto the node, which is what
                            // the next stage prefers to read.
                            if (symbol.SourceGraph != null)
                            {
                                ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.FullName;
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
                try
                {
                    // Repeats the same refresh for every definition held in the global scope's
                    // table, enumerated as key/value pairs. Null values are skipped rather than
                    // logged.
                    foreach (DictionaryEntry item in GeneralAST.GlobalScope.DefinitionTable)
                    {
                        try
                        {
                            GARVILIO.CSharp.SymbolTable.Definition symbol = (GARVILIO.CSharp.SymbolTable.Definition)item.Value;
                            if (symbol != null)
                            {
                                symbol.computeFullName();
                                if (symbol.SourceGraph != null)
                                {
                                    ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.FullName;
                                }
                            }

                        }
                        catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
                    }
                }
                catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
                #endregion

                #region Init FullNames
                // Builds the two name tables used by the fallback searches. FullNames maps id to
                // full name. FullNamesHashTable maps full name to the ids that carry it.
                try
                {
                    for (int index = startDefId; index <= GeneralAST.AllSymbols.Count; index++)
                    {
                        try
                        {
                            // The node's FullName is preferred when a node exists; otherwise the
                            // definition's own FullName is stored.
                            if (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[index]).SourceGraph != null)
                                FullNames[index] = ((Belvelio.Dom.CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[index]).SourceGraph).FullName;
                            else
                                FullNames[index] = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[index]).FullName;
                            // Ids with the same name share one list, in ascending id order, so the
                            // list's first element is the lowest id with that name; the rename
                            // steps later rely on that. A null name makes the Hashtable lookup
                            // throw, so that id is logged and left out of the index, although its
                            // FullNames entry is already set.
                            if (FullNamesHashTable[FullNames[index]] == null)
                                FullNamesHashTable[FullNames[index]] = new ArrayList();
                            ((ArrayList)FullNamesHashTable[FullNames[index]]).Add(index);
                        }
                        catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
                    }
                }
                catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
                #endregion
                // Opens a progress stage with one step per symbol. NextStep is called first thing
                // in each iteration, so skipped or failing symbols still advance the progress.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);

                #region Resolve All symbols without Continue Analysis
                try
                {
                // First walk: only symbols whose node is a TypeRef are resolved here.
                // UnknownReference symbols are left for the second walk and only clear Succeed if
                // they are neither kind.
                foreach (GARVILIO.CSharp.SymbolTable.Definition symbol in SymbolTable)
                {
                    try
                    {
                        Configuration.System_Phase.NextStep();
                        found = false;
                        GARVILIO.CSharp.SymbolTable.Scope currentScope = symbol.Scope;
                        // For a node that is itself a scope, the lookup starts at the scope
                        // enclosing the symbol's scope. If that is null, the Lookup below throws
                        // and the per-symbol catch logs it.
                        if (symbol.SourceGraph is Belvelio.Dom.IScope)
                        {
                            currentScope = symbol.Scope.EnclosingScope;
                        }

                        if (symbol.SourceGraph is TypeRef)
                        {
                            GARVILIO.CSharp.SymbolTable.Scope _currentScope = currentScope;
                            // The first lookup happens in the starting scope. The loop after it
                            // climbs outward while the match is an overload set, so a type name
                            // hidden by same-named methods can still reach the type. If the climb
                            // runs out of scopes, the last overload set found stays in _definition
                            // and is used below.
                            GARVILIO.CSharp.SymbolTable.Definition _definition = _currentScope.Lookup(symbol.Name);

                            // overloading
                            while (_definition != null && _currentScope != null && _definition is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                            {
                                _currentScope = _currentScope.EnclosingScope;
                                if (_currentScope != null)
                                    _definition = _currentScope.Lookup(symbol.Name);
                            }

                            // Drops a match that is the very property whose declared type this
                            // TypeRef is. For example, in a property written as Foo Foo, the type
                            // name Foo would otherwise resolve to the property itself, because the
                            // property's Type node and this symbol's node have the same NodeId.
                            if (_definition != null && _definition.SourceGraph != null && _definition.SourceGraph is Belvelio.Dom.PropertyDecl)
                            {
                                Belvelio.Dom.PropertyDecl cloneprop = _definition.SourceGraph as Belvelio.Dom.PropertyDecl;
                                if (cloneprop.Type.NodeId == ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).NodeId)
                                    _definition = null;
                            }
                            else if (_definition != null && _definition.SourceGraph != null && _definition.SourceGraph is Belvelio.Dom.Declarator)
                            {
                                // The same self-match guard for declarators. The declarator's
                                // grandparent is checked as a field declaration or a local
                                // variable statement, and the match is dropped when that
                                // declaration's Type node is this TypeRef, as in Foo Foo;.
                                Belvelio.Dom.Declarator cloneprop = _definition.SourceGraph as Belvelio.Dom.Declarator;
                                if (cloneprop != null && cloneprop._father != null && cloneprop._father._father != null)
                                {
                                    if (cloneprop._father._father is Belvelio.Dom.FieldDecl)
                                    {
                                        if (((Belvelio.Dom.FieldDecl)cloneprop._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).NodeId)
                                            _definition = null;
                                    }
                                    if (cloneprop._father._father is Belvelio.Dom.VariableDeclStmt)
                                    {
                                        if (((Belvelio.Dom.VariableDeclStmt)cloneprop._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).NodeId)
                                            _definition = null;
                                    }
                                }
                            }

                            // A surviving match binds the TypeRef directly, and its FullName is
                            // taken from the bound definition.
                            if (_definition != null)
                            {
                                Belvelio.Dom.TypeRef cloneref = (Belvelio.Dom.TypeRef)symbol.SourceGraph;
                                cloneref.Definition = _definition;
                                cloneref.FullName = cloneref.Definition.FullName;
                            }
                            else
                            {
                                // Cleared as soon as direct lookup fails, even if a fallback below
                                // later binds or registers the symbol.
                                Succeed = false;
                                // Only symbols still at id 0 go through the name-index search,
                                // import search and registration. Symbols that already have an id
                                // skip straight to the enclosing-type fallback further down.
                                if (symbol.Id == 0)
                                {
                                    string name = symbol.Name;
                                    // AllSymbolsIDByFirstName maps a name to a list of ids. The
                                    // whole name is tried first; if it has no entry, the text
                                    // after the last dot is tried instead.
                                    ArrayList Derece_All_Definitions = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[name];
                                    if (Derece_All_Definitions == null)
                                    {
                                        int IndexOf = -1, _IndexOf = -1;
                                        // Finds the last dot. For System.Foo.Bar the dots at 6 and
                                        // 10 are visited, IndexOf ends at 10, and the retry key
                                        // becomes Bar. A name with no dot, or whose only dot is
                                        // the first character, leaves IndexOf at or below 0, so no
                                        // retry happens.
                                        while ((_IndexOf = name.IndexOf(".", IndexOf + 1)) > 0)
                                            IndexOf = _IndexOf;
                                        if (IndexOf > 0)
                                            Derece_All_Definitions = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[name.Substring(IndexOf + 1)];
                                    }
                                    if (Derece_All_Definitions != null)
                                    {
                                        for (int q = 0; q < Derece_All_Definitions.Count && !found; q++)
                                        {
                                            // Candidate names come from the FullNames snapshot.
                                            // Renames made by earlier symbols' fallbacks in this
                                            // walk are already reflected there.
                                            string _fullName = (string)FullNames[Derece_All_Definitions[q]];
                                            if (_fullName != null)
                                            {
                                                _fullName.IndexOf(symbol.Name);
                                                // A candidate matches when its stored full name
                                                // equals the symbol's bare name or the symbol's own
                                                // full name.
                                                if (_fullName.Equals(symbol.Name) || _fullName.Equals(symbol.FullName))
                                                {
                                                    // The candidate must come from a different scope
                                                    // than the symbol.
                                                    if (symbol.Scope != ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]]).Scope)
                                                    {
                                                        // The candidate is also rejected when it sits in the
                                                        // same class as the symbol. It is accepted when
                                                        // either side lacks a node or a Class, or when the
                                                        // two Class NodeIds differ.
                                                        if (symbol.SourceGraph == null || ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).Class == null ||
                                                            GeneralAST.AllSymbols[Derece_All_Definitions[q]] == null ||
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[Derece_All_Definitions[q]])).SourceGraph == null ||
                                                            ((Belvelio.Dom.CSharpGraph)(((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[Derece_All_Definitions[q]])).SourceGraph)).Class == null ||
                                                            ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).Class.NodeId != ((Belvelio.Dom.CSharpGraph)(((GARVILIO.CSharp.SymbolTable.Definition)(GeneralAST.AllSymbols[Derece_All_Definitions[q]])).SourceGraph)).Class.NodeId)
                                                        {
                                                            // The TypeRef keeps its own Definition object. The
                                                            // candidate's id lists are cloned onto that object,
                                                            // so later edits to either side's lists do not reach
                                                            // the other, and the candidate's Id is copied as
                                                            // well.
                                                            Belvelio.Dom.TypeRef cloneref = (Belvelio.Dom.TypeRef)symbol.SourceGraph;
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)cloneref.Definition).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]]).Definition_Id.Clone();
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)cloneref.Definition).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]]).Instance_Id.Clone();
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)cloneref.Definition).Id = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]]).Id;

                                                            // Setting found ends this candidate loop and skips
                                                            // the import search and the registration below.
                                                            found = true;

                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (!found)
                                    {
                                        // Each entry of the returned list is cast to Import and
                                        // tried in order, and the first import that yields a match
                                        // wins.
                                        ArrayList namespaceArray = GetNamespaceList(symbol);
                                        for (int i = 0; i < namespaceArray.Count && !found; i++)
                                        {
                                            Import i_ = (Import)namespaceArray[i];
                                            string fullname;

                                            // Builds the name the symbol would have through this
                                            // import. For alias X, namespace A.B and name X.Foo,
                                            // the alias prefix is replaced and the result is
                                            // A.B.Foo. Without a matching alias prefix, the
                                            // namespace and the name are joined with a dot, which
                                            // gives A.B.Foo for a plain Foo.
                                            if (i_.Alias != null && symbol.Name.IndexOf(i_.Alias) == 0)
                                                fullname = i_.Namespace + symbol.Name.Substring(i_.Alias.Length);
                                            else if (i_.Alias == null)
                                                fullname = i_.Namespace + "." + symbol.Name;
                                            else
                                                fullname = i_.Namespace + "." + symbol.Name;

                                            // Candidates are looked up by the last dotted segment
                                            // of the name, because the first-name index is keyed
                                            // by simple names.
                                            string symbolname = symbol.Name;
                                            if (symbolname.Contains("."))
                                            {
                                                string[] temp_name = symbolname.Split('.');
                                                if (temp_name.Length > 0)
                                                    symbolname = temp_name[temp_name.Length - 1];
                                            }

                                            Derece_All_Definitions = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[symbolname];
                                            if (Derece_All_Definitions != null)
                                            {
                                                for (int q = 0; q < Derece_All_Definitions.Count && !found; q++)
                                                {
                                                    string _fullName = (string)FullNames[Derece_All_Definitions[q]];
                                                    if (_fullName != null)
                                                    {
                                                        // The FullNames entry only filters out ids without a
                                                        // name. The comparison itself uses the candidate's
                                                        // current FullName, which must equal the built name
                                                        // or end with a dot plus it. A.B.Foo therefore
                                                        // matches Root.A.B.Foo but not XA.B.Foo.
                                                        if (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]]).FullName == fullname || ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]]).FullName.EndsWith("." + fullname))
                                                        {
                                                            // Unlike the name-index match above, this replaces
                                                            // the TypeRef's Definition with the candidate object
                                                            // itself.
                                                            Belvelio.Dom.TypeRef cloneref = (Belvelio.Dom.TypeRef)symbol.SourceGraph;
                                                            cloneref.Definition = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]];
                                                            found = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (!found)
                                    {
                                        // The post-increment gives the symbol defCount's current
                                        // value and advances the counter by one, so each newly
                                        // registered symbol gets a distinct id. Its definition and
                                        // instance lists then name itself.
                                        symbol.Id = GeneralAST.defCount++;
                                        GeneralAST.AddSymbol(symbol.Id, symbol);
                                        // FullNames is keyed by symbol id, so the new name is
                                        // stored under this symbol's id.
                                        FullNames[symbol.Id] = symbol.FullName;
                                        if (symbol.SourceGraph != null)
                                            ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.FullName;
                                        symbol.AddNewDefinitionID(symbol.Id);
                                        symbol.AddNewInstanceID(symbol.Id);
                                    }
                                }
                                // Reached by every TypeRef still unbound: those just registered
                                // and those that already had an id.
                                if (!found)
                                {

                                    // The loop walks outward from the scope enclosing the symbol's
                                    // scope to the nearest type scope. It stops at null if there
                                    // is none.
                                    GARVILIO.CSharp.SymbolTable.Scope Currentclassd = symbol.Scope.EnclosingScope;
                                    for (; Currentclassd != null && !(Currentclassd is GARVILIO.CSharp.SymbolTable.TypeScope); Currentclassd = Currentclassd.EnclosingScope) ;
                                    if (Currentclassd != null)
                                    {
                                        // The list is emptied so that, at the count check, it
                                        // holds only what Go2Fathers adds for the enclosing type
                                        // and this symbol.
                                        symbol.Definition_Id.Clear();
                                        // The enclosing type's declaration node is found through
                                        // the type scope's definition id in AllSymbols. A node
                                        // that is not a TypeDecl makes the cast throw, and the
                                        // symbol is logged and skipped.
                                        Belvelio.Dom.TypeDecl td = (Belvelio.Dom.TypeDecl)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)Currentclassd).Definition.Id]).SourceGraph;
                                        Go2Fathers(td, symbol);
                                        // When Go2Fathers adds nothing, the symbol is moved to the
                                        // global scope. The first unresolved symbol with a given
                                        // name becomes the global entry with its own id. Later
                                        // ones copy that entry's id lists, so two unbound Foo
                                        // references in different classes end up sharing the first
                                        // one's ids.
                                        if (symbol.Definition_Id.Count == 0)
                                        {
                                            symbol.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(symbol.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(symbol.Name, symbol);
                                                symbol.Definition_Id.Add(symbol.Id);
                                            }
                                            else
                                            {
                                                symbol.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Definition_Id.Clone();
                                                symbol.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Instance_Id.Clone();
                                            }
                                            // The full name is recomputed after the scope change.
                                            // The node, however, gets the bare Name, and the
                                            // tables are updated to match.
                                            symbol.computeFullName();
                                            if (symbol.SourceGraph != null)
                                            {
                                                // The node's previous full name is captured before
                                                // being overwritten, so the stale FullNames entry
                                                // can still be found by its old value.
                                                string _fn = ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName;
                                                ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.Name;
                                                // If this symbol's own FullNames entry still holds the
                                                // old full name, it is renamed. Otherwise the first
                                                // index recorded for the old name in FullNamesHashTable
                                                // is renamed.
                                                if (FullNames[symbol.Id] != null && FullNames[symbol.Id].ToString() == _fn)
                                                    FullNames[symbol.Id] = symbol.Name;
                                                else
                                                {
                                                    if (FullNamesHashTable[_fn] != null && ((ArrayList)FullNamesHashTable[_fn]).Count > 0)
                                                        FullNames[((ArrayList)FullNamesHashTable[_fn])[0]] = symbol.Name;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Currentclassd = symbol.Scope.EnclosingScope;
                                        for (; Currentclassd != null && !(Currentclassd is GARVILIO.CSharp.SymbolTable.TypeScope); Currentclassd = Currentclassd.EnclosingScope) ;
                                        if (Currentclassd != null)
                                        {
                                            symbol.Definition_Id.Clear();
                                            Belvelio.Dom.TypeDecl td = (Belvelio.Dom.TypeDecl)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)Currentclassd).Definition.Id]).SourceGraph;
                                            Go2Fathers(td, symbol);
                                            if (symbol.Definition_Id.Count == 0)
                                            {
                                                symbol.Definition_Id.Add(symbol.Id);
                                                symbol.Scope = GeneralAST.GlobalScope;
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(symbol.Name))
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(symbol.Name, symbol);
                                                else
                                                {
                                                    symbol.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Definition_Id.Clone();
                                                    symbol.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Instance_Id.Clone();
                                                }
                                                symbol.computeFullName();
                                                if (symbol.SourceGraph != null)
                                                {
                                                    string _fn = ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName;
                                                    ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.Name;
                                                    if (FullNames[symbol.Id] != null && FullNames[symbol.Id].ToString() == _fn)
                                                        FullNames[symbol.Id] = symbol.Name;
                                                    else
                                                    {
                                                        if (FullNamesHashTable[_fn] != null && ((ArrayList)FullNamesHashTable[_fn]).Count > 0)
                                                            FullNames[((ArrayList)FullNamesHashTable[_fn])[0]] = symbol.Name;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no enclosing type, Go2Fathers is not called and
                                            // the symbol goes straight to the global scope. Its
                                            // Definition_Id is not cleared here, so a symbol
                                            // registered above keeps its own id when its name is
                                            // new to the global table.
                                            symbol.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(symbol.Name))
                                                GeneralAST.GlobalScope.DefinitionTable.Add(symbol.Name, symbol);
                                            else
                                            {
                                                // The name is already global, so the existing
                                                // entry's id lists are cloned onto this symbol.
                                                symbol.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Definition_Id.Clone();
                                                symbol.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Instance_Id.Clone();
                                            }
                                            // The rename sequence that follows matches the one
                                            // used in the enclosing-type branch.
                                            symbol.computeFullName();
                                            if (symbol.SourceGraph != null)
                                            {
                                                string _fn = ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName;
                                                ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.Name;
                                                if (FullNames[symbol.Id] != null && FullNames[symbol.Id].ToString() == _fn)
                                                    FullNames[symbol.Id] = symbol.Name;
                                                else
                                                {
                                                    if (FullNamesHashTable[_fn] != null && ((ArrayList)FullNamesHashTable[_fn]).Count > 0)
                                                        FullNames[((ArrayList)FullNamesHashTable[_fn])[0]] = symbol.Name;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (!(symbol.SourceGraph is UnknownReference))
                        {
                            // A symbol of neither kind clears Succeed; UnknownReference nodes are
                            // the second pass's.
                            Succeed = false;
                        }
                    }
                    catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
                }
                }
                catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
                #endregion

                // Opens a fresh progress stage of the same size for the second walk.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                #region Resolve All symbols with Continue Analysis
                try
                {
                // Second walk over the same symbols: only UnknownReference nodes are resolved, and
                // TypeRef nodes pass through untouched.
                foreach (GARVILIO.CSharp.SymbolTable.Definition symbol in SymbolTable)
                {
                    try
                    {
                        Configuration.System_Phase.NextStep();
                        found = false;
                        GARVILIO.CSharp.SymbolTable.Scope currentScope = symbol.Scope;
                        if (symbol.SourceGraph is Belvelio.Dom.IScope)
                        {
                            currentScope = symbol.Scope.EnclosingScope;
                        }

                        if (symbol.SourceGraph is UnknownReference)
                        {
                            // A single lookup with no climb past overloads. Here an overload set
                            // is a valid result and is handled below.
                            GARVILIO.CSharp.SymbolTable.Definition _definition = currentScope.Lookup(symbol.Name);
                            // The same self-match guard as in the first walk. For a declarator,
                            // the local-variable check runs only when the grandparent is not a
                            // field declaration.
                            if (_definition != null && _definition.SourceGraph != null && _definition.SourceGraph is Belvelio.Dom.PropertyDecl)
                            {
                                Belvelio.Dom.PropertyDecl cloneprop = _definition.SourceGraph as Belvelio.Dom.PropertyDecl;
                                if (cloneprop.Type.NodeId == ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).NodeId)
                                    _definition = null;
                            }
                            else if (_definition != null && _definition.SourceGraph != null && _definition.SourceGraph is Belvelio.Dom.Declarator)
                            {
                                Belvelio.Dom.Declarator cloneprop = _definition.SourceGraph as Belvelio.Dom.Declarator;
                                if (cloneprop != null && cloneprop._father != null && cloneprop._father._father != null && cloneprop._father._father is Belvelio.Dom.FieldDecl)
                                {
                                    if (((Belvelio.Dom.FieldDecl)cloneprop._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).NodeId)
                                        _definition = null;
                                }
                                else if (cloneprop != null && cloneprop._father != null && cloneprop._father._father != null && cloneprop._father._father is Belvelio.Dom.VariableDeclStmt &&
                                    ((Belvelio.Dom.VariableDeclStmt)cloneprop._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).NodeId)
                                    _definition = null;
                            }

                            if (_definition != null)
                            {
                                // _definition itself is not stored on the reference. The
                                // reference's existing Definition object is updated from it below.
                                Belvelio.Dom.UnknownReference cloneref = (Belvelio.Dom.UnknownReference)symbol.SourceGraph;
                                // The node's FullName is read from the reference's current
                                // Definition before that object is changed below.
                                cloneref.FullName = cloneref.Definition.FullName;

                                // For an overload set, the reference's definition ids are replaced
                                // by the id of every overload, in the set's order.
                                if (_definition is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                {
                                    ((GARVILIO.CSharp.SymbolTable.Definition)cloneref.Definition).Definition_Id.Clear();
                                    for (int i = 0; i < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)_definition).Definitions.Count; i++)
                                        ((GARVILIO.CSharp.SymbolTable.Definition)cloneref.Definition).Definition_Id.Add(((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)_definition).Definitions[i].Id);
                                    // Go2Children is called only when the symbol's node has a
                                    // Class and that Class is a ClassDecl.
                                    if (symbol != null && symbol.SourceGraph != null && ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).Class != null &&
                                        ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).Class is Belvelio.Dom.ClassDecl)
                                        Go2Children((Belvelio.Dom.ClassDecl)((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).Class, symbol);

                                }
                                else
                                {
                                    // For a single definition, its name, id, scope and id lists
                                    // are copied onto the reference's Definition object, and the
                                    // full name is recomputed under the new scope.
                                    GARVILIO.CSharp.SymbolTable.Definition _cloneref = ((Belvelio.Dom.UnknownReference)symbol.SourceGraph).Definition as GARVILIO.CSharp.SymbolTable.Definition;
                                    _cloneref.Name = _definition.Name;
                                    _cloneref.Id = _definition.Id;
                                    // These lists are assigned, not cloned as elsewhere in this
                                    // method, so the reference's Definition and _definition now
                                    // share the same list objects.
                                    _cloneref.Instance_Id = _definition.Instance_Id;
                                    _cloneref.Definition_Id = _definition.Definition_Id;
                                    _cloneref.MembersDefinition_id = _definition.MembersDefinition_id;
                                    _cloneref.MembersInstance_id = _definition.MembersInstance_id;
                                    _cloneref.Scope = _definition.Scope;
                                    _cloneref.computeFullName();
                                }

                            }
                            else
                            {
                                // Cleared here as in the first walk, whatever the fallbacks below
                                // achieve.
                                Succeed = false;
                                if (!found)
                                {
                                    if (!found)
                                    {
                                        // The import search as in the first walk, except that
                                        // candidates are indexed by the symbol's whole name rather
                                        // than its last segment, and that it runs for any id, not
                                        // only id 0.
                                        ArrayList namespaceArray = GetNamespaceList(symbol);
                                        for (int i = 0; i < namespaceArray.Count && !found; i++)
                                        {
                                            Import i_ = (Import)namespaceArray[i];

                                            string fullname;
                                            if (i_.Alias != null && symbol.Name.IndexOf(i_.Alias) == 0)
                                                fullname = i_.Namespace + symbol.Name.Substring(i_.Alias.Length);
                                            else if (i_.Alias == null)
                                                fullname = i_.Namespace + "." + symbol.Name;
                                            else
                                                fullname = i_.Namespace + "." + symbol.Name;

                                            ArrayList Derece_All_Definitions = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[symbol.Name];
                                            if (Derece_All_Definitions != null)
                                            {
                                                for (int q = 0; q < Derece_All_Definitions.Count; q++)
                                                {
                                                    string _fullName = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]]).FullName;
                                                    // A candidate matches on an exact name, or when the
                                                    // built name first occurs at its very end right
                                                    // after a dot and the candidate is not this symbol.
                                                    // For example, A.B.Foo in X.A.B.Foo occurs at 2,
                                                    // which equals 9 minus 7, and is preceded by a dot.
                                                    if (_fullName == fullname || ((_fullName.IndexOf(fullname) > 0) && (_fullName.IndexOf(fullname) == _fullName.Length - fullname.Length) &&
                                                        symbol.Id != (int)Derece_All_Definitions[q] && _fullName[_fullName.IndexOf(fullname) - 1] == '.'))
                                                    {
                                                        // The reference's Definition is replaced by the
                                                        // matched candidate object.
                                                        Belvelio.Dom.UnknownReference cloneref = (Belvelio.Dom.UnknownReference)symbol.SourceGraph;
                                                        cloneref.Definition = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[Derece_All_Definitions[q]];
                                                        found = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (!found)
                                    {
                                        // Registration here adds only the definition id. It sets
                                        // no instance id and leaves FullNames and the node name
                                        // unchanged.
                                        symbol.Id = GeneralAST.defCount++;
                                        GeneralAST.AddSymbol(symbol.Id, symbol);
                                        symbol.AddNewDefinitionID(symbol.Id);
                                    }
                                }
                                // The same enclosing-type and global-scope fallback as in the
                                // first walk, applied to unbound references.
                                if (!found)
                                {
                                    GARVILIO.CSharp.SymbolTable.Scope Currentclassd = symbol.Scope.EnclosingScope;
                                    for (; Currentclassd != null && !(Currentclassd is GARVILIO.CSharp.SymbolTable.TypeScope); Currentclassd = Currentclassd.EnclosingScope) ;
                                    if (Currentclassd != null)
                                    {
                                        // The first definition id is saved before clearing, so it
                                        // can be restored if the symbol becomes a new global
                                        // entry. An empty list makes the ArrayList indexer throw,
                                        // and the symbol is logged and skipped.
                                        int tmpid = (int)symbol.Definition_Id[0];
                                        symbol.Definition_Id.Clear();
                                        Belvelio.Dom.TypeDecl td = (Belvelio.Dom.TypeDecl)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)Currentclassd).Definition.Id]).SourceGraph;
                                        // As in the first walk, only what Go2Fathers adds decides
                                        // whether the symbol stays tied to its enclosing type.
                                        Go2Fathers(td, symbol);
                                        if (symbol.Definition_Id.Count == 0)
                                        {
                                            symbol.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(symbol.Name))
                                            {
                                                // A name new to the global table gets back the saved
                                                // id rather than the symbol's current Id.
                                                symbol.Definition_Id.Add(tmpid);
                                                GeneralAST.GlobalScope.DefinitionTable.Add(symbol.Name, symbol);
                                            }
                                            else
                                            {
                                                // An existing global entry's id lists are cloned, so
                                                // repeated unbound names share one set of ids.
                                                symbol.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Definition_Id.Clone();
                                                symbol.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Instance_Id.Clone();
                                            }
                                            symbol.computeFullName();
                                            if (symbol.SourceGraph != null)
                                            {
                                                string _fn = ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName;
                                                ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.Name;
                                                if (FullNames[symbol.Id] != null && FullNames[symbol.Id].ToString() == _fn)
                                                    FullNames[symbol.Id] = symbol.Name;
                                                else
                                                {
                                                    if (FullNamesHashTable[_fn] != null && ((ArrayList)FullNamesHashTable[_fn]).Count > 0)
                                                        FullNames[((ArrayList)FullNamesHashTable[_fn])[0]] = symbol.Name;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no enclosing type, the symbol goes straight to the
                                        // global scope and keeps its current id lists unless a
                                        // global entry already exists.
                                        symbol.Scope = GeneralAST.GlobalScope;
                                        if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(symbol.Name))
                                            GeneralAST.GlobalScope.DefinitionTable.Add(symbol.Name, symbol);
                                        else
                                        {
                                            symbol.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Definition_Id.Clone();
                                            symbol.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.GlobalScope.DefinitionTable[symbol.Name]).Instance_Id.Clone();
                                        }
                                        symbol.computeFullName();
                                        if (symbol.SourceGraph != null)
                                        {
                                            string _fn = ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName;
                                            ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.Name;
                                            if (FullNames[symbol.Id] != null && FullNames[symbol.Id].ToString() == _fn)
                                                FullNames[symbol.Id] = symbol.Name;
                                            else
                                            {
                                                if (FullNamesHashTable[_fn] != null && ((ArrayList)FullNamesHashTable[_fn]).Count > 0)
                                                    FullNames[((ArrayList)FullNamesHashTable[_fn])[0]] = symbol.Name;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (!(symbol.SourceGraph is TypeRef))
                        {
                            // A symbol of neither kind clears Succeed; TypeRef nodes were the
                            // first pass's.
                            Succeed = false;
                        }
                    }
                    catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
                }
                }
                catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
                #endregion

                // Has its own try, so a failure there still lets the final name synchronisation
                // run.
                try { PostResolveSymbols(); }
                catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }

                #region Update FullNames
                {
                    // Pushes every definition's final FullName back onto its node, which includes
                    // ids registered during the walks, since Count is reread. A single try covers
                    // the whole loop, so one failing id stops the updates for all later ids.
                    try
                    {
                        for (int index = startDefId; index <= GeneralAST.AllSymbols.Count; index++)
                        {
                            GARVILIO.CSharp.SymbolTable.Definition symbol = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[index];
                            if (symbol.SourceGraph != null)
                            {
                                ((Belvelio.Dom.CSharpGraph)symbol.SourceGraph).FullName = symbol.FullName;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }
                #endregion

            }
            catch (Exception ex) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex); }
            #region Cleaning Unused collections
            // Runs after the outer catch, so the tables are emptied even when resolution failed.
            // Each collection is cleared and then replaced by a new empty instance.
            namespaceList.Clear();
            namespaceList = new System.Collections.SortedList();
            // This index lives on GeneralAST, so after this call it is empty for any other code
            // that reads it, and a second call to this method would find no candidates in it.
            GeneralAST.AllSymbolsIDByFirstName.Clear();
            GeneralAST.AllSymbolsIDByFirstName = new System.Collections.Hashtable();
            // The id-to-name list and the name-to-ids index are rebuilt from scratch by each call,
            // so nothing stale carries over.
            FullNames.Clear();
            FullNames = new System.Collections.SortedList();
            FullNamesArray.Clear();
            FullNamesArray = new System.Collections.SortedList();
            FullNamesHashTable.Clear();
            FullNamesHashTable = new System.Collections.Hashtable();
            // The cache may never have been created, hence the null check.
            if (cached != null)
                cached.Clear();
            // Forces repeated full garbage collections so the memory of the dropped collections is
            // reclaimed before returning; the caller waits while this runs.
            GC.Collect();
            GC.Collect();
            GC.Collect();
            #endregion
            Log.Write("Exit ResolveSymbols");
            // The caller gets false whenever either walk needed a fallback, even if every such
            // symbol was later bound or registered.
            return Succeed;
        }
	}
}
