/*
 * Resolves the names in this parse's symbol table to definitions, in two passes over the same
 * SymbolTable. The first pass binds type references (TypeRef nodes) and the second binds unknown
 * references (UnknownReference nodes). Before the passes, partial-class members are merged and
 * full names are refreshed on definitions and graph nodes. Two lookup tables are then built,
 * FullNames (keys counting from 1) and FullNamesHashTable (full name to those keys), which both
 * passes read and patch. A reference that its scope lookup misses is tried against candidates with
 * the same name, then against its using imports and aliases; if none match it may get a fresh id
 * and, when its enclosing types yield nothing, be moved into the global scope. Afterwards
 * PostResolveSymbols runs, graph nodes get their definitions' final full names, and the per-call
 * tables and the shared first-name index are emptied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Belvelio.CSParserToDom
{
    public partial class CSAST : Belvelio.ParserToDom.IAST
    {
        /// <summary>
        /// NoInlining keeps this method in its own frame, so MethodBase.GetCurrentMethod().Name in
        /// the log lines reports this method; the numbered suffixes ("1:" to "16:") show which
        /// block caught the exception. The result stays true only if every SymbolTable definition
        /// is a TypeRef found by plain scope lookup in Stage 1, or an UnknownReference with a start
        /// scope found by plain scope lookup in Stage 2. Any other case clears it, but an exception
        /// that skips an entry before res is touched does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ResolveSymbols()
        {
            Belvelio.Log.Trace("enter ResolveSymbols");
            // res starts true and is only ever set to false, never back to true, so a single
            // failing entry decides the result.
            bool res = true;

            try
            {
                // Shared by both passes and reset at the top of each entry; it records whether a
                // fallback (not the direct scope lookup) found a match, and in Stage 1 it also
                // chooses between the two enclosing-type branches further down.
                bool resolved = false;

                // Partial-class members are merged for definitions from startDefId before any full
                // name below is computed, so the names and lookups that follow see the merged
                // members.
                GARVILIO.CSharp.Parse.Resolve.GeneralResolveFunctions.MergeMembersOfPartialClasses(startDefId);

                // child holds the scope a lookup starts in, and is later reused to climb to the
                // nearest enclosing TypeScope; helpDef is reused by the three loops that refresh
                // full names.
                GARVILIO.CSharp.SymbolTable.Scope child;
                GARVILIO.CSharp.SymbolTable.Definition helpDef;
                // The outer try catches only what escapes the per-entry handler, such as a failure
                // while reading AllSymbols.Count in the loop test.
                try
                {
                    // Walks ids from startDefId up to and including AllSymbols.Count, treating ids
                    // as running contiguously from the start id. Each entry's full name is
                    // recomputed and copied onto its graph node, so node and definition agree
                    // before FullNames is built. An entry that throws is logged with "1:" and the
                    // loop moves on to the next id.
                    for (int i = startDefId; i <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            helpDef = (GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[i];
                            helpDef.computeFullName();
                            if (helpDef.SourceGraph != null)
                            {
                                ((Belvelio.Dom.CSharpGraph)helpDef.SourceGraph).FullName = helpDef.FullName;
                            }
                        }
                        catch (Exception e)
                        {
                            Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "1: " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "2: " + e);
                }

                try
                {
                    // Refreshes the global-scope entries the same way, since they need not fall
                    // inside the id range walked above; a null value in the table is skipped
                    // rather than cast and used.
                    foreach (DictionaryEntry de in Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable)
                    {
                        try
                        {
                            helpDef = (GARVILIO.CSharp.SymbolTable.Definition)de.Value; if (helpDef != null)
                            {
                                helpDef.computeFullName();
                                if (helpDef.SourceGraph != null)
                                {
                                    ((Belvelio.Dom.CSharpGraph)helpDef.SourceGraph).FullName = helpDef.FullName;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "3: " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "4: " + e);
                }

                int i1;
                int j;
                try
                {
                    // Builds FullNames for the same id range. Keys are offsets, j = i1 -
                    // startDefId + 1, so they count from 1: with startDefId 40, id 40 becomes key
                    // 1 and id 42 key 3. Later code turns ids back into keys with the same formula
                    // and appends at FullNames.Count + 1, both of which rely on this numbering.
                    for (i1 = startDefId; i1 <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; i1++)
                    {
                        try
                        {
                            j = i1 - startDefId + 1;
                            // The graph node's full name is read when a node exists, otherwise the
                            // definition's own FullName; after the first loop both normally hold
                            // the same string.
                            if (((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[i1])).SourceGraph != null)
                            {
                                FullNames[j] = ((Belvelio.Dom.CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[i1])).SourceGraph).FullName;
                            }
                            else
                            {
                                FullNames[j] = ((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[i1])).FullName;
                            }
                            // FullNamesHashTable maps each full name to the list of FullNames keys
                            // (j, not i1) that carry it, so duplicate full names collect every key
                            // instead of overwriting.
                            if (FullNamesHashTable[((string)(FullNames[j]))] == null)
                            {
                                // A name carried by several ids gets one list holding all their
                                // keys in id order; the patch code further down rewrites only the
                                // first key found in such a list.
                                FullNamesHashTable[((string)(FullNames[j]))] = new ArrayList();
                            }
                            ((ArrayList)(FullNamesHashTable[((string)(FullNames[j]))])).Add(j);
                        }
                        catch (Exception e)
                        {
                            Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "5: " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "6: " + e);
                }

                // Sizes a progress stage to SymbolTable.Count. NextStep is called once per entry
                // at the top of the pass, so the step count matches the entries even when some
                // fail.
                Belvelio.Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                try
                {
                    //******************************************
                    //****************** Stage 1 ***************
                    //******************************************
                    foreach (GARVILIO.CSharp.SymbolTable.Definition tempDef in SymbolTable)
                    {

                        try
                        {
                            // NextStep comes before anything that can throw, so progress advances
                            // even for entries that end in the catch below. resolved must be reset
                            // here because it carries over from the previous entry.
                            Belvelio.Configuration.System_Phase.NextStep();
                            resolved = false;
                            // The lookup normally starts in the definition's own scope, but a node
                            // that itself opens a scope (IScope) starts one level out, in the
                            // scope that encloses it.
                            child = tempDef.Scope;
                            if (tempDef.SourceGraph is Belvelio.Dom.IScope)
                            {
                                child = tempDef.Scope.EnclosingScope;
                            }

                            // Only TypeRef entries are resolved in this pass; the else-if at the
                            // end of the block handles every other kind.
                            if (tempDef.SourceGraph is Belvelio.Dom.TypeRef)
                            {
                                GARVILIO.CSharp.SymbolTable.Scope tempDefScope = child;
                                // Looks the name up, and while the hit is an
                                // OverloadableDefinition retries in each enclosing scope in turn,
                                // skipping past overloadable members with the same name. If the
                                // outermost scope is passed, the loop ends with the last
                                // overloadable hit still in lookupDef.
                                GARVILIO.CSharp.SymbolTable.Definition lookupDef = tempDefScope.Lookup(tempDef.Name);
                                while (tempDefScope != null && lookupDef != null && lookupDef is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                {
                                    tempDefScope = tempDefScope.EnclosingScope;
                                    if (tempDefScope != null)
                                    {
                                        lookupDef = tempDefScope.Lookup(tempDef.Name);
                                    }
                                }
                                // A hit is discarded when it is a property whose declared type is
                                // this very TypeRef node (same NodeId): in `Color Color { get; }`
                                // the type name Color would otherwise resolve to the property
                                // Color being declared.
                                if (lookupDef != null && lookupDef.SourceGraph != null && lookupDef.SourceGraph is Belvelio.Dom.PropertyDecl)
                                {
                                    Belvelio.Dom.PropertyDecl tempPropertyDecl = lookupDef.SourceGraph as Belvelio.Dom.PropertyDecl;
                                    if (tempPropertyDecl.Type.NodeId == ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).NodeId)
                                    {
                                        lookupDef = null;
                                    }
                                }
                                else if (lookupDef != null && lookupDef.SourceGraph != null && lookupDef.SourceGraph is Belvelio.Dom.Declarator)
                                {
                                    Belvelio.Dom.Declarator tempDeclarator = lookupDef.SourceGraph as Belvelio.Dom.Declarator;
                                    if (tempDeclarator != null && tempDeclarator._father != null && tempDeclarator._father._father != null && tempDeclarator._father._father is Belvelio.Dom.FieldDecl)
                                    {
                                        if (((Belvelio.Dom.FieldDecl)tempDeclarator._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).NodeId)
                                        {
                                            lookupDef = null;
                                        }
                                    }
                                    else if (tempDeclarator != null && tempDeclarator._father != null && tempDeclarator._father._father != null && tempDeclarator._father._father is Belvelio.Dom.VariableDeclStmt)
                                    {
                                        if (((Belvelio.Dom.VariableDeclStmt)tempDeclarator._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).NodeId)
                                        {
                                            lookupDef = null;
                                        }
                                    }
                                }
                                // A surviving hit binds the reference: the node gets the
                                // definition and that definition's full name, and res keeps its
                                // value.
                                if (lookupDef != null)
                                {
                                    Belvelio.Dom.TypeRef tr = (Belvelio.Dom.TypeRef)tempDef.SourceGraph;
                                    tr.Definition = lookupDef;
                                    tr.FullName = tr.Definition.FullName;
                                }
                                else
                                {
                                    // Any TypeRef the scope lookup did not bind clears res, even
                                    // if one of the fallbacks below then finds a match.
                                    res = false;


                                    // Fallback matching runs only while the definition's Id is 0;
                                    // if nothing matches, it gets a new id at the end of this
                                    // block. A definition with any other Id goes straight to the
                                    // enclosing-type handling after the block.
                                    if (tempDef.Id == 0)
                                    {
                                        String TypeRefTypeName = tempDef.Name;
                                        // Candidates come from AllSymbolsIDByFirstName, keyed by
                                        // name. If the whole name is not a key, the part after the
                                        // last dot is tried: "System.Collections.Hashtable" has
                                        // its last dot at index 18, so "Hashtable" is looked up.
                                        ArrayList ids = (ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[TypeRefTypeName];
                                        if (ids == null)
                                        {
                                            // lastdot stays -1 for a name with no dot, in which
                                            // case the test below skips the second lookup.
                                            int lastdot = -1, curdot = -1;
                                            while ((curdot = TypeRefTypeName.IndexOf(".", lastdot + 1)) > 0)
                                            {
                                                lastdot = curdot;
                                            }
                                            if (lastdot > 0)
                                            {
                                                ids = (ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[TypeRefTypeName.Substring(lastdot + 1)];
                                            }
                                        }
                                        // If neither lookup produced candidates this fallback does
                                        // nothing, and resolved stays false for the namespace
                                        // fallback.
                                        if (ids != null)
                                        {
                                            for (int i = 0; i < ids.Count; i++)
                                            {
                                                // Each candidate id is turned back into its
                                                // FullNames key: id 42 with startDefId 40 gives key
                                                // 3. FullNames has no key below 1, so a candidate
                                                // whose id is below startDefId yields a null name
                                                // and is skipped.
                                                string name = (string)FullNames[(int)ids[i] - startDefId + 1];
                                                if (name != null)
                                                {
                                                    name.IndexOf(tempDef.Name);
                                                    {
                                                        // A candidate matches when its stored full name
                                                        // equals the reference's short name or its full name
                                                        // exactly. It must also live in a different scope
                                                        // from the reference, checked next.
                                                        if (name.Equals(tempDef.Name) || name.Equals(tempDef.FullName))
                                                        {
                                                            // The class check accepts the candidate unless both
                                                            // nodes are known to sit in the same class, compared
                                                            // by NodeId. A missing node or class on either side
                                                            // counts as different.
                                                            if (tempDef.Scope != ((GARVILIO.CSharp.SymbolTable.Scope)(((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)ids[i]])).Scope)))
                                                            {
                                                                // try resolving him to different symbol.
                                                                if (tempDef.SourceGraph == null || ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).Class == null
                                                                    || Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)ids[i]] == null || ((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)ids[i]])).SourceGraph == null
                                                                    || ((Belvelio.Dom.CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)ids[i]])).SourceGraph).Class == null
                                                                    || ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).Class.NodeId != ((Belvelio.Dom.CSharpGraph)((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)ids[i]])).SourceGraph).Class.NodeId)
                                                                {
                                                                    // The match does not replace tr.Definition. It
                                                                    // copies the candidate's Id and ArrayList.Clone
                                                                    // copies of its Definition_Id and Instance_Id into
                                                                    // the definition the TypeRef already holds. The
                                                                    // clones keep a later Clear on one list from
                                                                    // emptying the other.
                                                                    Belvelio.Dom.TypeRef tr = (Belvelio.Dom.TypeRef)tempDef.SourceGraph;
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)(tr.Definition)).Definition_Id =
                                                                        (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)ids[i]])).Definition_Id.Clone();
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)(tr.Definition)).Instance_Id =
                                                                        (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)ids[i]])).Instance_Id.Clone();
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)(tr.Definition)).Id = ((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)ids[i]])).Id;
                                                                    resolved = true;
                                                                    // Stops at the first accepted candidate, so
                                                                    // candidate order in the id list decides ties.
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (resolved == false)
                                        {
                                            // Next, each import returned by GetNamespaceList is
                                            // tried in order, and the loop ends at the first
                                            // match.
                                            ArrayList nameSpacesList = GetNamespaceList(tempDef);
                                            for (int i = 0; i < nameSpacesList.Count && resolved == false; i++)
                                            {
                                                Belvelio.Dom.Import tempImport = (Belvelio.Dom.Import)nameSpacesList[i];
                                                String checkifExist;
                                                // Builds the qualified name to search for. When the
                                                // reference name starts with an import's alias, the
                                                // alias is swapped for its namespace: with alias Col
                                                // for System.Collections, "Col.Hashtable" becomes
                                                // "System.Collections" + ".Hashtable". Otherwise the
                                                // namespace and name are joined with a dot, so
                                                // System.IO and File give "System.IO.File".
                                                if (tempImport.Alias != null && tempDef.Name.IndexOf(tempImport.Alias) == 0)
                                                {
                                                    checkifExist = tempImport.Namespace + tempDef.Name.Substring(tempImport.Alias.Length);
                                                }
                                                else if (tempImport.Alias == null)
                                                {
                                                    checkifExist = tempImport.Namespace + "." + tempDef.Name;
                                                }
                                                else
                                                {
                                                    checkifExist = tempImport.Namespace + "." + tempDef.Name;
                                                }
                                                // Candidates are keyed by the last dotted segment,
                                                // so a reference written "IO.File" is looked up
                                                // under "File".
                                                String name = tempDef.Name;
                                                if (name.Contains("."))
                                                {
                                                    String[] tempSplit = name.Split('.');
                                                    if (tempSplit.Length > 0)
                                                    {
                                                        name = tempSplit[tempSplit.Length - 1];
                                                    }
                                                }

                                                ArrayList nameIds = (ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[name];
                                                if (nameIds != null)
                                                {
                                                    for (int z = 0; z < nameIds.Count && resolved == false; z++)
                                                    {
                                                        // FullNames is read only to skip candidates with no
                                                        // entry in it; the comparison below uses the
                                                        // candidate definition's own FullName from
                                                        // AllSymbols.
                                                        String fullNameID = (String)(FullNames[(int)nameIds[z] - startDefId + 1]);
                                                        if (fullNameID != null)
                                                        {
                                                            // Accepts an exact match, or a full name that ends
                                                            // with "." plus the qualified name, so
                                                            // "Outer.System.IO.File" also matches
                                                            // "System.IO.File".
                                                            if ((((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)nameIds[z]])).FullName == checkifExist) ||
                                                                (((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)nameIds[z]])).FullName.EndsWith("." + checkifExist)))
                                                            {

                                                                Belvelio.Dom.TypeRef tr = (Belvelio.Dom.TypeRef)tempDef.SourceGraph;
                                                                // This fallback replaces tr.Definition with the
                                                                // candidate itself, unlike the first fallback, which
                                                                // copied ids into the existing definition.
                                                                tr.Definition = (GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[(int)nameIds[z]]);
                                                                resolved = true;
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        if (resolved == false)
                                        {
                                            tempDef.Id = Belvelio.ParserToDom.GeneralAST.defCount++; //if we get here than temp wasn't resolved, so we define him in the symbol table 
                                            // The new symbol is registered under the next defCount
                                            // value, and its own Id is then added as both a
                                            // definition id and an instance id. Its FullNames
                                            // entry goes at key FullNames.Count + 1, which is one
                                            // past the last key because keys run from 1 without
                                            // gaps.
                                            Belvelio.ParserToDom.GeneralAST.AddSymbol(tempDef.Id, tempDef);
                                            // Without this entry, "System.Web.dll" types are not found in the symbol table under class CookieProtection
                                            FullNames[FullNames.Count + 1] = tempDef.FullName;
                                            if (tempDef.SourceGraph != null)
                                                ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).FullName = tempDef.FullName;
                                            tempDef.AddNewDefinitionID(tempDef.Id);
                                            tempDef.AddNewInstanceID(tempDef.Id);
                                        }

                                    }
                                    // Reached when no fallback matched, including every definition
                                    // whose Id was not 0. The reference is then tied to its
                                    // enclosing type; the else branch further down handles
                                    // references that a fallback did resolve.
                                    if (resolved == false)
                                    {
                                        // Starts one scope out from the definition and climbs to
                                        // the nearest TypeScope, the scope of the containing type.
                                        // If there is none, this branch leaves the definition as
                                        // it is.
                                        child = tempDef.Scope.EnclosingScope;
                                        while (child != null && !(child is GARVILIO.CSharp.SymbolTable.TypeScope))
                                        {
                                            child = child.EnclosingScope;
                                        }
                                        if (child != null)
                                        {
                                            // Definition_Id is emptied first so that its count
                                            // after Go2Fathers shows whether that call recorded
                                            // anything. An empty list selects the global-scope
                                            // handling below.
                                            tempDef.Definition_Id.Clear();
                                            try
                                            {
                                                // Go2Fathers receives the containing type's TypeDecl
                                                // node and this definition, and runs only if the
                                                // type's id is registered in AllSymbols. A failure,
                                                // including an InvalidCastException when the node is
                                                // not a TypeDecl, is logged with "7:" and the count
                                                // check still runs.
                                                int id = ((GARVILIO.CSharp.SymbolTable.TypeScope)child).Definition.Id;
                                                if (Belvelio.ParserToDom.GeneralAST.AllSymbols.ContainsKey(id))
                                                {
                                                    Go2Fathers(((Belvelio.Dom.TypeDecl)((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)child).Definition.Id])).SourceGraph), tempDef);
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "7: " + e);
                                            }
                                            if (tempDef.Definition_Id.Count == 0)
                                            {
                                                // private or protected members of class that don't have definitions inside them are not
                                                //labeled as fields, this is because it's used to determenistically disambiguate variables.
                                                tempDef.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                // The first definition with a given name is added to
                                                // the global table with its own Id. Any later one
                                                // with the same name takes clones of that first
                                                // entry's id lists, so they all share the same ids
                                                // while each keeps its own list objects.
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(tempDef.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(tempDef.Name, tempDef);
                                                    tempDef.Definition_Id.Add(tempDef.Id);
                                                }
                                                else
                                                {
                                                    tempDef.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[tempDef.Name]).Definition_Id.Clone();
                                                    tempDef.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[tempDef.Name]).Instance_Id.Clone();
                                                }
                                                // After the full name is recomputed in the global
                                                // scope, the graph node's name is set to the bare
                                                // Name. tEST keeps the node's old name so the
                                                // matching FullNames entry can be found and
                                                // rewritten.
                                                tempDef.computeFullName();
                                                if (tempDef.SourceGraph != null)
                                                {
                                                    String tEST = ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).FullName;
                                                    ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).FullName = tempDef.Name;
                                                    // The newest FullNames entry (key FullNames.Count)
                                                    // is checked first, which covers a definition
                                                    // appended just above. Otherwise FullNamesHashTable
                                                    // gives the keys that held the old name, and the
                                                    // break means only the first of them is rewritten.
                                                    // The hashtable keeps the old name as its key.
                                                    if (FullNames[FullNames.Count].ToString() == tEST)
                                                    {
                                                        FullNames[FullNames.Count] = tempDef.Name;
                                                    }
                                                    else
                                                    {
                                                        for (int s = 0; FullNamesHashTable[tEST] != null && s < ((ArrayList)FullNamesHashTable[tEST]).Count; s++)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[tEST])[s]] = tempDef.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The same enclosing-type search, for a reference a
                                            // fallback did resolve. Here the definition's own Id
                                            // goes into Definition_Id before the global-table
                                            // check. With no enclosing TypeScope at all, the
                                            // reference is moved to the global scope directly in
                                            // the final else.
                                            child = tempDef.Scope.EnclosingScope;
                                            while (child != null && !(child is GARVILIO.CSharp.SymbolTable.TypeScope))
                                            {
                                                child = child.EnclosingScope;
                                            }
                                            if (child != null)
                                            {
                                                tempDef.Definition_Id.Clear();
                                                try
                                                {
                                                    int id = ((GARVILIO.CSharp.SymbolTable.TypeScope)child).Definition.Id;
                                                    if (Belvelio.ParserToDom.GeneralAST.AllSymbols.ContainsKey(id))
                                                    {
                                                        Go2Fathers(((Belvelio.Dom.TypeDecl)((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)child).Definition.Id])).SourceGraph), tempDef);
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "8: " + e);
                                                }
                                                if (tempDef.Definition_Id.Count == 0)
                                                {
                                                    // Added before the global-table check, so a name new
                                                    // to the global table keeps the definition's own Id;
                                                    // for a name already there, the clones below replace
                                                    // it.
                                                    tempDef.Definition_Id.Add(tempDef.Id);

                                                    // private or protected members of class that don't have definitions inside them are not
                                                    //labeled as fields, this is because it's used to determenistically disambiguate variables.
                                                    tempDef.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                    if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(tempDef.Name))
                                                    {
                                                        Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(tempDef.Name, tempDef);
                                                    }
                                                    else
                                                    {
                                                        tempDef.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[tempDef.Name]).Definition_Id.Clone();
                                                        tempDef.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[tempDef.Name]).Instance_Id.Clone();

                                                    }
                                                    // The same recompute-and-patch step as in the
                                                    // unresolved branch: the node gets the bare Name,
                                                    // and the newest FullNames entry or the first key
                                                    // listed for the old name is rewritten.
                                                    tempDef.computeFullName();
                                                    if (tempDef.SourceGraph != null)
                                                    {
                                                        String tEST = ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).FullName;
                                                        ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).FullName = tempDef.Name;
                                                        if (FullNames[FullNames.Count].ToString() == tEST)
                                                        {
                                                            FullNames[FullNames.Count] = tempDef.Name;
                                                        }
                                                        else
                                                        {
                                                            for (int s = 0; FullNamesHashTable[tEST] != null && s < ((ArrayList)FullNamesHashTable[tEST]).Count; s++)
                                                            {
                                                                FullNames[((ArrayList)FullNamesHashTable[tEST])[s]] = tempDef.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // private or protected members of class that don't have definitions inside them are not
                                                //labeled as fields, this is because it's used to determenistically disambiguate variables.
                                                tempDef.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                // With no enclosing type, a resolved reference
                                                // always moves to the global scope. It keeps its
                                                // current Definition_Id when its name is new there,
                                                // and otherwise shares the earlier entry's ids
                                                // through clones.
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(tempDef.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(tempDef.Name, tempDef);
                                                }
                                                else
                                                {
                                                    tempDef.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[tempDef.Name]).Definition_Id.Clone();
                                                    tempDef.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[tempDef.Name]).Instance_Id.Clone();
                                                }
                                                tempDef.computeFullName();
                                                if (tempDef.SourceGraph != null)
                                                {
                                                    String tEST = ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).FullName;
                                                    ((Belvelio.Dom.CSharpGraph)tempDef.SourceGraph).FullName = tempDef.Name;
                                                    if (FullNames[FullNames.Count].ToString() == tEST)
                                                    {
                                                        FullNames[FullNames.Count] = tempDef.Name;
                                                    }
                                                    else
                                                    {
                                                        for (int s = 0; FullNamesHashTable[tEST] != null && s < ((ArrayList)FullNamesHashTable[tEST]).Count; s++)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[tEST])[s]] = tempDef.Name;
                                                            break;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }

                            else if (!(tempDef.SourceGraph is Belvelio.Dom.UnknownReference))
                            {
                                // Any definition in this pass that is neither a type reference
                                // nor an unknown reference (the second pass's) sets res to
                                // false, so the return value also reflects those definitions.
                                res = false;
                            }
                        }
                        catch (Exception e)
                        {
                            Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "9: " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "10: " + e);
                }

                //after going over the first pass of  resolving symbols, going over the symbols again tries to resolve
                //the ones that where left unresolved, using the knowledge of the now resolved symbols.
                Belvelio.Configuration.System_Phase.StartNewStage(SymbolTable.Count);

                // Stage 2 walks the same SymbolTable and acts only on UnknownReference entries.
                // TypeRef entries pass through without changes, because they were handled in Stage
                // 1.
                try
                {
                    //******************************************
                    //****************** Stage 2 ***************
                    //******************************************
                    foreach (GARVILIO.CSharp.SymbolTable.Definition helpDefinition in SymbolTable)
                    {
                        try
                        {
                            // NextStep again comes first so progress matches the entry count. The
                            // start-scope rule matches Stage 1, but node and scope are
                            // null-checked before stepping out of a scope-owning node.
                            Belvelio.Configuration.System_Phase.NextStep();
                            resolved = false;
                            child = helpDefinition.Scope;
                            if (helpDefinition.SourceGraph != null && helpDefinition.Scope != null && helpDefinition.SourceGraph is Belvelio.Dom.IScope)
                            {
                                child = helpDefinition.Scope.EnclosingScope;
                            }

                            // child can be null here when the definition has no scope; such
                            // unknown references fall to the else branch and clear res.
                            if (child != null && helpDefinition.SourceGraph != null && helpDefinition.SourceGraph is Belvelio.Dom.UnknownReference)
                            {
                                // A single lookup from the start scope. Unlike Stage 1, an
                                // OverloadableDefinition hit is kept here and handled below
                                // instead of being skipped.
                                GARVILIO.CSharp.SymbolTable.Definition lookupDef = child.Lookup(helpDefinition.Name);
                                // The same self-type exclusion as in Stage 1, for a property,
                                // field or local whose declared type is this node, now with null
                                // checks on Type.
                                if (lookupDef != null && lookupDef.SourceGraph != null && lookupDef.SourceGraph is Belvelio.Dom.PropertyDecl)
                                {
                                    Belvelio.Dom.PropertyDecl tempPropertyDecl = lookupDef.SourceGraph as Belvelio.Dom.PropertyDecl;
                                    if (tempPropertyDecl.Type != null && tempPropertyDecl.Type.NodeId == ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).NodeId)
                                    {
                                        lookupDef = null;
                                    }
                                }
                                else if (lookupDef != null && lookupDef.SourceGraph != null && lookupDef.SourceGraph is Belvelio.Dom.Declarator)
                                {
                                    Belvelio.Dom.Declarator tempDeclarator = lookupDef.SourceGraph as Belvelio.Dom.Declarator;
                                    if (tempDeclarator != null && tempDeclarator._father != null && tempDeclarator._father._father != null && tempDeclarator._father._father is Belvelio.Dom.FieldDecl)
                                    {
                                        var fieldDeclaration = tempDeclarator._father._father as Belvelio.Dom.FieldDecl;

                                        if (fieldDeclaration.Type != null && fieldDeclaration.Type.NodeId == ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).NodeId)
                                        {
                                            lookupDef = null;
                                        }
                                    }
                                    else if (tempDeclarator != null && tempDeclarator._father != null && tempDeclarator._father._father != null && tempDeclarator._father._father is Belvelio.Dom.VariableDeclStmt)
                                    {
                                        Belvelio.Dom.VariableDeclStmt variableDeclaration = tempDeclarator._father._father as Belvelio.Dom.VariableDeclStmt;
                                        if (variableDeclaration.Type != null && variableDeclaration.Type.NodeId == ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).NodeId)
                                        {
                                            lookupDef = null;
                                        }
                                    }
                                }
                                if (lookupDef != null)
                                {
                                    // unknownRef.FullName is copied from the definition the node
                                    // already holds, before any of the changes below are made to
                                    // it.
                                    Belvelio.Dom.UnknownReference unknownRef = (Belvelio.Dom.UnknownReference)helpDefinition.SourceGraph;
                                    if (unknownRef.Definition != null)
                                    {
                                        unknownRef.FullName = unknownRef.Definition.FullName;
                                    }

                                    // For an overloadable hit, the held definition's Definition_Id
                                    // is replaced by the Id of each non-null entry in the hit's
                                    // Definitions, so the reference carries every overload's id.
                                    // Then, when the reference sits inside a ClassDecl,
                                    // Go2Children receives that class and this definition.
                                    if (lookupDef is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                    {
                                        if (unknownRef.Definition != null && ((GARVILIO.CSharp.SymbolTable.Definition)unknownRef.Definition).Definition_Id != null
                                            && ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)lookupDef).Definitions != null)
                                        {
                                            ((GARVILIO.CSharp.SymbolTable.Definition)unknownRef.Definition).Definition_Id.Clear();
                                            for (int i = 0; i < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)lookupDef).Definitions.Count; i++)
                                            {
                                                if (((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)lookupDef).Definitions[i] != null)
                                                {
                                                    ((GARVILIO.CSharp.SymbolTable.Definition)unknownRef.Definition).Definition_Id.Add(((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)lookupDef).Definitions[i].Id);
                                                }
                                            }
                                        }
                                        if (helpDefinition != null
                                            && helpDefinition.SourceGraph != null
                                            && ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).Class != null
                                            && ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).Class is Belvelio.Dom.ClassDecl)
                                        {
                                            Go2Children((Belvelio.Dom.ClassDecl)((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).Class, helpDefinition);
                                        }
                                    }
                                    else if (helpDefinition.SourceGraph != null)
                                    {
                                        // For any other hit, the held definition takes the hit's
                                        // Name, Id, Scope and id lists, then recomputes its full
                                        // name in the hit's scope. The lists are assigned directly
                                        // here, whereas the other branches pass Clone() results.
                                        GARVILIO.CSharp.SymbolTable.Definition tempDef = ((Belvelio.Dom.UnknownReference)helpDefinition.SourceGraph).Definition as GARVILIO.CSharp.SymbolTable.Definition;
                                        tempDef.Name = lookupDef.Name;
                                        tempDef.Id = lookupDef.Id;
                                        tempDef.Instance_Id = lookupDef.Instance_Id;
                                        tempDef.Definition_Id = lookupDef.Definition_Id;
                                        tempDef.MembersDefinition_id = lookupDef.MembersDefinition_id;
                                        tempDef.MembersInstance_id = lookupDef.MembersInstance_id;
                                        tempDef.Scope = lookupDef.Scope;
                                        tempDef.computeFullName();
                                    }
                                }
                                else
                                {
                                    // As in Stage 1, a failed scope lookup clears res even if the
                                    // namespace fallback below succeeds. resolved is still false
                                    // at this point, having been reset at the top of the entry.
                                    res = false;
                                    if (!resolved)
                                    {
                                        // First we'll try to find a matching symbol from explicit namespaces defined in the 'using' statements
                                        if (!resolved)
                                        {
                                            // Imports are tried in order until one matches. The
                                            // qualified name is built as in Stage 1, and only when
                                            // the import, its namespace and the reference name are
                                            // all non-null.
                                            ArrayList namespaceList = GetNamespaceList(helpDefinition);
                                            if (namespaceList != null)
                                            {
                                                for (int u = 0; u < namespaceList.Count && !resolved; u++)
                                                {
                                                    Belvelio.Dom.Import tempImport = (Belvelio.Dom.Import)namespaceList[u];
                                                    string checkifExist = "";
                                                    if (tempImport != null && tempImport.Namespace != null && helpDefinition.Name != null)
                                                    {
                                                        if (tempImport.Alias != null && helpDefinition.Name.IndexOf(tempImport.Alias) == 0)
                                                        {
                                                            checkifExist = tempImport.Namespace + helpDefinition.Name.Substring(tempImport.Alias.Length);
                                                        }
                                                        else
                                                        {
                                                            checkifExist = tempImport.Namespace + "." + helpDefinition.Name;
                                                        }
                                                    }

                                                    // Unlike Stage 1, candidates are looked up only
                                                    // under the whole reference name, with no retry on
                                                    // the last dotted segment.
                                                    ArrayList ids = (ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[helpDefinition.Name];
                                                    if (ids != null)
                                                    {
                                                        for (int z = 0; z < ids.Count && !resolved; z++)
                                                        {
                                                            string fullNameID = ((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[ids[z]])).FullName;
                                                            if (fullNameID != null)
                                                            {
                                                                // Accepts an exact match, or a match where the
                                                                // qualified name sits at the very end of the
                                                                // candidate's name, right after a dot, and the
                                                                // candidate is not this definition itself. Because
                                                                // && binds tighter than ||, the id test applies only
                                                                // to the suffix case. Example: "System.IO.File" in
                                                                // "Outer.System.IO.File" is found at index 6, which
                                                                // equals 20 - 14, and index 5 holds the dot.
                                                                if (fullNameID == checkifExist ||
                                                                   fullNameID.IndexOf(checkifExist) > 0 && fullNameID.IndexOf(checkifExist) == (fullNameID.Length - checkifExist.Length)
                                                                   && helpDefinition.Id != (int)ids[z] && fullNameID[fullNameID.IndexOf(checkifExist) - 1] == '.')
                                                                {
                                                                    Belvelio.Dom.UnknownReference unknownRef = (Belvelio.Dom.UnknownReference)helpDefinition.SourceGraph;
                                                                    if (unknownRef != null)
                                                                    {
                                                                        // Binds the node to the candidate directly, as the
                                                                        // namespace fallback in Stage 1 does.
                                                                        unknownRef.Definition = (GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[ids[z]]);
                                                                    }
                                                                    resolved = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Unmatched references become new symbols as in Stage 1.
                                        // Here the Id is assigned whatever its old value, only a
                                        // definition id is added, and no FullNames entry is
                                        // appended.
                                        if (!resolved)
                                        {
                                            helpDefinition.Id = Belvelio.ParserToDom.GeneralAST.defCount++; //if we get here than temp wasn't resolved, so we define him in the symbol table 
                                            Belvelio.ParserToDom.GeneralAST.AddSymbol(helpDefinition.Id, helpDefinition);
                                            helpDefinition.AddNewDefinitionID(helpDefinition.Id);
                                        }
                                    }
                                    // Only references the namespace fallback missed reach the
                                    // enclosing-type and global-scope handling. Unlike Stage 1, a
                                    // reference resolved by that fallback gets no further
                                    // handling.
                                    if (!resolved)
                                    {
                                        // A definition with no scope gets child null and goes
                                        // straight to the global-scope branch at the end.
                                        if (helpDefinition.Scope != null)
                                        {
                                            child = helpDefinition.Scope.EnclosingScope;
                                        }
                                        else
                                        {
                                            child = null;
                                        }

                                        while (child != null && !(child is GARVILIO.CSharp.SymbolTable.TypeScope))
                                        {
                                            child = child.EnclosingScope;
                                        }

                                        if (child != null)
                                        {
                                            // The first Definition_Id entry is saved (0 when the
                                            // list is null) before the list is cleared. If the
                                            // definition becomes the first global entry for its
                                            // name, this saved value is what is put back into the
                                            // list.
                                            int id = (helpDefinition.Definition_Id != null) ? (int)helpDefinition.Definition_Id[0] : 0;
                                            if (helpDefinition.Definition_Id != null)
                                            {
                                                helpDefinition.Definition_Id.Clear();
                                            }
                                            try
                                            {
                                                // Go2Fathers is called only when the type scope has
                                                // a definition that is registered in AllSymbols and
                                                // has a graph node; failures are logged with "11:".
                                                if (child != null && ((GARVILIO.CSharp.SymbolTable.TypeScope)child).Definition != null)
                                                {
                                                    int id2 = ((GARVILIO.CSharp.SymbolTable.TypeScope)child).Definition.Id;
                                                    if (Belvelio.ParserToDom.GeneralAST.AllSymbols.ContainsKey(id2)
                                                        && ((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)child).Definition.Id])).SourceGraph != null)
                                                    {
                                                        Go2Fathers(((Belvelio.Dom.TypeDecl)((GARVILIO.CSharp.SymbolTable.Definition)(Belvelio.ParserToDom.GeneralAST.AllSymbols[((GARVILIO.CSharp.SymbolTable.TypeScope)child).Definition.Id])).SourceGraph), helpDefinition);
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "11: " + e);
                                            }
                                            try
                                            {
                                                // When Go2Fathers recorded nothing, the reference
                                                // moves to the global scope with the same sharing
                                                // rule as in Stage 1. The patch step null-checks
                                                // FullNames, its newest entry and
                                                // FullNamesHashTable; failures are logged with
                                                // "11_1:".
                                                if (helpDefinition.Definition_Id != null && helpDefinition.Definition_Id.Count == 0)
                                                {
                                                    helpDefinition.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;

                                                    if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(helpDefinition.Name))
                                                    {
                                                        helpDefinition.Definition_Id.Add(id);
                                                        Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(helpDefinition.Name, helpDefinition);
                                                    }
                                                    else
                                                    {
                                                        helpDefinition.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[helpDefinition.Name]).Definition_Id.Clone();
                                                        helpDefinition.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[helpDefinition.Name]).Instance_Id.Clone();
                                                    }
                                                    helpDefinition.computeFullName();
                                                    if (helpDefinition.SourceGraph != null)
                                                    {
                                                        String tEST = ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).FullName;
                                                        ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).FullName = helpDefinition.Name;
                                                        if (FullNames != null)
                                                        {
                                                            if (FullNames[FullNames.Count] != null && FullNames[FullNames.Count].ToString() == tEST)
                                                            {
                                                                FullNames[FullNames.Count] = helpDefinition.Name;
                                                            }
                                                            else if (FullNamesHashTable != null)
                                                            {
                                                                for (int s = 0; FullNamesHashTable[tEST] != null && s < ((ArrayList)FullNamesHashTable[tEST]).Count; s++)
                                                                {
                                                                    FullNames[((ArrayList)FullNamesHashTable[tEST])[s]] = helpDefinition.Name;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "11_1: " + e);
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // With no enclosing type, the reference goes to the
                                                // global scope directly. It keeps its Definition_Id
                                                // when its name is new there and shares the earlier
                                                // entry's ids otherwise; failures are logged with
                                                // "11_2:".
                                                helpDefinition.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(helpDefinition.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(helpDefinition.Name, helpDefinition);
                                                }
                                                else
                                                {
                                                    helpDefinition.Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[helpDefinition.Name]).Definition_Id.Clone();
                                                    helpDefinition.Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[helpDefinition.Name]).Instance_Id.Clone();

                                                }
                                                helpDefinition.computeFullName();
                                                if (helpDefinition.SourceGraph != null)
                                                {
                                                    String tEST = ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).FullName;
                                                    ((Belvelio.Dom.CSharpGraph)helpDefinition.SourceGraph).FullName = helpDefinition.Name;
                                                    if (FullNames != null)
                                                    {
                                                        if (FullNames[FullNames.Count].ToString() == tEST)
                                                        {
                                                            FullNames[FullNames.Count] = helpDefinition.Name;
                                                        }
                                                        else
                                                        {
                                                            for (int s = 0; FullNamesHashTable[tEST] != null && s < ((ArrayList)FullNamesHashTable[tEST]).Count; s++)
                                                            {
                                                                FullNames[((ArrayList)FullNamesHashTable[tEST])[s]] = helpDefinition.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "11_2: " + e);
                                            }
                                        }
                                    }

                                }
                            }

                            else if (!(helpDefinition.SourceGraph is Belvelio.Dom.TypeRef))
                            {
                                // Together with the matching test in Stage 1, any definition with
                                // no graph node, or of a kind other than TypeRef or
                                // UnknownReference, clears res in both passes.
                                res = false;
                            }
                        }
                        catch (Exception e)
                        {
                            Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "12: " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "13: " + e);
                }

                try
                {
                    // Runs after both passes, in its own try, so a failure there (logged with
                    // "14:") still lets the final name copy run.
                    PostResolveSymbols();
                }
                catch (Exception e)
                {
                    Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "14: " + e);
                }

                try
                {
                    // Copies each definition's final FullName onto its graph node for ids from
                    // startDefId on, replacing the bare names set in the global-scope branches for
                    // any such node in this range. There is no per-entry catch here, so the first
                    // exception ends the loop and is logged with "15:".
                    for (int j2 = startDefId; j2 <= Belvelio.ParserToDom.GeneralAST.AllSymbols.Count; j2++)
                    {
                        helpDef = (GARVILIO.CSharp.SymbolTable.Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[j2];
                        if (helpDef.SourceGraph != null)
                        {
                            ((Belvelio.Dom.CSharpGraph)helpDef.SourceGraph).FullName = helpDef.FullName;
                        }
                    }
                }
                catch (Exception e)
                {
                    Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "15: " + e);
                }

            }
            catch (Exception e)
            {
                Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + "16: " + e);
            }
            // Cleanup runs after the outer try, so it happens even when an exception was logged
            // above. Each table is cleared before a new empty one is assigned, so any other holder
            // of the old instance also sees it empty. AllSymbolsIDByFirstName lives on GeneralAST,
            // so anything that reads it after this method finds it empty.
            this.namespaceList.Clear();
            this.namespaceList = new SortedList(0);
            Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
            Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName = new Hashtable(0);
            FullNames.Clear();
            FullNames = new SortedList(0);
            FullNamesArray.Clear();
            FullNamesArray = new SortedList(0);
            FullNamesHashTable.Clear();
            FullNamesHashTable = new Hashtable(0);

            // cached is cleared only when it exists; unlike the tables above, it is not replaced
            // with a new instance.
            if (this.cached != null)
            {
                this.cached.Clear();
            }

            // Three full, blocking garbage collections are forced after the large tables have been
            // released; each call affects the whole process, not just this parser.
            GC.Collect();
            GC.Collect();
            GC.Collect();
            Belvelio.Log.Write("Exit ResolveSymbols");
            // Returns the flag described at the top of the method.
            return res;
        }
    }
}
