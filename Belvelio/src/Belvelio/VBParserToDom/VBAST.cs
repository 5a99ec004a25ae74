/*
 * Binds the type references and unknown references in SymbolTable to definitions, and keeps the
 * full-name tables that this search relies on in step. Partial classes are merged first, and full
 * names are computed and copied onto their DOM nodes. The names are then indexed by id in
 * FullNames and grouped by name in FullNamesHashTable. Type references are resolved in one stage
 * and unknown references in the next. Each stage tries a scope lookup, then a search by simple
 * name or imported namespace, and finally moves a reference that is still unresolved to the global
 * scope under a fresh id. The per-call tables are then emptied, and the result tells whether every
 * reference was found by its scope lookup.
 */
using System;
using System.Collections;
using antlr;
using antlr.collections;
using Belvelio.Parser;
using Belvelio.ParserToDom;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.VBTranslator;
using GARVILIO.CSharp.Util;
using Configuration = Belvelio.Configuration;
using GARVILIO.CSharp.SymbolTable;
using System.Diagnostics.CodeAnalysis;
using Belvelio.Web;


namespace Belvelio.VBParserToDom
{
	public partial class VBAST : IAST
	{
		#region Resolve Symbols
		/// <summary>
		/// NoInlining keeps this method in its own frame, so MethodBase.GetCurrentMethod in the log
		/// calls names this method and not a caller it could be inlined into. The method returns
		/// true only if no TypeRef or UnknownReference missed its scope lookup and no symbol was of
		/// another kind.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ResolveSymbols()
		{
            // Paired with the exit trace at the end, so a missing exit line in the log points to
            // an uncaught failure before the return.
            Log.Trace(@"enter ResolveSymbols");

            // Starts optimistic. Both stages set it to false, and nothing sets it back to true. A
            // symbol whose work throws before reaching a false assignment leaves it unchanged.
            bool isFilesResolved = true;

            #region extra merge before lookup

            // One outer try wraps both stages. Any failure that escapes the inner handlers skips
            // the rest and goes to the cleanup below, and the flag is returned as it stood.
            try
            {
                // Shared by both stages and reset for each symbol. It becomes true once a
                // name-table or import search binds the current reference.
                bool defined = false;
                //For Partial classes
                GARVILIO.CSharp.Parse.Resolve.GeneralResolveFunctions.MergeMembersOfPartialClasses(startDefId);
                #region full names
                // Reused for every symbol: the scope that the current symbol's name is looked up
                // from.
                Scope scope = null;

                // Reused by the full-name loops here and by the final sync loop after the stages.
                Definition definitionObj = null;
                // Each entry has its own try, so one bad entry is logged and skipped without
                // stopping the rest. The outer try only catches failures of the loop itself.
                try
                {
                    // The bound includes AllSymbols.Count. An id with no entry, or one past the
                    // end, fails inside the inner try and is only logged.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; )
                    {
                        try
                        {
                            // AllSymbols is indexed by definition id. The cast assumes every entry
                            // is a Definition.
                            definitionObj = (Definition)GeneralAST.AllSymbols[i];
                            // The name must be computed before the copy below, because later steps
                            // read the name from the graph node in preference to the definition.
                            definitionObj.computeFullName();

                            // Definitions with no DOM node are named but have nothing to copy to.
                            if (definitionObj.SourceGraph != null)
                            {
                                ((Belvelio.Dom.CSharpGraph)definitionObj.SourceGraph).FullName = definitionObj.FullName;
                            }
                        }
                        catch (Exception e)
                        {
                            // Logs the module, then "->", the method name and the exception, in
                            // the same format as the other handlers in this method.
                            Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                        }
                        // The increment sits after the try/catch, so a failing entry still
                        // advances the loop instead of repeating the same id.
                        ++i;
                    }
                }
                catch (Exception e)
                {
                    // Reached only if the loop itself fails, for example on reading
                    // AllSymbols.Count. Entries not yet visited are then left unnamed.
                    Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                }
                // Refreshes the definitions held in the global table, whatever their id, so names
                // computed for them also reach their graph nodes.
                try
                {
                    // Iterating a Hashtable gives DictionaryEntry pairs, and the definition is the
                    // Value.
                    foreach (DictionaryEntry obj in GeneralAST.GlobalScope.DefinitionTable)
                    {
                        try
                        {
                            definitionObj = (Definition)obj.Value;
                            // A null value in the table is skipped without logging.
                            if (definitionObj != null)
                            {
                                definitionObj.computeFullName();

                                if (definitionObj.SourceGraph != null)
                                {
                                    ((Belvelio.Dom.CSharpGraph)definitionObj.SourceGraph).FullName = definitionObj.FullName;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                }

                // Builds the two lookups used later: FullNames maps id to full name, and
                // FullNamesHashTable maps a full name to every id that carries it. For example,
                // ids 5 and 9 both named "A.B" give FullNamesHashTable["A.B"] = [5, 9].
                try
                {
                    for (int j = startDefId; j <= GeneralAST.AllSymbols.Count; j++)
                    {
                        try
                        {
                            // The name on the graph node is preferred when the node exists, and
                            // the definition's own name is the fallback.
                            if (((Definition)GeneralAST.AllSymbols[j]).SourceGraph != null)
                            {
                                FullNames[j] = ((Belvelio.Dom.CSharpGraph)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).FullName;
                            }
                            else
                            {
                                FullNames[j] = ((Definition)GeneralAST.AllSymbols[j]).FullName;
                            }

                            // A Hashtable returns null for a missing key, so the first id with a
                            // given name creates its list. A null name throws here as a Hashtable
                            // key, and that id then gets no list entry.
                            if (FullNamesHashTable[FullNames[j]] == null)
                            {
                                FullNamesHashTable[FullNames[j]] = new ArrayList();
                            }
                            ((ArrayList)FullNamesHashTable[FullNames[j]]).Add(j);

                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                }
                #endregion
                // Opens a progress stage sized to the symbol count. Each stage then calls NextStep
                // exactly once per symbol.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);

                #region Stage -1 TypeRef

               
                // As in the name loops, each symbol has its own try, and the outer try only covers
                // a failure of the enumeration itself.
                try
                {
                foreach (IDefinition symbol in SymbolTable)
                {
                    Definition definition = (Definition)symbol;
                    try
                    {

                        // Called before any checks, so skipped and failing symbols still count
                        // toward progress.
                        Configuration.System_Phase.NextStep();
                        defined = false;
                        scope = definition.Scope;
                        // A definition whose node opens its own scope is looked up from the
                        // enclosing scope, so its own scope cannot answer for its name.
                        if (definition.SourceGraph is Belvelio.Dom.IScope)
                        {
                            scope = definition.Scope.EnclosingScope;
                        }
                        // Only type references are handled in this stage. A symbol of neither kind
                        // clears isFilesResolved at the else branch; unknown references are stage 0's.
                        if (definition.SourceGraph is Belvelio.Dom.TypeRef)
                        {
                            #region based on the algorithm in GARVILIO.CSharp.Parse.Resolve.ResolveFiles.Resolve
                            // tmpScope walks outward while the found definition is overloadable,
                            // so a type name is not bound to a method group. If the walk runs out
                            // of scopes, the last overloadable result stays in localDef.
                            Scope tmpScope = scope;
                            Definition localDef = tmpScope.Lookup(definition.Name);

                            while (localDef != null && tmpScope != null && localDef is OverloadableDefinition)
                            {
                                tmpScope = tmpScope.EnclosingScope;
                                if (tmpScope != null)
                                {
                                    localDef = tmpScope.Lookup(definition.Name);
                                }

                            }
                            #endregion

                            // Drops a property that the lookup found through this very type
                            // reference. For "Public Property Color As Color", looking up the type
                            // "Color" in the class finds the property, whose Type node is this
                            // TypeRef node. Clearing localDef sends the name on to the searches
                            // below.
                            if (localDef != null && localDef.SourceGraph != null && localDef.SourceGraph is Dom.PropertyDecl)
                            {
                                Dom.PropertyDecl pd = localDef.SourceGraph as Dom.PropertyDecl;
                                if (pd.Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
                                {
                                    localDef = null;
                                }
                            }
                            else if (localDef != null && localDef.SourceGraph != null && localDef.SourceGraph is Dom.Declarator)
                            {
                                // The same self-match test for a field. The Declarator's FieldDecl
                                // sits two levels up, and its Type node is compared with this
                                // TypeRef node.
                                Dom.Declarator dc = localDef.SourceGraph as Dom.Declarator;
                                if (dc != null && dc._father != null && dc._father._father != null && dc._father._father is Dom.FieldDecl)
                                {
                                    if (((Dom.FieldDecl)dc._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
                                    {
                                        localDef = null;
                                    }
                                }
                            }
                            // A surviving scope match is bound directly, and the reference takes
                            // the full name of its target.
                            if (localDef != null)
                            {
                                Belvelio.Dom.TypeRef typeRef = (Belvelio.Dom.TypeRef)definition.SourceGraph;

                                typeRef.Definition = localDef;

                                typeRef.FullName = typeRef.Definition.FullName;
                            }
                            else 
                            {
                                // Cleared even though the name-table or import search below may
                                // still bind the reference. A false result therefore means some
                                // reference missed its scope lookup.
                                isFilesResolved = false;
                                
                                // Only references that have no id yet go through the name-table
                                // and import searches and can receive a new id. The others go
                                // straight to the enclosing-type handling below.
                                if (definition.Id == 0)
                                {
                                    string name = definition.Name;

                                    // AllSymbolsIDByFirstName maps a name to a list of definition
                                    // ids. The whole reference name is tried first.
                                    var definitionByFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[name];

                                    if (definitionByFirstName == null)
                                    {
                                        // Finds the last dot so that only the final segment is
                                        // tried. For "A.B.C", the dot search finds 1 and then 3
                                        // and stops, and Substring(4) gives "C". A name whose only
                                        // dot is at position 0 stops at once and is not retried.
                                        int idx = -1;
                                        int searchIdx = -1;
                                        while ((searchIdx = name.IndexOf(".", idx + 1)) > 0)
                                        {
                                            idx = searchIdx;
                                        }
                                        if (idx > 0)
                                        {
                                            definitionByFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[name.Substring(idx + 1)];
                                        }
                                    }

                                    if (definitionByFirstName != null)
                                    {
                                        // Candidates are tried in list order, and the first match
                                        // wins.
                                        for (int k = 0; k < definitionByFirstName.Count && !defined; k++)
                                        {
                                            // FullNames is keyed by id. A candidate with no
                                            // recorded name is skipped.
                                            string sFullName = (string)FullNames[definitionByFirstName[k]];

                                            if (sFullName != null)
                                            {
                                                int end = sFullName.IndexOf(definition.Name);

                                                // Only an exact match with the reference's short
                                                // name or its full name counts here. Suffix matches
                                                // are left to the import search.
                                                if (sFullName.Equals(definition.Name) || sFullName.Equals(definition.FullName))
                                                {
                                                    // A candidate in the same scope as the reference is
                                                    // skipped.
                                                    if (definition.Scope != ((Definition)GeneralAST.AllSymbols[definitionByFirstName[k]]).Scope)
                                                    {
                                                        // A candidate is accepted if either side lacks a
                                                        // graph node or a class, or if the two nodes belong
                                                        // to different class nodes. A candidate declared in
                                                        // the same class as the reference is rejected.
                                                        if (definition.SourceGraph == null || ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).Class == null || GeneralAST.AllSymbols[definitionByFirstName[k]] == null || ((Definition)GeneralAST.AllSymbols[definitionByFirstName[k]]).SourceGraph == null || ((Belvelio.Dom.CSharpGraph)((Definition)GeneralAST.AllSymbols[definitionByFirstName[k]]).SourceGraph).Class == null || ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).Class.NodeId != ((Belvelio.Dom.CSharpGraph)((Definition)GeneralAST.AllSymbols[definitionByFirstName[k]]).SourceGraph).Class.NodeId)
                                                        {
                                                            // The candidate's ids are copied onto the
                                                            // reference's Definition, and the Definition object
                                                            // itself is kept. ArrayList.Clone makes new lists,
                                                            // so later edits to one side's lists do not reach
                                                            // the other.
                                                            Belvelio.Dom.TypeRef typeRef = (Belvelio.Dom.TypeRef)definition.SourceGraph;

                                                            ((Definition)typeRef.Definition).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[definitionByFirstName[k]]).Definition_Id.Clone();
                                                            ((Definition)typeRef.Definition).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[definitionByFirstName[k]]).Instance_Id.Clone();
                                                            ((Definition)typeRef.Definition).Id = ((Definition)GeneralAST.AllSymbols[definitionByFirstName[k]]).Id;
                                                            defined = true;

                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (!defined)
                                    {

                                        // Import nodes that apply to this definition. Each one
                                        // offers a namespace that may qualify the name.
                                        ArrayList namespaceList = GetNamespaceList(definition);

                                        for (int k1 = 0; k1 < namespaceList.Count && !defined; k1++)
                                        {

                                            // Builds the qualified name for this import. With
                                            // alias "Col" for "System.Collections", the name
                                            // "Col.ArrayList" becomes "System.Collections" plus
                                            // ".ArrayList". Without an alias match, it becomes the
                                            // namespace, a dot and the name.
                                            Belvelio.Dom.Import imp = (Belvelio.Dom.Import)namespaceList[k1];
                                            string nameSpace;
                                            if (imp.Alias != null && definition.Name.IndexOf(imp.Alias) == 0)
                                            {
                                                nameSpace = imp.Namespace + definition.Name.Substring(imp.Alias.Length);

                                            }
                                            else if (imp.Alias == null)
                                            {
                                                nameSpace = imp.Namespace + "." + definition.Name;
                                            }
                                            else
                                            {
                                                nameSpace = imp.Namespace + "." + definition.Name;
                                            }



                                            // Candidates are found by the last segment of the
                                            // name. "Drawing.Color" is looked up as "Color".
                                            string nameWithoutNameSpace = definition.Name;
                                            if (nameWithoutNameSpace.Contains("."))
                                            {
                                                string[] arrayTmp = nameWithoutNameSpace.Split('.');
                                                if(arrayTmp.Length > 0)
                                                {
                                                    nameWithoutNameSpace = arrayTmp[arrayTmp.Length - 1];
                                                }
                                            }

                                            var definitionByFirstName1 = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[nameWithoutNameSpace];

                                            if (definitionByFirstName1 != null)
                                            {
                                                for (int k = 0; k < definitionByFirstName1.Count && !defined; k++)
                                                {
                                                    string sFullName = (string)FullNames[definitionByFirstName1[k]];

                                                    if (sFullName != null)
                                                    {
                                                        // A candidate matches if its full name equals the
                                                        // qualified name, or ends with a dot followed by it.
                                                        // "System.Drawing.Color" matches
                                                        // "Lib.System.Drawing.Color".
                                                        if (((Definition)GeneralAST.AllSymbols[definitionByFirstName1[k]]).FullName == nameSpace || ((Definition)GeneralAST.AllSymbols[definitionByFirstName1[k]]).FullName.EndsWith("." + nameSpace))
                                                        {
                                                            Belvelio.Dom.TypeRef typeRef = (Belvelio.Dom.TypeRef)definition.SourceGraph;

                                                            // Unlike the name-table match above, this binds the
                                                            // candidate's Definition object itself.
                                                            typeRef.Definition = (Definition)GeneralAST.AllSymbols[definitionByFirstName1[k]];

                                                            defined = true;

                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }


                                    if (!defined)
                                    {
                                        if (!defined)
                                        {
                                            // Post-increment: with defCount at 40, the reference
                                            // gets id 40 and the counter moves to 41.
                                            definition.Id = GeneralAST.defCount++;
                                            // Registers the reference under its new id, so it
                                            // becomes a symbol in its own right.
                                            GeneralAST.AddSymbol(definition.Id, definition);
                                            // Adds the name under the new id, so it sits beside
                                            // the keys already present.
                                            FullNames[definition.Id] = definition.FullName;

                                            // Keeps the graph node's name in step with the name
                                            // recorded under the new id.
                                            if (definition.SourceGraph != null)
                                            {
                                                ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.FullName;
                                            }
                                            // The new symbol lists itself as both its definition
                                            // and its instance.
                                            definition.AddNewDefinitionID(definition.Id);
                                            definition.AddNewInstanceID(definition.Id);
                                        }

                                    }

                                }
                                // Runs for any reference still unbound, whether or not it had an
                                // id on entry.
                                if (!defined)
                                {
                                    // Walks outward to the nearest type scope, skipping block and
                                    // method scopes.
                                    Scope parentScope = definition.Scope.EnclosingScope;
                                    while (parentScope != null && !(parentScope is TypeScope))
                                    {
                                        parentScope = parentScope.EnclosingScope;
                                    }
                                    if (parentScope != null)
                                    {
                                        // The list is cleared first, so an empty list afterwards
                                        // shows that Go2Fathers added nothing.
                                        definition.Definition_Id.Clear();
                                        // The TypeDecl node of the enclosing type is found through
                                        // the id of that type scope's definition in AllSymbols.
                                        Go2Fathers((Belvelio.Dom.TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)parentScope).Definition.Id]).SourceGraph, definition);

                                        // With nothing found through the enclosing type, the
                                        // reference is moved to the global scope.
                                        if (definition.Definition_Id.Count == 0)
                                        {
                                            definition.Scope = GeneralAST.GlobalScope;
                                            // The first unresolved reference with a given name
                                            // becomes the global entry and keeps its own id. Later
                                            // references with the same name copy that entry's id
                                            // lists. For two unresolved "Widget" references in
                                            // different classes, the second takes the first one's
                                            // Definition_Id and Instance_Id.
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
                                                definition.Definition_Id.Add(definition.Id);
                                            }
                                            else
                                            {
                                                definition.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone();
                                                definition.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone();
                                            }

                                            // Recomputed because the scope just changed to the
                                            // global one.
                                            definition.computeFullName();

                                            if (definition.SourceGraph != null)
                                            {
                                                // sKey is the graph node's old full name, read
                                                // before the node is renamed to the short name.
                                                string sKey = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
                                                ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
                                                // Looks first at the entry under this definition's
                                                // id. If that one does not hold sKey, the ids
                                                // recorded under sKey are used instead.
                                                if (FullNames[definition.Id] != null && FullNames[definition.Id].ToString() == sKey)
                                                {
                                                    FullNames[definition.Id] = definition.Name;
                                                }
                                                else
                                                {

                                                    // The loop body ends in break, so only the first id
                                                    // recorded under sKey is renamed.
                                                    int i = 0;
                                                    while (FullNamesHashTable[sKey] != null && i < ((ArrayList)FullNamesHashTable[sKey]).Count)
                                                    {
                                                        FullNames[((ArrayList)FullNamesHashTable[sKey])[i]] = definition.Name;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This branch handles references that a search did bind.
                                        // Their Definition_Id is still cleared and rebuilt through
                                        // Go2Fathers on the enclosing type.
                                        parentScope = definition.Scope.EnclosingScope;
                                        while (parentScope != null && !(parentScope is TypeScope))
                                        {
                                            parentScope = parentScope.EnclosingScope;
                                        }
                                        if (parentScope != null)
                                        {
                                            definition.Definition_Id.Clear();
                                            Go2Fathers((Belvelio.Dom.TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)parentScope).Definition.Id]).SourceGraph, definition);
                                            if (definition.Definition_Id.Count == 0)
                                            {
                                                // The reference's own id goes in before the global
                                                // check. If the name is already global, the clone
                                                // below replaces it.
                                                definition.Definition_Id.Add(definition.Id);
                                                definition.Scope = GeneralAST.GlobalScope;
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
                                                {
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
                                                }
                                                else
                                                {
                                                    definition.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone();
                                                    definition.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone();

                                                }

                                                definition.computeFullName();

                                                if (definition.SourceGraph != null)
                                                {
                                                    string sKey = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
                                                    ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
                                                    if (FullNames[definition.Id] != null && FullNames[definition.Id].ToString() == sKey)
                                                    {
                                                        FullNames[definition.Id] = definition.Name;
                                                    }
                                                    else
                                                    {

                                                        int i = 0;
                                                        while (FullNamesHashTable[sKey] != null && i < ((ArrayList)FullNamesHashTable[sKey]).Count)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[sKey])[i]] = definition.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no enclosing type, the reference goes to the
                                            // global scope without calling Go2Fathers. A new
                                            // global entry keeps its Definition_Id unchanged.
                                            definition.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
                                            }
                                            else
                                            {
                                                // Shares the id lists of the existing global entry
                                                // with the same name, through clones.
                                                definition.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone();
                                                definition.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone();

                                            }

                                            // The sKey renaming that follows works the same way as
                                            // in the branches above.
                                            definition.computeFullName();

                                            if (definition.SourceGraph != null)
                                            {
                                                string sKey = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
                                                ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
                                                if (FullNames[definition.Id] != null && FullNames[definition.Id].ToString() == sKey)
                                                {
                                                    FullNames[definition.Id] = definition.Name;
                                                }
                                                else
                                                {

                                                    int i = 0;
                                                    while (FullNamesHashTable[sKey] != null && i < ((ArrayList)FullNamesHashTable[sKey]).Count)
                                                    {
                                                        FullNames[((ArrayList)FullNamesHashTable[sKey])[i]] = definition.Name;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (!(definition.SourceGraph is Belvelio.Dom.UnknownReference))
                        {
                            // Symbols of neither kind are still counted as unresolved for this
                            // stage's result.
                            isFilesResolved = false;
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on one symbol is logged, and the enumeration moves on to the
                        // next symbol.
                        Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                    }
                }
                }
                catch (Exception e)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                }


                #endregion

                #region Stage 0 SimpleNameEtc
                // A second progress stage of the same size, for the pass over unknown references.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                try
                {
                // Runs over the same SymbolTable. TypeRefs were handled in the previous stage and
                // are only passed over here.
                foreach (IDefinition symbol in SymbolTable)
                {
                    Definition definition = (Definition)symbol;
                    try
                    {
                        Configuration.System_Phase.NextStep();
                        defined = false;

                        scope = definition.Scope;
                        if (definition.SourceGraph is Belvelio.Dom.IScope)
                        {
                            scope = definition.Scope.EnclosingScope;
                        }

                        if (definition.SourceGraph is Belvelio.Dom.UnknownReference)
                        {
                            // A single lookup with no outward walk past overloadable results, so a
                            // method group can match here.
                            Definition localDef = scope.Lookup(definition.Name);

                            // The same self-match filter as for type references. The PropertyDecl
                            // and FieldDecl cases are checked as before.
                            if (localDef != null && localDef.SourceGraph != null && localDef.SourceGraph is Dom.PropertyDecl)
                            {
                                Dom.PropertyDecl pd = localDef.SourceGraph as Dom.PropertyDecl;
                                if (pd.Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
                                {
                                    localDef = null;
                                }
                            }
                            else if (localDef != null && localDef.SourceGraph != null && localDef.SourceGraph is Dom.Declarator)
                            {
                                Dom.Declarator dc = localDef.SourceGraph as Dom.Declarator;
                                if (dc != null && dc._father != null && dc._father._father != null && dc._father._father is Dom.FieldDecl)
                                {
                                    if (((Dom.FieldDecl)dc._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
                                    {
                                        localDef = null;
                                    }
                                }
                                else if (dc != null && dc._father != null && dc._father._father != null && dc._father._father is Dom.VariableDeclStmt)
                                {
                                    if (((Dom.VariableDeclStmt)dc._father._father).Type.NodeId == ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).NodeId)
                                    {
                                        localDef = null;
                                    }
                                }
                            }



                            if (localDef != null)
                            {
                                // FullName is read from the reference's Definition before that
                                // Definition is updated below, so the reference keeps the earlier
                                // name.
                                Belvelio.Dom.UnknownReference unknownRef = (Belvelio.Dom.UnknownReference)definition.SourceGraph;
                                unknownRef.FullName = unknownRef.Definition.FullName;

                                // For an overload group, the reference's Definition_Id becomes
                                // every overload's id. Overloads with ids 12 and 15 give [12, 15].
                                if (localDef is OverloadableDefinition)
                                {
                                    ((Definition)unknownRef.Definition).Definition_Id.Clear();
                                    for (int k = 0; k < ((OverloadableDefinition)localDef).Definitions.Count; k++)
                                    {
                                        ((Definition)unknownRef.Definition).Definition_Id.Add(((OverloadableDefinition)localDef).Definitions[k].Id);
                                    }

                                    // Go2Children is applied only when the reference's node
                                    // belongs to a ClassDecl, and it receives that class and the
                                    // definition.
                                    if (definition != null && definition.SourceGraph != null && ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).Class != null && ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).Class is Belvelio.Dom.ClassDecl)
                                    {
                                        Go2Children((Belvelio.Dom.ClassDecl)((Belvelio.Dom.CSharpGraph)definition.SourceGraph).Class, definition);
                                    }
                                }
                                else
                                {
                                    // The Definition object stays in place and takes over the
                                    // found definition's name, ids, member lists and scope, and
                                    // then its full name is recomputed.
                                    Definition def = ((Belvelio.Dom.UnknownReference)definition.SourceGraph).Definition as Definition;
                                    def.Name = localDef.Name;
                                    def.Id = localDef.Id;
                                    def.Instance_Id = localDef.Instance_Id;
                                    def.Definition_Id = localDef.Definition_Id;
                                    def.MembersDefinition_id = localDef.MembersDefinition_id;
                                    def.MembersInstance_id = localDef.MembersInstance_id;
                                    def.Scope = localDef.Scope;
                                    def.computeFullName();
                                }
                            }
                            else
                            {
                                // As in the type stage, a miss in the scope lookup clears the
                                // result flag, even if an import search below binds the reference.
                                isFilesResolved = false;
                            
                                if (!defined)
                                {
                                    if (!defined)
                                    {

                                        // The qualified name is built per import exactly as in the
                                        // type stage.
                                        ArrayList namespaceList = GetNamespaceList(definition);

                                        for (int i = 0; i < namespaceList.Count && !defined; i++)
                                        {

                                            Belvelio.Dom.Import imp = (Belvelio.Dom.Import)namespaceList[i];
                                            string nameSpace;
                                            if (imp.Alias != null && definition.Name.IndexOf(imp.Alias) == 0)
                                            {
                                                nameSpace = imp.Namespace + definition.Name.Substring(imp.Alias.Length);

                                            }
                                            else if (imp.Alias == null)
                                            {
                                                nameSpace = imp.Namespace + "." + definition.Name;
                                            }
                                            else
                                            {
                                                nameSpace = imp.Namespace + "." + definition.Name;
                                            }

                                            // Here the candidates are looked up by the whole name,
                                            // not by its last segment, so a dotted name only finds
                                            // entries stored under that dotted key.
                                            var definitionByFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[definition.Name];

                                            if (definitionByFirstName != null)
                                            {
                                                for (int j = 0; j < definitionByFirstName.Count; j++)
                                                {
                                                    // The name is read from the candidate's Definition,
                                                    // not from FullNames.
                                                    string sFullName = ((Definition)GeneralAST.AllSymbols[definitionByFirstName[j]]).FullName;

                                                    int indexOf = sFullName.IndexOf(nameSpace);

                                                    // Matches an exact name, or a suffix that starts
                                                    // right after a dot, as long as the candidate is not
                                                    // this definition: the stored id is compared to
                                                    // definition.Id. For
                                                    // "N.Foo", "A.N.Foo" matches and "A.XN.Foo" does
                                                    // not.
                                                    if (sFullName == nameSpace || indexOf > 0 && indexOf == (sFullName.Length - nameSpace.Length) && definition.Id != (int)definitionByFirstName[j] && sFullName[indexOf - 1] == '.')
                                                    {
                                                        // The first match wins and binds the candidate's
                                                        // Definition object.
                                                        Belvelio.Dom.UnknownReference typeRef = (Belvelio.Dom.UnknownReference)definition.SourceGraph;
                                                        typeRef.Definition = (Definition)GeneralAST.AllSymbols[definitionByFirstName[j]];
                                                        defined = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        // A reference with no match gets a fresh id. Only a
                                        // definition id is added: no instance id and no FullNames
                                        // entry, unlike in the type stage.
                                        if (!defined)
                                        {
                                            definition.Id = GeneralAST.defCount++;
                                            GeneralAST.AddSymbol(definition.Id, definition);
                                            definition.AddNewDefinitionID(definition.Id);
                                        }

                                    }
                                    // An unmatched reference falls through to the enclosing-type
                                    // handling. A matched one keeps its current scope.
                                    if (!defined)
                                    {
                                        Scope parentScope = definition.Scope.EnclosingScope;
                                        while (parentScope != null && !(parentScope is TypeScope))
                                        {
                                            parentScope = parentScope.EnclosingScope;
                                        }
                                        if (parentScope != null)
                                        {
                                            // The first id is read before the clear, so a new
                                            // global entry can keep it. An empty list throws here,
                                            // and the symbol is only logged.
                                            int firstDefId = (int)definition.Definition_Id[0];

                                            definition.Definition_Id.Clear();
                                            Go2Fathers((Belvelio.Dom.TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)parentScope).Definition.Id]).SourceGraph, definition);

                                            if (definition.Definition_Id.Count == 0)
                                            {
                                                definition.Scope = GeneralAST.GlobalScope;
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
                                                {
                                                    // The saved id is restored only when this name
                                                    // becomes the global entry. An existing entry
                                                    // supplies cloned lists instead.
                                                    definition.Definition_Id.Add(firstDefId);
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
                                                }
                                                else
                                                {
                                                    definition.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone();
                                                    definition.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone();

                                                }

                                                definition.computeFullName();

                                                if (definition.SourceGraph != null)
                                                {
                                                    // The graph node is renamed to the short name, and
                                                    // the FullNames entry holding its old name follows
                                                    // it. Only the first id under sKey is updated, as in
                                                    // the type stage.
                                                    string sKey = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
                                                    ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
                                                    if (FullNames[definition.Id] != null && FullNames[definition.Id].ToString() == sKey)
                                                    {
                                                        FullNames[definition.Id] = definition.Name;
                                                    }
                                                    else
                                                    {


                                                        int i = 0;
                                                        while (FullNamesHashTable[sKey] != null && i < ((ArrayList)FullNamesHashTable[sKey]).Count)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[sKey])[i]] = definition.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no enclosing type scope, the reference goes
                                            // straight to the global scope, without Go2Fathers.
                                            definition.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(definition.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(definition.Name, definition);
                                            }
                                            else
                                            {
                                                definition.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Definition_Id.Clone();
                                                definition.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[definition.Name]).Instance_Id.Clone();

                                            }


                                            definition.computeFullName();
                                            if (definition.SourceGraph != null)
                                            {
                                                string sKey = ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName;
                                                ((Belvelio.Dom.CSharpGraph)definition.SourceGraph).FullName = definition.Name;
                                                if (FullNames[definition.Id] != null && FullNames[definition.Id].ToString() == sKey)
                                                {
                                                    FullNames[definition.Id] = definition.Name;
                                                }
                                                else
                                                {


                                                    int i = 0;
                                                    while (FullNamesHashTable[sKey] != null && i < ((ArrayList)FullNamesHashTable[sKey]).Count)
                                                    {
                                                        FullNames[((ArrayList)FullNamesHashTable[sKey])[i]] = definition.Name;
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        else if (!(definition.SourceGraph is Belvelio.Dom.TypeRef))
                        {
                            // Any symbol that is neither an UnknownReference nor a TypeRef makes
                            // the overall result false.
                            isFilesResolved = false;
                        }




                    }
                    catch (Exception e)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                    }
                }
                }
                catch (Exception e)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                }
                #endregion
                // Runs after both stages, so it sees every binding and new id they made. A failure
                // here is logged with just the method name.
                try
                {
                    PostResolveSymbols();
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Name + @": " + e);
                }
                try
                {
                    // Copies the final names onto the graph nodes. Count is read on each pass, so
                    // ids added during the stages are covered. This loop has no per-entry try, so
                    // one failing entry ends it.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        definitionObj = (Definition)GeneralAST.AllSymbols[i];

                        if (definitionObj.SourceGraph != null)
                        {
                            ((Belvelio.Dom.CSharpGraph)definitionObj.SourceGraph).FullName = definitionObj.FullName;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + @"->" + MethodInfo.GetCurrentMethod().Name + @": " + e);
                }
            }
            catch (Exception e)
            {
                // Reached when something escapes the inner handlers. The cleanup below still runs,
                // and the flag is returned as it stood.
                Log.Write(MethodInfo.GetCurrentMethod().Name + @": " + e);
            }

            #endregion

            // The per-call tables are emptied and replaced with new instances. FullNames and
            // FullNamesHashTable are rebuilt at the start of the next call, but
            // AllSymbolsIDByFirstName is only read here and must be refilled before another call
            // relies on it.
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


            // The cache is cleared only when it exists.
            if (cached != null)
                cached.Clear();
            // Forced collections run one after another to reclaim the discarded tables at once.
            // Each call blocks until its collection is done.
            GC.Collect();
            GC.Collect();
            GC.Collect();
            GC.Collect();

			Log.Trace("exit ResolveSymbols");
			// True only if each symbol in both stages was found by its scope lookup and was one of
			// the two reference kinds.
			return isFilesResolved;
		}

        #endregion
	}
}
