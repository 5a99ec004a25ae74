/*
 * Resolves the names recorded in the symbol table to their definitions, in a series of stages that
 * share the lookup tables of this class and of GeneralAST. After partial-class members are merged,
 * full names are recomputed for the definitions from startDefId on and for the global scope's
 * table. FullNames (id to full name) and FullNamesHashTable (full name to ids) are then built as
 * indexes. Two passes over SymbolTable resolve type references and then unknown references: first
 * by scope lookup, then by matching AllSymbolsIDByFirstName candidates against names or imports,
 * and finally by giving the reference a new id and, where Go2Fathers adds no ids, moving it into
 * the global scope under its bare name. PostResolveSymbols runs next, node full names are copied
 * back from their definitions, and the lookup tables are emptied and replaced. Each stage catches
 * and logs its own exceptions, so a failure is logged and the next stage still runs.
 */
using System;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;
using GARVILIO.CSharp.Helpers;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.Parse.Resolve;
using Console = System.Console;

using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Parser;
using Microsoft.Win32;
using Belvelio.Common;
using System.Collections;


namespace Belvelio.JavaParserToDom
{
    public partial class JavaAST : Belvelio.JavaParserToDom.JavaFrameworksHelper, Belvelio.ParserToDom.IAST
    {
        /// <summary>
        /// Keeping the method out of inlining means MethodInfo.GetCurrentMethod() in the log lines
        /// below reports ResolveSymbols itself rather than the method that called it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool ResolveSymbols()
        {
            Log.Trace("enter ResolveSymbols");
            // Starts true and is only ever set to false. It is cleared when a type reference fails
            // its scope lookup, when an unknown reference fails its lookup, or when a symbol is
            // neither a TypeRef nor an UnknownReference. It is cleared even if a later fallback
            // binds the reference. An exception raised before one of those assignments leaves the
            // value unchanged.
            bool result = true;
            try
            {
                // Shared by both passes below and reset to false for each symbol, so it never
                // carries a match over from one symbol to the next.
                bool found = false;

                // Partial-class members are merged before any full name is computed in the steps
                // that follow.
                GeneralResolveFunctions.MergeMembersOfPartialClasses(startDefId);

                try
                {
                    // The bound is inclusive, so ids from startDefId up to and including
                    // AllSymbols.Count are visited. Each id has its own try, so one bad entry is
                    // logged and the loop moves on; the outer try only catches failures of the
                    // loop itself.
                    for (int i = startDefId; i <= AllSymbols.Count; i++)
                    {
                        try
                        {
                            // A missing entry casts to null and throws on computeFullName, which
                            // the per-id catch logs.
                            Definition s = (Definition)AllSymbols[i];
                            s.computeFullName();

                            // The syntax node gets the same full name as its definition, so code
                            // that reads names from nodes agrees with code that reads them from
                            // definitions.
                            if (s.SourceGraph != null)
                                ((CSharpGraph)s.SourceGraph).FullName = s.FullName;
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Reached only when the loop setup itself fails, for example while reading
                    // AllSymbols.Count. Failures inside the loop body are caught per id.
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                }

                try
                {
                    // The global scope's table is walked separately from the id range above.
                    // Entries whose value is null are skipped, not logged.
                    foreach (DictionaryEntry de in Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable)
                    {
                            try
                            {
                                // Each value is cast to Definition, so a value of any other type
                                // throws and is logged for that entry only.
                                Definition s = (Definition)de.Value;
                                if (s != null)
                                {
                                    s.computeFullName();
                                    if (s.SourceGraph != null)
                                        ((CSharpGraph)s.SourceGraph).FullName = s.FullName;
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

                {
                    try
                    {

                        // Builds the two lookup indexes over the same inclusive id range. The
                        // passes below read them to compare candidate names and to rename entries.
                        for (int i = startDefId; i <= AllSymbols.Count; i++)
                        {
                            try
                            {
                                // The node's full name is preferred over the definition's when a
                                // node exists. After the sync above the two normally match.
                                if (((Definition)AllSymbols[i]).SourceGraph != null)
                                    FullNames[i] = ((CSharpGraph)((Definition)AllSymbols[i]).SourceGraph).FullName;
                                else
                                    FullNames[i] = ((Definition)AllSymbols[i]).FullName;

                                // Reverse index from full name to every id carrying it. For
                                // example, ids 7 and 12 both named "a.B" give
                                // FullNamesHashTable["a.B"] = [7, 12]. A null full name makes the
                                // Hashtable indexer throw, which is logged, and that id is left
                                // out.
                                if (FullNamesHashTable[FullNames[i]] == null)
                                    FullNamesHashTable[FullNames[i]] = new ArrayList();
                                ((ArrayList)FullNamesHashTable[FullNames[i]]).Add(i);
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

                    // Progress reporting: one stage sized to the symbol table, advanced once per
                    // symbol below.
                    Configuration.System_Phase.StartNewStage(SymbolTable.Count);

                    try
                    {
                        // First pass: only symbols whose node is a TypeRef are resolved here.
                        // UnknownReference symbols are left for the second pass, and every other
                        // kind clears the result.
                        foreach (IDefinition def in SymbolTable)
                        {

                            Definition d = (Definition)def;
                            try
                            {
                                // The step is counted before any work, so a symbol that throws
                                // still advances the progress count.
                                Configuration.System_Phase.NextStep();
                                found = false;
                                Scope scope = d.Scope;


                                // When the node is itself a scope, the lookup starts one scope
                                // further out than the symbol's own scope. A null d.Scope throws
                                // here and is logged.
                                if (d.SourceGraph is IScope)
                                {
                                    scope = d.Scope.EnclosingScope;
                                }

                                if (d.SourceGraph is TypeRef)
                                {

                                    Scope theRealScope = scope;
                                    // The lookup then climbs outward past overload sets. A TypeRef
                                    // whose name matches a method group is bound to the next
                                    // non-overloadable definition of that name in an outer scope.
                                    // If the scopes run out first, realDef keeps the last overload
                                    // set found. If an outer lookup returns null, the loop stops
                                    // with null.
                                    Definition realDef = theRealScope.Lookup(d.Name);

                                    while (realDef != null
                                        && theRealScope != null
                                        && realDef is OverloadableDefinition)
                                    {
                                        theRealScope = theRealScope.EnclosingScope;
                                        if (theRealScope != null)
                                            realDef = theRealScope.Lookup(d.Name);
                                    }

                                    // A property whose declared type node is this very TypeRef is
                                    // rejected. For example, in a property "Color Color" the type
                                    // reference would otherwise resolve to the property itself.
                                    // The lookup is not retried further out; the reference goes on
                                    // to the fallback search.
                                    if (realDef != null
                                        && realDef.SourceGraph != null
                                        && realDef.SourceGraph is PropertyDecl)
                                    {
                                        PropertyDecl p = realDef.SourceGraph as PropertyDecl;
                                        if (p.Type.NodeId == ((CSharpGraph)d.SourceGraph).NodeId)
                                        {
                                            realDef = null;
                                        }
                                    } else if (realDef != null
                                        && realDef.SourceGraph != null
                                        && realDef.SourceGraph is Declarator) {
                                        // Same rejection for a field: a declarator whose
                                        // grandparent FieldDecl has this TypeRef as its type
                                        // cannot be the type being referenced.
                                        Declarator de = realDef.SourceGraph as Declarator;
                                        if (de != null && de._father != null &&
                                            de._father._father != null &&
                                            de._father._father is FieldDecl &&
                                            ((FieldDecl)de._father._father).Type.NodeId == ((CSharpGraph)d.SourceGraph).NodeId)
                                        {
                                            realDef = null;
                                              }
                                    }

                                    // A successful scope lookup binds the TypeRef directly and
                                    // copies the full name. The continue then skips every fallback
                                    // below, so result stays as it was.
                                    if (realDef != null)
                                    {
                                        TypeRef tr = (TypeRef)d.SourceGraph;
                                        tr.Definition = realDef;
                                        tr.FullName = tr.Definition.FullName;
                                        continue;
                                    }

                                    // Reached whenever the scope lookup gives nothing usable, even
                                    // if a later step below binds the reference.
                                    result = false;

                                    // Only a reference whose Id is 0 is searched for by name and,
                                    // failing that, given a fresh id. A reference with a nonzero
                                    // Id skips straight to the enclosing-type step further down.
                                    if (d.Id == 0)
                                    {
                                        string _fullName = d.Name;
                                        // Candidates are looked up under the whole name first. If
                                        // that finds nothing, they are looked up under the text
                                        // after the last dot.
                                        ArrayList al = (ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[_fullName];
                                        if (al == null)
                                        {
                                            int l_index = -1, l_start = -1;
                                            // The loop finds the last dot. For "a.b.C", the dots
                                            // at 1 and 3 leave l_index = 3, so the retry uses
                                            // Substring(4) = "C". A name without a dot keeps
                                            // l_index at -1 and gets no retry. Because the test is
                                            // "> 0", a dot at position 0 is not counted.
                                            while ((l_start = _fullName.IndexOf(".", l_index + 1)) > 0)
                                            {
                                                l_index = l_start;
                                            }

                                            if (l_index > 0)
                                                al = (ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[_fullName.Substring(l_index + 1)];
                                        }
                                        if (al != null)
                                        {
                                            // Each candidate's name comes from FullNames, the
                                            // index built above. A match must equal either the
                                            // reference's bare name or its full name.
                                            for (int i = 0; i < al.Count && !found; i++)
                                            {
                                                string fullName = (string)FullNames[al[i]];
                                                if (fullName != null)
                                                {
                                                    // Check if the indentifiers are equal and make sure that
                                                    // they are not the same definition.
                                                    if (fullName.Equals(d.Name) ||
                                                        fullName.Equals(d.FullName))
                                                    {
                                                        // A candidate in the reference's own scope is
                                                        // skipped. A candidate whose class node is the
                                                        // reference's own class is skipped too. If either
                                                        // side lacks a node or a class, the class test
                                                        // passes and the candidate is accepted.
                                                        if (d.Scope != ((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[i]]).Scope)
                                                        {
                                                            //special case for ref. to type
                                                            if (d.SourceGraph == null || ((CSharpGraph)d.SourceGraph).Class == null || Belvelio.ParserToDom.GeneralAST.AllSymbols[al[i]] == null
                                                                || (CSharpGraph)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[i]]).SourceGraph == null
                                                                || ((CSharpGraph)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[i]]).SourceGraph).Class == null
                                                                || ((CSharpGraph)d.SourceGraph).Class.NodeId != ((CSharpGraph)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[i]]).SourceGraph).Class.NodeId)
                                                            {
                                                                // The existing definition object on the TypeRef is
                                                                // kept, but it receives shallow copies of the
                                                                // candidate's id lists and its Id. Later edits to
                                                                // either list do not reach the other.
                                                                TypeRef tr = (TypeRef)d.SourceGraph;
                                                                ((Definition)tr.Definition).Definition_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[i]]).Definition_Id.Clone();
                                                                ((Definition)tr.Definition).Instance_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[i]]).Instance_Id.Clone();


                                                                ((Definition)tr.Definition).Id = ((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[i]]).Id;
                                                                // Both the loop condition and this break stop the
                                                                // search. The first accepted candidate wins.
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Import-based fallback, tried only after the name search
                                        // found nothing.
                                        if (!found)
                                        {
                                            // Each import yields one qualified guess, tmpName.
                                            // With alias "U" on namespace "java.util", the name
                                            // "U.Map" becomes "java.util.Map". Without an alias,
                                            // the namespace, a dot and the name are joined.
                                            ArrayList namespaces = GetNamespaceList(d);
                                            for (int i = 0; i < namespaces.Count && !found; i++)
                                            {
                                                Import myImport = (Import)namespaces[i];
                                                string tmpName;
                                                if (myImport.Alias != null && d.Name.IndexOf(myImport.Alias) == 0)
                                                    tmpName = myImport.Namespace + d.Name.Substring(myImport.Alias.Length); // substitue the alias with the name.
                                                else if (myImport.Alias == null)
                                                    tmpName = myImport.Namespace + "." + d.Name; // Concatente the import namespace with the identifier.
                                                else
                                                    tmpName = myImport.Namespace + "." + d.Name;

                                                // Candidates are keyed by the last segment of the
                                                // name. For "x.y.List" the key is "List", while
                                                // tmpName keeps the whole qualified text.
                                                string currentTypeName = d.Name;
                                                if (currentTypeName.Contains("."))
                                                {
                                                    string[] splittedCurrentTypeName = currentTypeName.Split(new char[] { '.' });
                                                    if (splittedCurrentTypeName.Length > 0)
                                                    {
                                                        currentTypeName = splittedCurrentTypeName[splittedCurrentTypeName.Length - 1];
                                                    }
                                                }

                                                al = (ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[currentTypeName];
                                                if (al != null)
                                                {
                                                    for (int j = 0; j < al.Count && !found; j++)
                                                    {
                                                        // A candidate is skipped when FullNames has no entry
                                                        // for it. The match itself compares the definition's
                                                        // own FullName, either exactly or as a dot-bounded
                                                        // suffix, so "org.java.util.Map" matches tmpName
                                                        // "java.util.Map".
                                                        string fullName = (string)FullNames[al[j]];
                                                        if (fullName != null)
                                                        {
                                                            // fullName should equal the symbol we are looking for or
                                                            // at least end with it (the latter is to handle the case
                                                            // where the import can have an alias that does not appear in the FQN of the symbol)
                                                            if (((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[j]]).FullName == tmpName || ((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[j]]).FullName.EndsWith("." + tmpName))
                                                            {
                                                                // Unlike the name search above, this binds the
                                                                // TypeRef to the candidate definition object itself
                                                                // rather than copying its ids.
                                                                TypeRef tr = (TypeRef)d.SourceGraph;
                                                                tr.Definition = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[j]];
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
                                            // Post-increment hands out the current counter. With
                                            // defCount at 500, d.Id becomes 500 and defCount moves
                                            // to 501. The symbol is then registered, indexed in
                                            // FullNames and given its own id in both id lists.
                                            d.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
                                            Belvelio.ParserToDom.GeneralAST.AddSymbol(d.Id, d);
                                            // FullNames is a SortedList keyed by id, so the new
                                            // name is stored under this symbol's id.
                                            FullNames[d.Id] = d.FullName;
                                            if (d.SourceGraph != null)
                                                ((CSharpGraph)d.SourceGraph).FullName = d.FullName;
                                            d.AddNewDefinitionID(d.Id);
                                            d.AddNewInstanceID(d.Id);
                                        }
                                    }

                                    // Reached for references still unbound: a new one that just
                                    // received an id, or one that already had a nonzero Id.
                                    if (!found)
                                    {

                                        // Walks outward to the nearest TypeScope, starting one
                                        // scope above the symbol's own scope.
                                        Scope enclosingTypeScope = d.Scope.EnclosingScope;
                                        for (; enclosingTypeScope != null && !(enclosingTypeScope is TypeScope); enclosingTypeScope = enclosingTypeScope.EnclosingScope)
                                            ;
                                        if (enclosingTypeScope != null)
                                        {
                                            // The list is emptied first, so an empty list after
                                            // Go2Fathers shows that the call added no ids.
                                            d.Definition_Id.Clear();
                                            // The enclosing type's definition id indexes
                                            // AllSymbols to reach its TypeDecl node. If that node
                                            // is not a TypeDecl, the cast throws and the symbol is
                                            // logged and skipped.
                                            Go2Fathers((TypeDecl)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[((TypeScope)enclosingTypeScope).Definition.Id]).SourceGraph, d);
                                            if (d.Definition_Id.Count == 0)
                                            {
                                                d.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                // The first unbound reference of a given name
                                                // becomes the global entry and lists its own id.
                                                // Later ones of the same name clone that entry's two
                                                // id lists. For example, two unresolved "Foo"
                                                // references end up carrying the same ids.
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(d.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(d.Name, d);
                                                    d.Definition_Id.Add(d.Id);
                                                }
                                                else
                                                {
                                                    d.Definition_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Definition_Id.Clone();
                                                    d.Instance_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Instance_Id.Clone();
                                                }
                                                // Recomputed after the move into the global scope,
                                                // so the definition's full name follows its new
                                                // scope.
                                                d.computeFullName();

                                                if (d.SourceGraph != null)
                                                {
                                                    // The node's full name is replaced by the bare name,
                                                    // since global definitions have no qualifier. The
                                                    // matching entry in FullNames is renamed too: either
                                                    // this symbol's entry, or the first id listed under the
                                                    // old name.
                                                    string fullName = ((CSharpGraph)d.SourceGraph).FullName;
                                                    ((CSharpGraph)d.SourceGraph).FullName = d.Name;
                                                    if (FullNames[d.Id] != null && FullNames[d.Id].ToString() == fullName)
                                                        FullNames[d.Id] = d.Name;
                                                    else
                                                    {
                                                        // Only the FullNames entry is renamed.
                                                        // FullNamesHashTable still lists the ids under the
                                                        // old full name.
                                                        for (int i = 0; FullNamesHashTable[fullName] != null && i < ((ArrayList)FullNamesHashTable[fullName]).Count; i++)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[fullName])[i]] = d.Name;
                                                            break;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // Here the search for an enclosing TypeScope is
                                            // repeated from the same starting scope.
                                            enclosingTypeScope = d.Scope.EnclosingScope;
                                            for (; enclosingTypeScope != null && !(enclosingTypeScope is TypeScope); enclosingTypeScope = enclosingTypeScope.EnclosingScope)
                                                ;
                                            if (enclosingTypeScope != null)
                                            {
                                                d.Definition_Id.Clear();
                                                Go2Fathers((TypeDecl)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[((TypeScope)enclosingTypeScope).Definition.Id]).SourceGraph, d);
                                                if (d.Definition_Id.Count == 0)
                                                {
                                                    // Here the symbol's own id is added before the
                                                    // global-table check. When the name is already
                                                    // global, the clones below replace it with the
                                                    // existing entry's ids.
                                                    d.Definition_Id.Add(d.Id);
                                                    d.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                    if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(d.Name))
                                                    {
                                                        Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(d.Name, d);
                                                    }
                                                    else
                                                    {
                                                        d.Definition_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Definition_Id.Clone();
                                                        d.Instance_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Instance_Id.Clone();
                                                    }
                                                    d.computeFullName();

                                                    if (d.SourceGraph != null)
                                                    {
                                                        string fullName = ((CSharpGraph)d.SourceGraph).FullName;
                                                        ((CSharpGraph)d.SourceGraph).FullName = d.Name;
                                                        if (FullNames[d.Id] != null && FullNames[d.Id].ToString() == fullName)
                                                            FullNames[d.Id] = d.Name;
                                                        else
                                                        {
                                                            for (int i = 0; FullNamesHashTable[fullName] != null && i < ((ArrayList)FullNamesHashTable[fullName]).Count; i++)
                                                            {
                                                                FullNames[((ArrayList)FullNamesHashTable[fullName])[i]] = d.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With no enclosing type, the reference moves to the
                                                // global scope without calling Go2Fathers. A name
                                                // new to the global table keeps its current
                                                // Definition_Id unchanged, unlike the path above
                                                // that appends d.Id.
                                                d.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(d.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(d.Name, d);
                                                }
                                                else
                                                {
                                                    d.Definition_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Definition_Id.Clone();
                                                    d.Instance_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Instance_Id.Clone();
                                                }

                                                d.computeFullName();

                                                if (d.SourceGraph != null)
                                                {
                                                    string fullName = ((CSharpGraph)d.SourceGraph).FullName;
                                                    ((CSharpGraph)d.SourceGraph).FullName = d.Name;
                                                    if (FullNames[d.Id] != null && FullNames[d.Id].ToString() == fullName)
                                                        FullNames[d.Id] = d.Name;
                                                    else
                                                    {
                                                        for (int i = 0; FullNamesHashTable[fullName] != null && i < ((ArrayList)FullNamesHashTable[fullName]).Count; i++)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[fullName])[i]] = d.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (!(d.SourceGraph is UnknownReference))
                                {
                                    // Symbols that are neither kind clear the result here, and
                                    // again in the second pass.
                                    result = false;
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

                    // Second progress stage, again one step per symbol.
                    Configuration.System_Phase.StartNewStage(SymbolTable.Count);

                    try
                    {
                        // Second pass: only symbols whose node is an UnknownReference are
                        // resolved. TypeRefs were handled above, and any other kind clears the
                        // result.
                        foreach (IDefinition def in SymbolTable)
                        {
                            Definition d = (Definition)def;
                            try
                            {
                                Configuration.System_Phase.NextStep();
                                found = false;
                                Scope scope = d.Scope;

                                if (d.SourceGraph is IScope)
                                {
                                    scope = d.Scope.EnclosingScope;
                                }

                                if (d.SourceGraph is UnknownReference)
                                {
                                    Scope theScope = scope;

                                    // A single lookup with no climbing. Unlike the TypeRef pass,
                                    // an overload set is an acceptable result here.
                                    Definition def2 = theScope.Lookup(d.Name);
                                    if (def2 != null
                                        && def2.SourceGraph != null
                                        && def2.SourceGraph is PropertyDecl)
                                    {
                                        PropertyDecl p = def2.SourceGraph as PropertyDecl;
                                        if (p.Type.NodeId == ((CSharpGraph)d.SourceGraph).NodeId)
                                        {
                                            def2 = null;
                                        }
                                    } else if (def2 != null
                                        && def2.SourceGraph != null
                                        && def2.SourceGraph is Declarator)
                                    {
                                        Declarator d1 = def2.SourceGraph as Declarator;
                                        // Besides fields, a local variable declaration whose type
                                        // node is this reference is also rejected, so the
                                        // reference cannot resolve to the variable it declares.
                                        if (d1 != null && d1._father != null &&
                                            d1._father._father != null &&
                                            d1._father._father is FieldDecl)
                                        {
                                            if (((FieldDecl)d1._father._father).Type.NodeId == ((CSharpGraph)d.SourceGraph).NodeId)
                                            {
                                                def2 = null;
                                            }
                                        }
                                        else if (d1 != null && d1._father != null && d1._father._father != null && d1._father._father is VariableDeclStmt &&
                                            ((VariableDeclStmt)d1._father._father).Type.NodeId == ((CSharpGraph)d.SourceGraph).NodeId)
                                        {
                                            def2 = null;
                                        }
                                    }

                                    // On a match the node's full name is taken from the found
                                    // definition, and the rest depends on whether that definition
                                    // is an overload set.
                                    if (def2 != null)
                                    {
                                        UnknownReference ur = (UnknownReference)d.SourceGraph;
                                        ur.FullName = def2.FullName;
                                        if (def2 is OverloadableDefinition)
                                        {
                                            ((Definition)ur.Definition).Definition_Id.Clear();
                                            // The reference's definition ids are replaced by the
                                            // id of every overload, so it points at the whole
                                            // group.
                                            for (int i = 0; i < ((OverloadableDefinition)def2).Definitions.Count; i++)
                                            {
                                                ((Definition)ur.Definition).Definition_Id.Add(((OverloadableDefinition)def2).Definitions[i].Id);
                                            }

                                            // Go2Children is called on the reference's class only
                                            // when that class is a ClassDecl. A null d or node
                                            // fails the guard and the call is skipped.
                                            if (d != null && d.SourceGraph != null && ((CSharpGraph)d.SourceGraph).Class != null && ((CSharpGraph)d.SourceGraph).Class is ClassDecl)
                                            {
                                                Go2Children((ClassDecl)((CSharpGraph)d.SourceGraph).Class, d);
                                            }
                                        }
                                        else
                                        {
                                            // The found definition's name, ids, member-id fields
                                            // and scope are copied onto the reference's own
                                            // definition, and its full name is recomputed. A null
                                            // definition here throws and is logged.
                                            Definition definition2 = ((UnknownReference)d.SourceGraph).Definition as Definition;

                                            definition2.Name = def2.Name;
                                            definition2.Id = def2.Id;
                                            // Definition_Id and Instance_Id are assigned as
                                            // references, not cloned as in the TypeRef pass, so
                                            // both definitions then share the same list objects.
                                            definition2.Instance_Id = def2.Instance_Id;
                                            definition2.Definition_Id = def2.Definition_Id;
                                            definition2.MembersDefinition_id = def2.MembersDefinition_id;
                                            definition2.MembersInstance_id = def2.MembersInstance_id;
                                            definition2.Scope = def2.Scope;
                                            definition2.computeFullName();
                                        }
                                    }
                                    else
                                    {
                                        // Cleared as soon as the direct lookup fails, whether or
                                        // not the import search below succeeds.
                                        result = false;
                                        if (!found)
                                        {
                                            if (!found)
                                            {
                                                ArrayList namespaces = GetNamespaceList(d);
                                                for (int i = 0; i < namespaces.Count && !found; i++)
                                                {
                                                    Import myImport = (Import)namespaces[i];
                                                    string tmpName;
                                                    if (myImport.Alias != null && d.Name.IndexOf(myImport.Alias) == 0)
                                                        tmpName = myImport.Namespace + d.Name.Substring(myImport.Alias.Length); // substitue the alias with the name.
                                                    else if (myImport.Alias == null)
                                                        tmpName = myImport.Namespace + "." + d.Name; // Concatente the import namespace with the identifier.
                                                    else
                                                        tmpName = myImport.Namespace + "." + d.Name;

                                                    // Unlike the TypeRef pass, candidates are keyed by
                                                    // the whole name, not by its last segment.
                                                    ArrayList al = (ArrayList)Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName[d.Name];
                                                    if (al != null)
                                                    {
                                                        for (int j = 0; j < al.Count; j++)
                                                        {
                                                            string fullName = ((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[j]]).FullName;
                                                            // Accepts an exact match, or a tmpName that ends the
                                                            // candidate's name right after a dot, from a
                                                            // candidate other than the reference itself. For
                                                            // fullName "org.x.java.util.List" and tmpName
                                                            // "java.util.List", IndexOf gives 6, which equals 20
                                                            // - 14, and position 5 holds '.'. IndexOf finds the
                                                            // first occurrence only, so a tmpName that also
                                                            // appears earlier fails the end test.
                                                            if (fullName == tmpName || (fullName.IndexOf(tmpName) > 0 && fullName.IndexOf(tmpName) == fullName.Length - tmpName.Length && d.Id != (int)al[j] && fullName[fullName.IndexOf(tmpName) - 1] == '.'))
                                                            {
                                                                UnknownReference ur = (UnknownReference)d.SourceGraph;
                                                                ur.Definition = (Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[al[j]];
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (!found)
                                            {
                                                // A new id as in the TypeRef pass, but only the
                                                // definition id list is extended. No instance id and
                                                // no FullNames entry are added, so the rename below
                                                // falls back to the name index.
                                                d.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
                                                Belvelio.ParserToDom.GeneralAST.AddSymbol(d.Id, d);
                                                d.AddNewDefinitionID(d.Id);
                                            }
                                        }

                                        if (!found)
                                        {

                                            // Same enclosing-type handling as the TypeRef pass,
                                            // except that the first definition id is kept aside
                                            // first.
                                            Scope enclosingTypeScope = d.Scope.EnclosingScope;
                                            for (; enclosingTypeScope != null && !(enclosingTypeScope is TypeScope); enclosingTypeScope = enclosingTypeScope.EnclosingScope)
                                                ;
                                            if (enclosingTypeScope != null)
                                            {
                                                // Requires Definition_Id to hold at least one id. On
                                                // an empty list the indexer throws, the per-symbol
                                                // catch logs it, and the global fallback is skipped
                                                // for this symbol.
                                                int backup_did = (int)d.Definition_Id[0];
                                                d.Definition_Id.Clear();
                                                Go2Fathers((TypeDecl)((Definition)Belvelio.ParserToDom.GeneralAST.AllSymbols[((TypeScope)enclosingTypeScope).Definition.Id]).SourceGraph, d);
                                                if (d.Definition_Id.Count == 0)
                                                {
                                                    d.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                    if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(d.Name))
                                                    {
                                                        // When Go2Fathers adds nothing and the name is new
                                                        // globally, the saved first id is restored instead
                                                        // of appending d.Id.
                                                        d.Definition_Id.Add(backup_did);
                                                        Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(d.Name, d);
                                                    }
                                                    else
                                                    {
                                                        // An existing global entry of the same name supplies
                                                        // shallow copies of both id lists, replacing the
                                                        // restored or empty list.
                                                        d.Definition_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Definition_Id.Clone();
                                                        d.Instance_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Instance_Id.Clone();
                                                    }
                                                    d.computeFullName();

                                                    if (d.SourceGraph != null)
                                                    {
                                                        string fullName = ((CSharpGraph)d.SourceGraph).FullName;
                                                        ((CSharpGraph)d.SourceGraph).FullName = d.Name;
                                                        if (FullNames[d.Id] != null && FullNames[d.Id].ToString() == fullName)
                                                            FullNames[d.Id] = d.Name;
                                                        else
                                                        {
                                                            for (int i = 0; FullNamesHashTable[fullName] != null && i < ((ArrayList)FullNamesHashTable[fullName]).Count; i++)
                                                            {
                                                                FullNames[((ArrayList)FullNamesHashTable[fullName])[i]] = d.Name;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With no enclosing type, the reference moves
                                                // straight to the global scope, keeping its ids when
                                                // its name is new there.
                                                d.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                                                if (!Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.ContainsKey(d.Name))
                                                {
                                                    Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(d.Name, d);
                                                }
                                                else
                                                {
                                                    d.Definition_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Definition_Id.Clone();
                                                    d.Instance_Id = (ArrayList)((Definition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[d.Name]).Instance_Id.Clone();
                                                }
                                                d.computeFullName();

                                                if (d.SourceGraph != null)
                                                {
                                                    string fullName = ((CSharpGraph)d.SourceGraph).FullName;
                                                    ((CSharpGraph)d.SourceGraph).FullName = d.Name;
                                                    if (FullNames[d.Id] != null && FullNames[d.Id].ToString() == fullName)
                                                        FullNames[d.Id] = d.Name;
                                                    else
                                                    {
                                                        for (int i = 0; FullNamesHashTable[fullName] != null && i < ((ArrayList)FullNamesHashTable[fullName]).Count; i++)
                                                        {
                                                            FullNames[((ArrayList)FullNamesHashTable[fullName])[i]] = d.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (!(d.SourceGraph is TypeRef))
                                {
                                    // Symbols that are neither kind clear the result in this pass
                                    // as well.
                                    result = false;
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

                    // Has its own try, so a failure here still lets the full-name sync below run.
                    try
                    {
                        PostResolveSymbols();
                    }
                    catch (Exception e)
                    {
                        Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                    }

                    {
                        try
                        {
                            // Node full names are overwritten again from their definitions after
                            // both passes. Every node reached here, including those set to a bare
                            // name above, ends with its definition's FullName. One try covers the
                            // whole loop, so the first failing id stops the sync for every id
                            // after it.
                            for (int i = startDefId; i <= AllSymbols.Count; i++)
                            {
                                Definition s = (Definition)AllSymbols[i];
                                if (s.SourceGraph != null)
                                    ((CSharpGraph)s.SourceGraph).FullName = s.FullName;
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Swallows anything not caught by an inner stage, so the cleanup below still runs
                // and the method still returns result.
                Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
            }

            // Each table is cleared before being replaced, so any other code still holding the old
            // instance sees it empty. AllSymbolsIDByFirstName is only read by this method and must
            // be filled again before another call, while FullNames and FullNamesHashTable are
            // rebuilt at the start of each call.
            namespaceList.Clear();
            namespaceList = new SortedList(0);
            Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
            Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName = new Hashtable(0);
            FullNames.Clear();
            FullNames = new SortedList(0);
            FullNamesArray.Clear();
            FullNamesArray = new SortedList(0);
            FullNamesHashTable.Clear();
            FullNamesHashTable = new Hashtable(0);
            // cached may be null, so it is only cleared when present.
            if (cached != null)
            {
                cached.Clear();
            }
            // Each call forces a full blocking collection, so the tables dropped above can be
            // reclaimed before the method returns, at the cost of four collections' time.
            GC.Collect();
            GC.Collect();
            GC.Collect();
            GC.Collect();

            Log.Write("Exit ResolveSymbols");
            // False when any reference needed more than its scope lookup, or when any symbol was
            // neither a type reference nor an unknown reference.
            return result;
        }
    }
}
