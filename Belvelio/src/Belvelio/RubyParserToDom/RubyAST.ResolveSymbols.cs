/*
 * Binds the names in this AST's symbol table to definitions and settles the full names of all
 * symbols from startDefId upward. Partial classes are merged first. Full names are then computed
 * and cached in FullNames and FullNamesHashTable, which the later steps read. A first pass
 * resolves type references through scope lookup, the global first-name index and the visible
 * imports; failing those, it registers the reference as a new symbol placed through the enclosing
 * type's bases or in the global scope. A second pass does the same for references of unknown kind.
 * PostResolveSymbols runs next, full names are copied back to the graphs, and the per-run caches
 * and the shared name index are emptied.
 */
namespace Belvelio.RubyParserToDom
{
	public partial class RubyAST : Belvelio.ParserToDom.IAST
	{
		/// <summary>
		/// With inlining turned off, MethodBase.GetCurrentMethod in the log calls below reports
		/// this method rather than a caller it could have been inlined into.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ResolveSymbols()
        {
            Log.Trace("enter ResolveSymbols");
            // Starts true and is only ever assigned false below. The exception handlers never
            // touch it, so a symbol whose handling throws before reaching one of those assignments
            // leaves the result true.
            bool ResolveSymbols = true;
            // This try spans every step up to the final full-name sync. An exception that escapes
            // the inner handlers skips whatever steps remain, but the cache reset after the catch
            // still runs and the method returns normally.
            try
            {
                // Marks that the current symbol has been bound. Both passes reset it for each
                // symbol. The candidate loops test it in their conditions, so the first accepted
                // candidate also ends the surrounding import loop and skips the registration
                // blocks.
                bool b = false;
                // Partial classes are merged before any full name is computed, so the passes below
                // work on the merged members.
                GARVILIO.CSharp.Parse.Resolve.GeneralResolveFunctions.MergeMembersOfPartialClasses(startDefId);
                //for each symbol, correct full name
                try
                {
                    // AllSymbols is read by integer key from startDefId up to and including Count.
                    // A missing or failing entry is logged, and the loop continues with the next
                    // id.
                    for (int i = startDefId; i <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            GARVILIO.CSharp.SymbolTable.Definition d = (GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i];
                            // The name is computed before the graph copy so the graph receives the
                            // fresh value. The FullNames cache built further down prefers the
                            // graph's name, so it sees the same result.
                            d.computeFullName();
                            if (d.SourceGraph != null)
                            {
                                ((Belvelio.Dom.CSharpGraph) d.SourceGraph).FullName
                                          = d.FullName;
                            }
                        }
                        catch (System.Exception e)
                        {
                            Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module+ "->" +System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Only a failure outside the per-id try lands here, such as one while reading
                    // Count. It ends this loop early, and the global-scope loop below still runs.
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }

                // add the FullName of all global scope definitions
                try
                {
                    // Definitions in the global scope get their full names here as well. Null
                    // entries in the table are skipped.
                    foreach (System.Collections.DictionaryEntry de in Belvelio.ParserToDom.GeneralAST.GlobalScope
                        .DefinitionTable)
                    {
                        try
                        {
                            // A value that is not a Definition makes this cast throw. The catch
                            // below logs it and the loop moves on to the next entry.
                            GARVILIO.CSharp.SymbolTable.Definition d =
                                (GARVILIO.CSharp.SymbolTable.Definition)de.Value;
                            if (d != null)
                            {
                                d.computeFullName();
                                if (d.SourceGraph != null)
                                {
                                    ((Belvelio.Dom.CSharpGraph) d
                                        .SourceGraph).FullName = d.FullName;
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }
                
                try
                {
                // FullNames holds the full name for each symbol id, preferring the name stored on
                // the source graph. FullNamesHashTable maps each full name to the list of ids that
                // share it, because duplicate names are kept rather than rejected.
                for (int i = startDefId; i <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; i++)
                {
                    try
                    {
                        if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph != null)
                        {
                            // The graph's name is preferred because the first loop set it from the
                            // definition's computed name. A definition with no graph falls back to
                            // its own FullName.
                            FullNames[i] = ((Belvelio.Dom.CSharpGraph) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).SourceGraph).FullName;
                        }
                        else
                        {
                            FullNames[i] = ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i]).FullName;
                        }
                        // The cache is filled in ascending id order, so each list is sorted by id.
                        // With ids 5 and 9 both named "A.B", FullNamesHashTable["A.B"] ends as [5,
                        // 9]. Ids registered later in the first pass get a FullNames entry but are
                        // never appended to these lists.
                        if (FullNamesHashTable[FullNames[i]] == null)
                        {
                            FullNamesHashTable[FullNames[i]] = new System.Collections.ArrayList();
                        }
                            ((System.Collections.ArrayList) FullNamesHashTable[FullNames[i]]).Add(i);
                    
                    }
                    catch (System.Exception e)
                    {
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }
                }
                catch (System.Exception e)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }
            // One progress step is counted per symbol in each of the two passes.
            Configuration.System_Phase.StartNewStage(SymbolTable.Count);
            try
            {
                // Both passes walk this AST's own SymbolTable. FullNames, by contrast, was filled
                // from the AllSymbols ids from startDefId on.
                foreach (GARVILIO.CSharp.SymbolTable.IDefinition i in SymbolTable)
                {
                    // This cast sits outside the per-symbol try. An entry that is not a Definition
                    // therefore throws to the catch after the loop and ends the whole first pass,
                    // not just this symbol.
                    GARVILIO.CSharp.SymbolTable.Definition t = (GARVILIO.CSharp.SymbolTable.Definition
                        )i;
                    // Each symbol has its own try block, so one failure is logged and the pass
                    // goes on with the remaining symbols.
                    try
                    {
                        // The step is counted before any work, so a symbol whose handling throws
                        // still advances the progress stage.
                        Configuration.System_Phase.NextStep();
                        b = false;
                        // for scope definitions the lookup starts in the enclosing scope
                        GARVILIO.CSharp.SymbolTable.Scope tempScope = t.Scope;
                        // For a definition that is itself a scope, the lookup starts one level
                        // out, so it does not find its own contents.
                        if (t.SourceGraph is Belvelio.Dom.IScope)
                            tempScope = t.Scope.EnclosingScope;

                        // Only type references are resolved in this pass. Unknown references are
                        // left for the second pass, and any other kind clears the result in the
                        // else-if further down.
                        if (t.SourceGraph is Belvelio.Dom.TypeRef)
                        {
                            try
                            {
                                // If tempScope is null, as for a scope definition with no
                                // enclosing scope, Lookup throws. The catch at the end of this
                                // block logs it without clearing the result flag.
                                GARVILIO.CSharp.SymbolTable.Scope s = tempScope;
                                GARVILIO.CSharp.SymbolTable.Definition def
                                     = s.Lookup(t.Name);
                                // A type reference must not bind to a method group. While the
                                // match is an OverloadableDefinition, the lookup keeps moving
                                // outward one scope at a time. It stops on a non-overloadable
                                // match, on no match, or when the outermost scope has been passed.
                                while (def != null && s != null && def is
                                    GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                {
                                    s = s.EnclosingScope;
                                    // Once s passes the outermost scope, def still holds the last
                                    // method-group match, so the loop ends with an
                                    // OverloadableDefinition and the binding below accepts it.
                                    // Only a lookup that finds nothing in a scope that still
                                    // exists leaves def null.
                                    if (s != null)
                                    {
                                        def = s.Lookup(t.Name);
                                    }
                                }

                                if (def != null && def.SourceGraph != null && def.SourceGraph is Belvelio.Dom.PropertyDecl)
                                {
                                    Belvelio.Dom.PropertyDecl pDecl = def.SourceGraph as Belvelio.Dom.PropertyDecl;
                                    // When a property's declared type node is this reference
                                    // itself, as in "Foo Foo { get; }", the lookup has found the
                                    // member rather than the type. Dropping the match sends the
                                    // name on to the global and import fallbacks.
                                    if (pDecl.Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                    {
                                        def = null;
                                    }
                                }
                                else if (def != null && def.SourceGraph != null && def.SourceGraph is Belvelio.Dom.Declarator)
                                {
                                    Belvelio.Dom.Declarator declNd = def.SourceGraph as Belvelio.Dom.Declarator;
                                    // A field declaration such as "Foo Foo;" finds its own
                                    // declarator when looking up the type name. The declarator's
                                    // grandparent is the FieldDecl, and if that field's type node
                                    // is this very reference, the match is dropped so the type is
                                    // looked up by the fallbacks instead.
                                    if (declNd != null && declNd._father != null && declNd._father._father != null && declNd._father._father is Belvelio.Dom.FieldDecl && ((Belvelio.Dom.FieldDecl)declNd._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                    {
                                        def = null;
                                    }
                                }
                                if (def != null)
                                {
                                    Belvelio.Dom.TypeRef tr =
                                        (Belvelio.Dom.TypeRef)t.SourceGraph;
                                    // The definition object found by the lookup is stored on the
                                    // graph as it is. No id is assigned and b is not set here, and
                                    // the name-index, import, registration and placement steps in
                                    // the else branch are all skipped.
                                    tr.Definition = def;
                                    tr.FullName = tr.Definition.FullName;
                                }
                                else
                                {
                                    // The flag is cleared as soon as the scope lookup misses. The
                                    // result therefore stays false even when a later fallback
                                    // binds the reference.
                                    ResolveSymbols = false;

                                    // Id 0 marks a reference that is not yet registered. Only
                                    // these references are matched by name or registered as new
                                    // symbols.
                                    if (t.Id == 0)
                                    {
                                        string Name = t.Name;
                                        // The lookup tries the whole name first and retries with
                                        // the last dotted segment only when nothing is found.
                                        System.Collections.ArrayList element = (System.Collections.ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[Name];
                                        if (element == null)
                                        {
                                            int indexOld = -1;
                                            int indexNew = -1;
                                            // IndexOf must return more than zero to continue, so
                                            // indexOld ends at the last dot that is not at
                                            // position 0. For "A.B.C" the dots sit at 1 and 3,
                                            // indexOld becomes 3, and the lookup below uses "C". A
                                            // name with no dot leaves indexOld at -1 and skips the
                                            // retry.
                                            while ((indexNew = Name.IndexOf(".", indexOld + 1)) > 0)
                                            {
                                                indexOld = indexNew;
                                            }
                                            if (indexOld > 0)
                                            {
                                                element = (System.Collections.ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[Name.Substring(indexOld + 1)];
                                            }
                                        }
                                        if (element != null)
                                        {
                                            // Candidates are tried in the order the index lists
                                            // their ids. Only the first one that passes both the
                                            // name test and the scope and class test is used.
                                            for (int ij = 0; ij < element.Count
                                                && !b; ij++)
                                            {
                                                // Candidate names come from the FullNames cache by
                                                // id. An id with no cached name reads null and is
                                                // passed over.
                                                string FName = (string)FullNames[element[ij]];
                                                if (FName != null)
                                                {
                                                    int index = FName.IndexOf(t.Name);
                                                    // A candidate is accepted only when its cached full
                                                    // name equals the reference's bare Name or its
                                                    // FullName. With Name "Bar" and FullName "N.Bar", a
                                                    // candidate cached as "N.Bar" matches, while one
                                                    // cached as "M.N.Bar" does not.
                                                    if (FName.Equals(t.Name) || FName.Equals(t.FullName)
                                                        )
                                                    {
                                                        {
                                                            // A candidate declared in the same scope, or in the
                                                            // same class (compared by NodeId), is skipped. Any
                                                            // missing class or source graph on either side
                                                            // counts as a different class and lets the match
                                                            // through.
                                                            if (t.Scope != ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[ij]]).Scope)
                                                            {
                                                                if (t.SourceGraph == null || ((Belvelio.Dom.CSharpGraph)t.SourceGraph).Class == null || Belvelio.ParserToDom.GeneralAST.AllSymbols[element[ij]] == null || ((Belvelio.Dom.CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[
                                                                        ij]]).SourceGraph) == null || ((Belvelio.Dom.CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[
                                                                        ij]]).SourceGraph).Class == null || ((Belvelio.Dom.CSharpGraph)t.SourceGraph).Class.NodeId != ((Belvelio.Dom.CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[
                                                                        ij]]).SourceGraph).Class.NodeId)
                                                                {
                                                                    // The reference's definition takes copies of the
                                                                    // target's id lists and the target's Id, so later
                                                                    // changes to the target's lists do not show up here.
                                                                    Belvelio.Dom.TypeRef tr = (Belvelio.Dom.TypeRef)t.SourceGraph;
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)tr
                                                                        .Definition).Definition_Id
                                                                                          = (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[ij]]).Definition_Id.Clone();

                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)tr
                                                                        .Definition).Instance_Id
                                                                                          = (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[ij]]).Instance_Id.Clone();

                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)tr
                                                                        .Definition).Id
                                                                                          = ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[ij]]).Id;
                                                                    // With b set, the import search, the registration
                                                                    // and the scope placement further down are all
                                                                    // skipped for this symbol. The graph keeps its own
                                                                    // Definition object; only that object's ids were
                                                                    // replaced.
                                                                    b = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (!b)
                                        {
                                            // The imports visible to t are tried in order, and the
                                            // first definition that matches ends the search.
                                            System.Collections.ArrayList namespaceList = GetNamespaceList(t);
                                            // The local namespaceList declared just above hides
                                            // the field of the same name that is reset at the end
                                            // of the method. It holds what GetNamespaceList
                                            // returns for t.
                                            for (int ij = 0; ij < namespaceList.Count
                                                && !b; ij++)
                                            {
                                                Belvelio.Dom.Import id = (Belvelio.Dom.Import
                                                    )namespaceList[ij];
                                                string fn;
                                                // An alias only counts when the name starts with it,
                                                // and the alias text is replaced by its namespace.
                                                // For alias "X" meaning "Sys.IO", the name "X.File"
                                                // becomes "Sys.IO.File". In every other case the
                                                // namespace is put in front with a dot.
                                                if (id.Alias != null && t.Name.IndexOf(id.Alias)==0)
                                                {
                                                    // Substring keeps the separator that follows the
                                                    // alias, so removing "X" from "X.File" leaves
                                                    // ".File" and no extra dot is needed between
                                                    // namespace and name.
                                                    fn = id.Namespace + t.Name.Substring(id.Alias.Length);
                                                }
                                                else if (id.Alias == null)
                                                {
                                                    fn = id.Namespace + "." + t.Name;
                                                }
                                                else
                                                {
                                                    fn = id.Namespace + "." + t.Name;
                                                }

                                                // The index by first name is keyed on the last
                                                // segment, so "A.B" is looked up as "B".
                                                Name = t.Name;
                                                if (Name.Contains("."))
                                                {
                                                    string[] reformats = Name.Split('.');
                                                    if (reformats.Length > 0)
                                                    {
                                                        Name = reformats[reformats.Length - 1];
                                                    }
                                                }
                                                // Unlike the first lookup, which tries the whole
                                                // name before its last segment, this one uses only
                                                // the last segment. Name is the same on every import
                                                // iteration, so element is fetched again with the
                                                // same key each time.
                                                element = (System.Collections.ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[Name];
                                                if (element != null)
                                                {
                                                    for (int ik = 0; ik < element.
                                                        Count && !b; ik++)
                                                    {
                                                        string FName = (string)FullNames[element[ik]];
                                                        // FName is only checked for null here. The
                                                        // comparison below reads the candidate's current
                                                        // FullName from AllSymbols, which can differ from
                                                        // the cached one after renames made earlier in this
                                                        // pass.
                                                        if (FName != null)
                                                        {
                                                            // This matches either the exact import-qualified
                                                            // name or any longer name ending in "." plus it.
                                                            // With fn "Sys.IO.File", both "Sys.IO.File" and
                                                            // "Root.Sys.IO.File" match.
                                                            if (((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[ik]]
                                                                ).FullName == fn || ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[
                                                                    ik]]).FullName.EndsWith("." + fn))
                                                            {
                                                                Belvelio.Dom.TypeRef tr = (Belvelio.Dom.TypeRef)t.SourceGraph;
                                                                // Unlike the name-index match, which keeps the
                                                                // graph's Definition and copies ids into it, this
                                                                // path replaces the graph's Definition with the
                                                                // candidate object itself.
                                                                tr.Definition = (GARVILIO.CSharp.SymbolTable.Definition) Belvelio.ParserToDom.GeneralAST.AllSymbols
                                                                    [element[ik]];
                                                                b = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (!b)
                                        {
                                            // register the type as a new symbol
                                            t.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
                                            // t.Id took defCount's value before the increment.
                                            // With defCount at 40, t becomes symbol 40 and the
                                            // next registration receives 41.
                                            Belvelio.ParserToDom.GeneralAST.AddSymbol(t.Id, t);
                                            // The new full name is stored under the new id, where
                                            // the rename checks below look for it.
                                            FullNames[t.Id] = t.FullName;
                                            if (t.SourceGraph != null)
                                            {
                                                ((Belvelio.Dom.CSharpGraph) t.SourceGraph).FullName = t.FullName;
                                            }
                                            
                                            // The new id seeds both the definition and the
                                            // instance list. If t becomes the first global entry
                                            // of its name, later symbols of that name clone these
                                            // lists and so share the id.
                                            t.AddNewDefinitionID(t.Id);
                                            t.AddNewInstanceID(t.Id);
                                        }
                                    }
                                    // Whether or not a new id was assigned above, an unmatched
                                    // type is then placed through inheritance or in the global
                                    // scope.
                                    if (!b)
                                    {
                                        // The climb starts at t.Scope.EnclosingScope for every
                                        // kind of symbol. A type scope that is t's own scope is
                                        // therefore never the one chosen.
                                        GARVILIO.CSharp.SymbolTable.Scope ss = t
                                            .Scope.EnclosingScope;
                                        // The search climbs to the nearest enclosing type scope.
                                        // When there is none, the else branch registers the name
                                        // globally without looking at bases.
                                        while (ss != null && !(ss is GARVILIO.CSharp.SymbolTable.TypeScope))
                                        {
                                            ss = ss.EnclosingScope;
                                        }
                                        if (ss != null)
                                        {
                                            // Go2Fathers fills Definition_Id from the enclosing
                                            // type and its bases. The list is cleared first so an
                                            // empty result means the name was not found through
                                            // inheritance.
                                            t.Definition_Id.Clear();
                                            // Go2Fathers is wrapped on its own here. A failure,
                                            // such as the scope's definition graph not being a
                                            // TypeDecl, leaves Definition_Id empty and so sends
                                            // the symbol to the global scope below.
                                            try
                                            {
                                                // The type scope's definition is read back from
                                                // AllSymbols through its id, so the entry stored
                                                // under that id is what reaches Go2Fathers.
                                                GARVILIO.CSharp.SymbolTable.Definition definition = 
                                                    (GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.
                                                    AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope) ss).Definition.Id];
                                                Go2Fathers((Belvelio.Dom.TypeDecl)definition.
                                                    SourceGraph, t);
                                            }
                                            catch (System.Exception e)
                                            {
                                                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                                            }
                                            // If nothing was found through inheritance, the symbol
                                            // moves to the global scope. The first symbol of a
                                            // given name is added to the global table. Later ones
                                            // take clones of that entry's id lists, so they share
                                            // ids without sharing the list objects.
                                            if (t.Definition_Id.Count == 0)
                                            {
                                                t.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(t.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(t.Name, t);
                                                    t.Definition_Id.Add(t.Id);
                                                }
                                                else
                                                {
                                                    t.Definition_Id =
                                                    (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Definition_Id.Clone();
                                                    t.Instance_Id =
                                                    (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Instance_Id.Clone();
                                                    
                                                }
                                                // The full name is recomputed against the global
                                                // scope once the id lists are settled. The renames
                                                // below compare with the graph's name as it stood
                                                // before this call.
                                                t.computeFullName();
                                                if (t.SourceGraph != null)
                                                {
                                                    // The graph's full name is shortened to the bare
                                                    // name. The cached entry is renamed too: t's own
                                                    // entry if it holds the old name, otherwise only the
                                                    // first id listed under the old name, because the
                                                    // loop breaks after one step.
                                                    string _fullName_old = ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                       .FullName;
                                                    ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                       .FullName = t.Name;
                                                    if (FullNames[t.Id] != null && FullNames[t.Id].ToString().Equals
                                                            (_fullName_old))
                                                    {
                                                        FullNames[t.Id] = t.Name;
                                                    }
                                                    else
                                                    {
                                                        int j = 0;
                                                        while (FullNamesHashTable[_fullName_old]
                                                     != null && j < ((System.Collections.ArrayList)
                                                        FullNamesHashTable[_fullName_old]).Count)
                                                        {
                                                            FullNames[((System.Collections.ArrayList)
                                                                FullNamesHashTable[_fullName_old])[j]] = t.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ss = t.Scope.EnclosingScope;
                                            while (ss != null && !(ss is
                                                GARVILIO.CSharp.SymbolTable.TypeScope))
                                            {
                                                ss = ss.EnclosingScope;
                                            }
                                            if (ss != null)
                                            {
                                                t.Definition_Id.Clear();
                                                Go2Fathers((Belvelio.Dom.TypeDecl) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope) ss)
                                                   .Definition.Id]).SourceGraph, t);
                                                if (t.Definition_Id.Count == 0)
                                                {
                                                    t.Definition_Id.Add(t.Id);
                                                    t.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                    if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey
                                                        (t.Name))
                                                    {
                                                        Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(t.
                                                            Name, t);
                                                    }
                                                    else
                                                    {
                                                        t.Definition_Id =
                                                        (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Definition_Id.Clone();
                                                        t.Instance_Id =
                                                        (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Instance_Id.Clone();
                                                    }
                                                    t.computeFullName();
                                                    if (t.SourceGraph != null)
                                                    {
                                                        string _fullName_old = ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                       .FullName;
                                                        ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                   .FullName = t.Name;
                                                        if (FullNames[t.Id] != null && FullNames[t.Id].ToString().Equals
                                                        (_fullName_old))
                                                        {
                                                            FullNames[t.Id] = t.Name;
                                                        }
                                                        else
                                                        {
                                                            int j = 0;
                                                            while (FullNamesHashTable[_fullName_old]
                                                         != null && j < ((System.Collections.ArrayList)
                                                            FullNamesHashTable[_fullName_old]).Count)
                                                            {
                                                                FullNames[((System.Collections.ArrayList)
                                                                    FullNamesHashTable[_fullName_old])[j]] = t.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                t.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                // Definition_Id is not cleared on this path. A
                                                // symbol that becomes the first global entry of its
                                                // name keeps the ids it already holds, such as its
                                                // own id added at registration. A later one has its
                                                // lists replaced by clones of that entry's lists.
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey
                                                    (t.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(t.
                                                        Name, t);
                                                }
                                                else
                                                {
                                                    t.Definition_Id =
                                                    (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Definition_Id.Clone();
                                                    t.Instance_Id =
                                                    (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Instance_Id.Clone();
                                                }
                                                t.computeFullName();
                                                if (t.SourceGraph != null)
                                                {
                                                    string _fullName_old = ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                       .FullName;
                                                    ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                   .FullName = t.Name;
                                                    if (FullNames[t.Id] != null && FullNames[t.Id].ToString().Equals
                                                            (_fullName_old))
                                                    {
                                                        FullNames[t.Id] = t.Name;
                                                    }
                                                    else
                                                    {
                                                        int j = 0;
                                                        while (FullNamesHashTable[_fullName_old]
                                                     != null && j < ((System.Collections.ArrayList)
                                                        FullNamesHashTable[_fullName_old]).Count)
                                                        {
                                                            FullNames[((System.Collections.ArrayList)
                                                                FullNamesHashTable[_fullName_old])[j]] = t.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    
                                }
                            }
                            catch (System.Exception e)
                            {
                                // Any failure in the type handling above ends up here. The result
                                // flag keeps whatever value it had reached, and the loop moves on
                                // to the next symbol.
                                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                            }
                        }
                        else if (!(t.SourceGraph is Belvelio.Dom.UnknownReference))
                        {
                            // A symbol of neither kind clears the result flag in this pass;
                            // unknown references are the second pass's. The method returns true
                            // only if neither pass clears it.
                            ResolveSymbols = false;
                        }
                    }
                    catch (System.Exception e)
                    {
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }
                
            }
            catch (System.Exception e)
            {
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }


                // The second pass opens its own progress stage of the same size, since it again
                // takes one step per symbol.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                try
                {
                    foreach (GARVILIO.CSharp.SymbolTable.IDefinition i in SymbolTable)
                    {
                        // As in the first pass, this cast is outside the per-symbol try, so an
                        // entry that is not a Definition ends the whole second pass.
                        GARVILIO.CSharp.SymbolTable.Definition t = (GARVILIO.CSharp.SymbolTable.Definition
                            )i;
                        try
                        {
                            Configuration.System_Phase.NextStep();
                            b = false;
                            // for scope definitions the lookup starts in the enclosing scope
                            GARVILIO.CSharp.SymbolTable.Scope s = t.Scope;

                            // If s ends up null, the Lookup below throws. The symbol is then
                            // abandoned through the catch at the end of the loop body, and the
                            // result flag is not cleared.
                            if (t.SourceGraph is Belvelio.Dom.IScope)
                                s = t.Scope.EnclosingScope;

                            // The second pass handles identifiers of unknown kind. It uses a
                            // single lookup without skipping method groups, because such a name
                            // may refer to a method.
                            if (t.SourceGraph is Belvelio.Dom.UnknownReference)
                            {
                                GARVILIO.CSharp.SymbolTable.Definition def
                                     = s.Lookup(t.Name);

                                if (def != null && def.SourceGraph != null && def.SourceGraph is Belvelio.Dom.PropertyDecl)
                                {
                                    Belvelio.Dom.PropertyDecl pDecl = def.SourceGraph as Belvelio.Dom.PropertyDecl;
                                    if (pDecl.Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                    {
                                        def = null;
                                    }
                                }
                                else if (def != null && def.SourceGraph != null && def.SourceGraph is Belvelio.Dom.Declarator)
                                {
                                    Belvelio.Dom.Declarator declNd = def.SourceGraph as Belvelio.Dom.Declarator;

                                    // The check for the name finding its own declaration also
                                    // covers local variable statements, as in "Foo Foo = ...".
                                    if (declNd != null && declNd._father != null && declNd._father._father != null && declNd._father._father is Belvelio.Dom.FieldDecl)
                                    {
                                        if (((Belvelio.Dom.FieldDecl)declNd._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                        {
                                            def = null;
                                        }
                                    }
                                    else if (declNd != null && declNd._father != null && declNd._father._father != null && declNd._father._father is Belvelio.Dom.VariableDeclStmt)
                                    {
                                        if (((Belvelio.Dom.VariableDeclStmt)declNd._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)t.SourceGraph).NodeId)
                                        {
                                            def = null;
                                        }
                                    }
                                }
                                if (def != null)
                                {
                                    Belvelio.Dom.UnknownReference tr =
                                        (Belvelio.Dom.UnknownReference)t.SourceGraph;
                                    // The reference's graph takes the found definition's full name
                                    // before the id handling below, both for a method group and
                                    // for a single definition.
                                    tr.FullName = def.FullName;
                                    // A match on a method group stores the ids of all its
                                    // overloads. When the reference sits inside a class,
                                    // Go2Children also searches that class's subclasses.
                                    if (def is
                                        GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                    {
                                        ((GARVILIO.CSharp.SymbolTable.Definition)tr.Definition).Definition_Id.Clear();
                                        // For a group whose overloads carry ids 12 and 15, the
                                        // list becomes [12, 15], replacing what it held before.
                                        // The reference's Definition object must already exist, or
                                        // the cast and Clear above throw.
                                        for (int j = 0; j < ((GARVILIO.CSharp.SymbolTable.
                                            OverloadableDefinition)def).Definitions.Count
                                            ; j++)
                                        {
                                            ((GARVILIO.CSharp.SymbolTable.Definition)tr.Definition).Definition_Id.Add(((GARVILIO.CSharp.SymbolTable.
                                                OverloadableDefinition)def).Definitions[j].Id);
                                        }
                                        // Go2Children runs only when the reference has a
                                        // containing class that is a ClassDecl. In any other case
                                        // the list holds just the overload ids collected above.
                                        if (t != null && t.SourceGraph != null && ((Belvelio.Dom.CSharpGraph)t.SourceGraph).Class != null && ((Belvelio.Dom.CSharpGraph)t.SourceGraph).Class is Belvelio.Dom.ClassDecl)
                                        {
                                            Go2Children((Belvelio.Dom.ClassDecl)((Belvelio.Dom.CSharpGraph)t.SourceGraph).Class, t);
                                        }
                                    }
                                    else
                                    {
                                        // If tr.Definition is not a Definition, the as-cast yields
                                        // null and the first assignment throws. The catch at the
                                        // end of the loop body then logs it.
                                        GARVILIO.CSharp.SymbolTable.Definition drtef =
                                            tr.Definition as
                                                GARVILIO.CSharp.SymbolTable.Definition;
                                        // The id lists are assigned, not cloned, so the reference
                                        // and def share the same list objects afterwards.
                                        drtef.Name = def.Name;
                                        drtef.Id = def.Id;
                                        drtef.Instance_Id = def.Instance_Id;
                                        drtef.Definition_Id = def.Definition_Id;
                                        drtef.MembersDefinition_id =
                                            def.MembersDefinition_id;
                                        drtef.MembersInstance_id =
                                            def.MembersInstance_id;
                                        drtef.Scope = def.Scope;
                                        // The full name is recomputed after Scope is copied, so it
                                        // follows def's scope rather than the scope the reference
                                        // had.
                                        drtef.computeFullName();
                                    }
                                }
                                else
                                {
                                    // As in the first pass, the flag is cleared on the lookup
                                    // miss, so the result stays false even when an import match or
                                    // a registration follows.
                                    ResolveSymbols = false;
                                    if (!b)
                                    {
                                        if (!b)
                                        {
                                            // The import list is fetched for t as in the first
                                            // pass, and aliases are expanded by the same three-way
                                            // rule.
                                            System.Collections.ArrayList namespaceList = GetNamespaceList(t);
                                            for (int ij = 0; ij < namespaceList.Count
                                                && !b; ij++)
                                            {
                                                Belvelio.Dom.Import id = (Belvelio.Dom.Import
                                                    )namespaceList[ij];
                                                string fn;
                                                if (id.Alias != null && t.Name.IndexOf(id.Alias)==0)
                                                {
                                                    fn = id.Namespace + t.Name.Substring(id.Alias.Length);
                                                }
                                                else if (id.Alias == null)
                                                {
                                                    fn = id.Namespace + "." + t.Name;
                                                }
                                                else
                                                {
                                                    fn = id.Namespace + "." + t.Name;
                                                }
                                                // Unlike the type pass, this lookup uses the full
                                                // name of the reference without cutting it to the
                                                // last segment.
                                                string Name = t.Name;
                                                System.Collections.ArrayList element = (System.Collections.ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[Name];
                                                if (element != null)
                                                {
                                                    for (int ik = 0; ik < element.
                                                        Count; ik++)
                                                    {
                                                        // The name comes from AllSymbols rather than the
                                                        // FullNames cache, and it is not checked for null. A
                                                        // candidate whose FullName is null makes IndexOf
                                                        // throw, and the symbol goes to the catch at the end
                                                        // of the loop body.
                                                        string FName = ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[element[ik]]).FullName;
                                                        // This accepts an exact match, or fn as a suffix
                                                        // that is not at position 0 and has a '.' just
                                                        // before it. For fn "N.Foo", "A.N.Foo" matches but
                                                        // "AN.Foo" does not. The reference's own id is
                                                        // excluded as a candidate.
                                                        if (FName == fn || FName.IndexOf(fn)
                                                            > 0 && FName.IndexOf(fn) == FName.Length
                                                        - fn.Length && t.Id != ik && t.Id !=
                                                        (int)element[ik] && FName[FName
                                                            .IndexOf(fn) - 1] == '.')
                                                        {
                                                            // This point is reached by an exact full-name match
                                                            // without any id check, because && binds tighter
                                                            // than ||. The id checks guard only the suffix case.
                                                            Belvelio.Dom.UnknownReference tr =
                                                                (Belvelio.Dom.UnknownReference)t.SourceGraph;
                                                            // As with import matches in the first pass, the
                                                            // graph's Definition is replaced by the candidate
                                                            // object itself.
                                                            tr.Definition =
                                                                (GARVILIO.CSharp.SymbolTable.
                                                                Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[
                                                            element[ik]];
                                                            b = true;
                                                            break;
                                                        }


                                                    }
                                                }
                                            }
                                        }
                                        if (!b)
                                        {
                                            // Every unknown reference that nothing bound gets a
                                            // fresh id here, even one whose Id was already set.
                                            // Unlike registration in the first pass, the id goes
                                            // into the definition list only, with no instance id
                                            // and no FullNames entry.
                                            t.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
                                            Belvelio.ParserToDom.GeneralAST.AddSymbol(t.Id, t);
                                            t.AddNewDefinitionID(t.Id);

                                            // Same climb as in the first pass: it starts above
                                            // t.Scope and stops at the nearest type scope, or at
                                            // null.
                                            GARVILIO.CSharp.SymbolTable.Scope ss = t.Scope.EnclosingScope;
                                            while (ss != null && !(ss is GARVILIO.CSharp.SymbolTable.TypeScope))
                                            {
                                                ss = ss.EnclosingScope;
                                            }

                                            if (ss != null)
                                            {
                                                // Definition_Id[0] is the id added by
                                                // AddNewDefinitionID just above. It is kept so that
                                                // it can be restored if the symbol becomes the first
                                                // global entry of its name.
                                                int oldDefId = (int)t.Definition_Id[0];
                                                t.Definition_Id.Clear();
                                                // Unlike the first pass, this call has no try of its
                                                // own. An exception from Go2Fathers leaves
                                                // Definition_Id empty and goes to the loop body's
                                                // catch, so the symbol is not moved to the global
                                                // scope.
                                                Go2Fathers((Belvelio.Dom.TypeDecl) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope) ss)
                                                    .Definition.Id]).SourceGraph, t);
                                                if (t.Definition_Id.Count == 0)
                                                {
                                                    t.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                    if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey
                                                        (t.Name))
                                                    {
                                                        t.Definition_Id.Add(oldDefId);
                                                        Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(t.
                                                            Name, t);
                                                    }
                                                    else
                                                    {
                                                        t.Definition_Id =
                                                        (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Definition_Id.Clone();
                                                        t.Instance_Id =
                                                        (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Instance_Id.Clone();
                                                    }
                                                    t.computeFullName();
                                                    if (t.SourceGraph != null)
                                                    {
                                                        string _fullName_old = ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                       .FullName;
                                                        ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                           .FullName = t.Name;
                                                        // No FullNames entry was stored for the id assigned
                                                        // above. So unless that id already had one, the else
                                                        // branch runs and renames the first id listed under
                                                        // the graph's old name.
                                                        if (FullNames[t.Id] != null && FullNames[t.Id].ToString().Equals
                                                            (_fullName_old))
                                                        {
                                                            FullNames[t.Id] = t.Name;
                                                        }
                                                        else
                                                        {
                                                            int j = 0;
                                                            while (FullNamesHashTable[_fullName_old]
                                                         != null && j < ((System.Collections.ArrayList)
                                                            FullNamesHashTable[_fullName_old]).Count)
                                                            {
                                                                FullNames[((System.Collections.ArrayList)
                                                                    FullNamesHashTable[_fullName_old])[j]] = t.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Definition_Id was not cleared on this path. It
                                                // still holds the new id from AddNewDefinitionID
                                                // when t becomes the first global entry of its name,
                                                // while a later symbol of that name gets clones of
                                                // that entry's lists.
                                                t.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey
                                                    (t.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(t.
                                                        Name, t);
                                                }
                                                else
                                                {
                                                    t.Definition_Id =
                                                    (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Definition_Id.Clone();
                                                    t.Instance_Id =
                                                    (System.Collections.ArrayList) ((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[t.Name]).Instance_Id.Clone();
                                                }
                                                t.computeFullName();
                                                if (t.SourceGraph != null)
                                                {
                                                    string _fullName_old = ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                       .FullName;
                                                    ((Belvelio.Dom.CSharpGraph)t.SourceGraph)
                                                                       .FullName = t.Name;
                                                    if (FullNames[t.Id] != null && FullNames[t.Id].ToString().Equals
                                                            (_fullName_old))
                                                    {
                                                        FullNames[t.Id] = t.Name;
                                                    }
                                                    else
                                                    {
                                                        int j = 0;
                                                        while (FullNamesHashTable[_fullName_old]
                                                     != null && j < ((System.Collections.ArrayList)
                                                        FullNamesHashTable[_fullName_old]).Count)
                                                        {
                                                            FullNames[((System.Collections.ArrayList)
                                                                FullNamesHashTable[_fullName_old])[j]] = t.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                    }
                                }
                            }
                            else if (!(t.SourceGraph is Belvelio.Dom.TypeRef))
                            {
                                // This mirrors the first pass, so a symbol that is neither a type
                                // reference nor an unknown reference clears the flag in both
                                // passes.
                                ResolveSymbols = false;
                            }
                        }
                        catch (System.Exception e)
                        {
                            Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module+ "->" +System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }

                try
                {
                    // Whatever follows resolution runs before graph full names are synced back,
                    // and a failure there is logged without stopping the sync.
                    PostResolveSymbols();
                }
                catch (System.Exception e)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }


                try
                {
                    // Full names can change during resolution, so every symbol from startDefId
                    // onward copies its final name back to its source graph.
                    for (int i = startDefId; i <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; i++)
                    {
                        // This loop has no per-id try, so one failing cast stops the sync for
                        // every later id. Null entries and definitions without a graph are
                        // skipped.
                        GARVILIO.CSharp.SymbolTable.Definition d = (GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i];
                        if (d != null && d.SourceGraph != null)
                        {
                            ((Belvelio.Dom.CSharpGraph) d.SourceGraph).FullName
                                      = d.FullName;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }

            }
            catch(System.Exception e)
            {
                // This catch logs whatever escaped the steps above. Execution then falls through
                // to the cache reset and the normal return of the flag.
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            // The lookup caches are only valid for this run. Each one is emptied and replaced with
            // a zero-capacity collection so the next run starts empty.
            namespaceList.Clear();
            // Each cache is cleared before it is replaced, so any other holder of the old
            // collection also sees it empty. The namespaceList here is the field, not the locals
            // used in the passes.
            namespaceList=new System.Collections.SortedList(0);
            Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
            // AllSymbolsIDByFirstName is a shared static table. Once emptied, every first-name
            // lookup in a later run returns null unless the table is filled again before
            // resolution.
            Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName=new System.Collections.Hashtable(0);
            FullNames.Clear();
            FullNames = new System.Collections.SortedList(0);
            FullNamesArray.Clear();
            FullNamesArray=new System.Collections.SortedList(0);
            FullNamesHashTable.Clear();
            FullNamesHashTable=new System.Collections.Hashtable(0);
            // The cached field may be null, so it is only cleared when present and never replaced.
            if(cached!=null)
                cached.Clear();
            // Collecting more than once lets objects whose finalizers ran in one collection be
            // reclaimed in the next.
            System.GC.Collect();
            System.GC.Collect();
            System.GC.Collect();
            Log.Write("Exit ResolveSymbols");
            // The result is false if any symbol fell back to a fallback or registration path, or
            // was neither a type reference nor an unknown reference.
            return ResolveSymbols;
        }
	}
}
