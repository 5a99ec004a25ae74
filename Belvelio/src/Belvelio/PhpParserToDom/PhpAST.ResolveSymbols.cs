/*
 * Resolves the names used in parsed PHP code against the symbol store shared through GeneralAST.
 * It starts by recomputing full names for definitions from startDefId on and for global-scope
 * entries. It then builds two lookups: FullNames, by id, and FullNamesHashTable, by name. Two
 * passes over SymbolTable follow: the first binds TypeRef nodes and the second binds
 * UnknownReference nodes. Each pass tries a scope lookup, then a search through the file's
 * imports, and last gives the symbol a fresh id or moves it into the global scope; the first pass
 * also searches a name index. PostResolveSymbols then runs, full names are copied onto the tree
 * nodes again, and the temporary lookups are emptied before the result is returned.
 */
using System;
using System.Collections;
using Antlr.Runtime;
using Belvelio.Dom;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic; 
using Belvelio.AuxilliaryDom; 
using Belvelio.ParserToDom;
using GARVILIO.CSharp;
using GARVILIO.CSharp.SymbolTable;
using LogMgr;
using System.Runtime.CompilerServices;
using Belvelio.AuxilliaryDom.Declaration;
using ErrorNotifier;
using Belvelio.AuxilliaryDom.Statement;
namespace Belvelio.PhpParserToDom
{
    public partial class PhpAST : Belvelio.ParserToDom.IAST
    {



        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so
        /// MethodBase.GetCurrentMethod().Name in each log line reports ResolveSymbols. Every stage
        /// below sits in its own try/catch, and so does the whole body. An exception is therefore
        /// logged, later stages still run, and the exception is not passed to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ResolveSymbols()
        {            
            Log.Trace("enter ResolveSymbols");
            // res starts true and is only ever set to false: by a symbol that a direct scope
            // lookup did not bind, or by a symbol whose node is neither kind handled here. No
            // later step sets it back to true.
            bool res = true;
            try
            {
                // foundDef is reset for each symbol in both passes. When true, it marks that the
                // name-index or import search bound the symbol, which skips both the fresh-id step
                // and the scope fallback.
                bool foundDef = false;
                //create fullName for each typeref
                try
                {
                    // The upper bound is inclusive, so AllSymbols is read by id key from
                    // startDefId up to and including Count. Each id has its own try, so one broken
                    // entry is logged and skipped while the rest are still named.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            Definition def = (Definition)GeneralAST.AllSymbols[i];
                            // The full name is computed first and then copied onto the node. The
                            // definition and its node then hold the same string when the FullNames
                            // lookup is built below.
                            def.computeFullName();
                            if (def.SourceGraph != null)
                            {
                                ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                            }
                        }
                        catch (Exception x)
                        {

                            Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                        }
                    }
                }
                catch (Exception x)
                {

                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                }

               try
               {
                   // Global-scope entries are renamed as well; they are walked by table key rather
                   // than by id. Null values are skipped, and a value that is not a Definition
                   // fails the cast and is logged for that entry only.
                   foreach (DictionaryEntry de in GeneralAST.GlobalScope.DefinitionTable)
                   {
                       try
                       {
                           Definition def = (Definition)de.Value;
                           if (def != null)
                           {
                               def.computeFullName();
                               if (def.SourceGraph != null)
                               {
                                   ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                               }
                           }
                       }
                       catch (Exception x)
                       {

                           Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                       }
                   }
               }
               catch (Exception x)
               {

                   Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
               }
                

                // add full names for each def               
                try
                {
                    // Builds the two lookups that the passes use. FullNames maps an id to its
                    // name, and FullNamesHashTable maps a name to the list of ids that carry it.
                    // The node's FullName is used when the definition has a node; otherwise the
                    // definition's own name is used.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph != null)
                            {
                                FullNames[i] = ((CSharpGraph)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).FullName;
                            }
                            else
                            {
                                FullNames[i] = ((Definition)GeneralAST.AllSymbols[i]).FullName;
                            }
                            // Duplicate names are kept, not replaced. Example: ids 7 and 12 both
                            // named A.B give FullNamesHashTable["A.B"] = [7, 12]. The rename steps
                            // further down update only the first id in such a list.
                            if (FullNamesHashTable[FullNames[i]] == null)
                            {
                                FullNamesHashTable[FullNames[i]] = new ArrayList();
                            }
                            ((ArrayList)FullNamesHashTable[FullNames[i]]).Add(i);
                        }
                        catch (Exception x)
                        {

                            Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                        }
                    }
                }
                catch (Exception x)
                {

                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                }

                // Starts a progress stage sized to the symbol count. NextStep is called once per
                // symbol in the pass below.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);

                try
                {
                    // First pass: only symbols whose node is a TypeRef are bound here. Each symbol
                    // has its own try, so an exception (including the rethrows below) is logged
                    // for that symbol and the loop goes on to the next one.
                    foreach (IDefinition id in SymbolTable)
                    {
                        Definition def = (Definition)id;
                        try
                        {
                            // NextStep runs before any work, so a symbol that later fails still
                            // advances the progress count.
                            Configuration.System_Phase.NextStep();

                            foundDef = false;
                            Scope scope = def.Scope;
                            //if the symbol is a type declaration, so switch the scope to the enclosing scope
                            if (def.SourceGraph is Belvelio.Dom.IScope)
                            {
                                scope = def.Scope.EnclosingScope;
                            }
                            if (def.SourceGraph is TypeRef)
                            {

                                // Climbs outward while the match is an OverloadableDefinition.
                                // Example: a method group Foo in the class scope and a class Foo
                                // further out; the first lookup returns the group, and the next
                                // scope that holds a non-overloadable Foo ends the climb. If the
                                // scopes run out, scopeTemp becomes null and symbol keeps the last
                                // overloadable match, which is then bound.
                                Scope scopeTemp = scope;
                                Definition symbol = scopeTemp.Lookup(def.Name);
                                while (symbol != null && scopeTemp != null && symbol is OverloadableDefinition)
                                {

                                    scopeTemp = scopeTemp.EnclosingScope;
                                    if (scopeTemp != null)
                                    {
                                        symbol = scopeTemp.Lookup(def.Name);
                                    }
                                }


                                // A property whose declared type node is this very TypeRef would
                                // match its own type name, as in a property Color of type Color.
                                // That match is dropped, so the type name does not bind to the
                                // property.
                                if (symbol != null && symbol.SourceGraph != null && symbol.SourceGraph is PropertyDecl)
                                {

                                    PropertyDecl pd = symbol.SourceGraph as PropertyDecl;
                                    // Comparing NodeId checks node identity. The property's type
                                    // must be this exact TypeRef node, not just another reference
                                    // with the same text.
                                    if (pd.Type.NodeId == ((CSharpGraph)def.SourceGraph).NodeId)
                                    {
                                        symbol = null;
                                    }
                                }
                                else if (symbol != null && symbol.SourceGraph != null && symbol.SourceGraph is Declarator)
                                {

                                    Declarator d = symbol.SourceGraph as Declarator;
                                    // The same rule applies to fields: a Declarator's grandparent
                                    // is its FieldDecl, and when that field's type node is this
                                    // TypeRef the match is discarded. The null checks on both
                                    // parents skip declarators that do not have that shape.
                                    if (d != null && d._father != null && d._father._father != null && d._father._father is FieldDecl && ((FieldDecl)d._father._father).Type.NodeId == ((CSharpGraph)def.SourceGraph).NodeId)
                                    {
                                        symbol = null;
                                    }
                                }

                                if (symbol != null)
                                {
                                    
                                        // Direct match: the node points at the found definition
                                        // and takes its full name. res stays unchanged for this
                                        // symbol.
                                        TypeRef tr = (TypeRef)def.SourceGraph;
                                        tr.Definition = symbol;
                                        tr.FullName = tr.Definition.FullName;
                                    
                                }
                                else
                                {
                                    res = false;                                
                                    // Only symbols whose Id is still 0 go through the name-index
                                    // and import searches and, if both fail, get a fresh id.
                                    // Symbols that already have an id go straight to the scope
                                    // fallback further down.
                                    if (def.Id == 0)
                                    {
                                        int pos1 = -1, pos2 = -1;


                                        string toFind = def.Name;

                                        // AllSymbolsIDByFirstName maps a simple name to a list of
                                        // candidate ids. When the whole name is not a key, the
                                        // text after its last dot is tried instead.
                                        ArrayList list = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[toFind];
                                        if (list == null)
                                        {
                                            pos1 = pos2 = (-1);
                                            // Finds the last dot. Example: "A.B.C" has dots at 1
                                            // and 3, so pos1 ends at 3 and toFind becomes "C". The
                                            // test is > 0, so a name with no dot, or with a dot
                                            // only at index 0, leaves pos1 at -1 and toFind
                                            // unchanged.
                                            while ((pos2 = toFind.IndexOf(".", pos1 + 1)) > 0)
                                            {
                                                pos1 = pos2;
                                            }
                                            if (pos1 > 0)
                                            {
                                                toFind = toFind.Substring(pos1 + 1);
                                                list = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[toFind];
                                            }

                                        }
                                        if (list != null)
                                        {
                                            // Walks the candidates until one matches. A candidate
                                            // matches when its FullNames entry equals either the
                                            // reference's plain name or its full name, and when no
                                            // entry is recorded the candidate is skipped.
                                            for (int i = 0; i < list.Count && !foundDef; i++)
                                            {
                                                string fullNameString = (string)FullNames[list[i]];
                                                if (fullNameString != null)
                                                {
                                                    if (fullNameString.Equals(def.Name) || fullNameString.Equals(def.FullName))
                                                    {


                                                        // A candidate defined in the reference's own scope
                                                        // is not taken. A candidate whose class node has the
                                                        // same NodeId as the reference's class node is also
                                                        // passed over; when either class node is null, the
                                                        // class test does not block the match.
                                                        if (def.Scope != ((Definition)GeneralAST.AllSymbols[list[i]]).Scope)
                                                        {

                                                            if (!(def.SourceGraph != null && ((CSharpGraph)def.SourceGraph).Class != null && GeneralAST.AllSymbols[list[i]] != null &&
                                           (CSharpGraph)((Definition)GeneralAST.AllSymbols[list[i]]).SourceGraph != null && ((CSharpGraph)((Definition)GeneralAST.AllSymbols[list[i]]).SourceGraph).Class != null &&
                                           ((CSharpGraph)def.SourceGraph).Class.NodeId == ((CSharpGraph)((Definition)GeneralAST.AllSymbols[list[i]]).SourceGraph).Class.NodeId))
                                                            {
                                                                TypeRef tr = (TypeRef)def.SourceGraph;

                                                                // Only ids are moved: the candidate's id lists are
                                                                // cloned onto the node's Definition and its Id is
                                                                // copied. The node keeps its own Definition object,
                                                                // with its own name and scope.
                                                                tr.Definition.Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[list[i]]).Definition_Id.Clone();
                                                                tr.Definition.Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[list[i]]).Instance_Id.Clone();
                                                                tr.Definition.Id = ((Definition)GeneralAST.AllSymbols[list[i]]).Id;
                                                                foundDef = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                        if (!foundDef)
                                        {
                                            // Import search. Each import becomes a qualified name
                                            // to look for. Example: import N.M with no alias and
                                            // name Foo give N.M.Foo. Alias X for N.M and name
                                            // X.Foo also give N.M.Foo: the alias prefix is
                                            // replaced and the dot after it is kept. An alias that
                                            // is not a prefix of the name is treated like no
                                            // alias.
                                            ArrayList namespaceList = GetNamespaceList(def);
                                            for (int i = 0; i < namespaceList.Count && !foundDef; i++)
                                            {
                                                Import nSpace = (Import)namespaceList[i];
                                                string strToFind = "";
                                                if (nSpace.Alias != null && def.Name.IndexOf(nSpace.Alias) == 0)
                                                {
                                                    strToFind = nSpace.Namespace + def.Name.Substring(nSpace.Alias.Length);
                                                }
                                                else if (nSpace.Alias == null)
                                                {
                                                    strToFind = nSpace.Namespace + "." + def.Name;
                                                }
                                                else
                                                {
                                                    strToFind = nSpace.Namespace + "." + def.Name;
                                                }

                                                // Candidates come from the last segment of the name,
                                                // so "A.Foo" looks up "Foo", while strToFind still
                                                // uses the whole name.
                                                string defName = def.Name;
                                                if (defName.Contains("."))
                                                {
                                                    
                                                     string[] tempArr = defName.Split('.');
                                                     if (tempArr.Length > 0)
                                                    {
                                                        defName = tempArr[tempArr.Length - 1];
                                                    }
                                                    
                                                }

                                                ArrayList defNameList = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[defName];
                                                if (defNameList != null)
                                                {
                                                    for (int j = 0; j < defNameList.Count && !foundDef; j++)
                                                    {
                                                        string fullNameString = (string)FullNames[defNameList[j]];

                                                        if (fullNameString != null)
                                                        {
                                                            // A candidate matches when its full name equals
                                                            // strToFind or ends with a dot followed by it.
                                                            // Example: N.M.Foo matches Root.N.M.Foo but not
                                                            // Root.XN.M.Foo. Only candidates with a non-null
                                                            // FullNames entry are tested.
                                                            if (((Definition)GeneralAST.AllSymbols[defNameList[j]]).FullName == strToFind || ((Definition)GeneralAST.AllSymbols[defNameList[j]]).FullName.EndsWith("." + strToFind ))
                                                            {
                                                                TypeRef tr = (TypeRef)def.SourceGraph;

                                                                // Unlike the name-index step, this replaces the
                                                                // node's Definition with the candidate object
                                                                // itself.
                                                                tr.Definition = (Definition)GeneralAST.AllSymbols[defNameList[j]];
                                                                foundDef = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (!foundDef)
                                            {
                                                // No match anywhere, so the symbol is registered as
                                                // a new definition. defCount++ hands out the
                                                // counter's current value and then advances it, so
                                                // the next fresh id is one higher.
                                                def.Id = GeneralAST.defCount++;

                                                GeneralAST.AddSymbol(def.Id, def);
                                                // The new name is stored under the symbol's own id,
                                                // so FullNames stays keyed in step with AllSymbols.
                                                FullNames[def.Id] = def.FullName;
                                                if (def.SourceGraph != null)
                                                {
                                                    ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                                                }
                                                // The symbol's own new id is added to both its
                                                // definition id list and its instance id list.
                                                def.AddNewDefinitionID(def.Id);
                                                def.AddNewInstanceID(def.Id);
                                            }
                                        }
                                    }

                                    // Fallback for symbols still unbound, including the ones that
                                    // just got a fresh id. It uses the nearest enclosing type
                                    // scope if there is one; otherwise the symbol goes to the
                                    // global scope.
                                    if (!foundDef)
                                    {
                                        // Walks outward from the enclosing scope to the first
                                        // TypeScope. A null result means there is no type scope
                                        // around the symbol.
                                        Scope tempScope = def.Scope.EnclosingScope;
                                        while (tempScope != null && !(tempScope is TypeScope))
                                        {

                                            tempScope = tempScope.EnclosingScope;
                                        }


                                        if (tempScope != null)
                                        {
                                            // Definition_Id is cleared before Go2Fathers runs, so
                                            // an empty list afterwards means that call added no
                                            // ids to the symbol.
                                            def.Definition_Id.Clear();

                                            try
                                            {
                                                // The type scope's definition is fetched from
                                                // AllSymbols by its id to reach its TypeDecl node. A
                                                // failing cast or call is rethrown here and logged
                                                // by the per-symbol catch.
                                                Go2Fathers((TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)tempScope).Definition.Id]).SourceGraph, def);

                                            }
                                            catch (Exception x)
                                            {
                                                throw x;
                                            }


                                            // Go2Fathers added no ids, so the symbol moves to the
                                            // global scope. The first symbol with a given name is
                                            // added to the table with its own id. Later symbols
                                            // with the same name get clones of that first entry's
                                            // id lists. Example: two unresolved references named
                                            // Foo both end up with the first one's Definition_Id.
                                            if (def.Definition_Id.Count == 0)
                                            {
                                                def.Scope = GeneralAST.GlobalScope;

                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(def.Name))
                                                {
                                                    GeneralAST.GlobalScope.DefinitionTable.Add(def.Name, def);
                                                    def.Definition_Id.Add(def.Id);
                                                }
                                                else
                                                {
                                                    def.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name]).Definition_Id.Clone();
                                                    def.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name]).Instance_Id.Clone();
                                                }

                                                // The full name is recomputed after the scope
                                                // change, and the node and FullNames are then
                                                // brought in line with it.
                                                def.computeFullName();


                                                if (def.SourceGraph != null)
                                                {
                                                    // The global name replaces the qualified one. The
                                                    // matching FullNames entry is updated too: either
                                                    // the one under def's own id, or the first index that
                                                    // FullNamesHashTable recorded under the old name.
                                                    // The loop body runs at most once because of the
                                                    // break.
                                                    string tempSourceGraphFullName = ((CSharpGraph)def.SourceGraph).FullName;
                                                    ((CSharpGraph)def.SourceGraph).FullName = def.Name;
                                                    if (FullNames[def.Id] != null && FullNames[def.Id].ToString() == tempSourceGraphFullName)
                                                    {
                                                        FullNames[def.Id] = def.Name;
                                                    }
                                                    else
                                                    {
                                                        int tempCounter = 0;
                                                        while (FullNamesHashTable[tempSourceGraphFullName] != null && tempCounter < ((ArrayList)FullNamesHashTable[tempSourceGraphFullName]).Count)
                                                        {
                                                            FullNames[(int)((ArrayList)FullNamesHashTable[tempSourceGraphFullName])[tempCounter]] = def.Name;
                                                            break;
                                                        }
                                                    }
                                                }

                                            }



                                        }
                                        else
                                        {
                                            // No type scope at all, so the symbol goes straight to
                                            // the global scope. A newly added table entry here
                                            // does not get its own id put into Definition_Id,
                                            // unlike the branch above.
                                            def.Scope = GeneralAST.GlobalScope;

                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(def.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(def.Name, def);
                                            }
                                            else
                                            {
                                                def.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name]).Definition_Id.Clone();
                                                def.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name]).Instance_Id.Clone();
                                            }

                                            def.computeFullName();


                                            if (def.SourceGraph != null)
                                            {
                                                string tempSourceGraphFullName = ((CSharpGraph)def.SourceGraph).FullName;
                                                ((CSharpGraph)def.SourceGraph).FullName = def.Name;
                                                if (FullNames[def.Id] != null && FullNames[def.Id].ToString() == tempSourceGraphFullName)
                                                {
                                                    FullNames[def.Id] = def.Name;
                                                }
                                                else
                                                {
                                                    int tempCounter = 0;
                                                    while (FullNamesHashTable[tempSourceGraphFullName] != null && tempCounter < ((ArrayList)FullNamesHashTable[tempSourceGraphFullName]).Count)
                                                    {
                                                        FullNames[(int)((ArrayList)FullNamesHashTable[tempSourceGraphFullName])[tempCounter]] = def.Name;
                                                        break;
                                                    }
                                                }
                                            }



                                        }
                                    }
                                }

                            }
                            else if (!(def.SourceGraph is Belvelio.Dom.UnknownReference))
                            {
                                // Symbols of neither kind are counted as unresolved in this pass.
                                // The second pass handles UnknownReference symbols.
                                res = false;
                            }
                        
                        }
                        catch (Exception x)
                        {

                            // A failure in one symbol is only logged. Changes made to that symbol
                            // before the failure stay in place, and the pass goes on with the next
                            // symbol.
                            Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                        }

                

                    }
                }
                catch (Exception x)
                {

                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                }

                // Second pass over the same symbols, now for UnknownReference nodes. The progress
                // stage restarts with the same size.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count); 
                

                try
                {
                    foreach (IDefinition id in SymbolTable)
                    {
                        Definition def = (Definition)id;

                        try
                        {
                            Configuration.System_Phase.NextStep();

                            foundDef = false;
                            Scope scope = def.Scope;
                            //if the symbol is a type declaration, so switch the scope to the enclosing scope
                            if (def.SourceGraph is Belvelio.Dom.IScope)
                            {
                                scope = def.Scope.EnclosingScope;
                            }

                            if (def.SourceGraph is Belvelio.Dom.UnknownReference)
                            {

                                // Unlike the first pass, this lookup does not climb past
                                // overloadable matches, so an overload set found in the first
                                // scope is bound as it is.
                                Definition symbol2 = scope.Lookup(def.Name);
                                if (symbol2 != null && symbol2.SourceGraph != null && symbol2.SourceGraph is PropertyDecl)
                                {

                                    PropertyDecl pd = symbol2.SourceGraph as PropertyDecl;
                                    if (pd.Type.NodeId == ((CSharpGraph)def.SourceGraph).NodeId)
                                    {
                                        symbol2 = null;
                                    }
                                }
                                else if (symbol2 != null && symbol2.SourceGraph != null && symbol2.SourceGraph is Declarator)
                                {

                                    // Self-matches are filtered as in the first pass, with one
                                    // more case: local variables. A Declarator under a
                                    // VariableDeclStmt whose type node is this reference, such as
                                    // a local Foo of type Foo, is dropped too.
                                    Declarator d = symbol2.SourceGraph as Declarator;
                                    if (d != null && d._father != null && d._father._father != null && d._father._father is FieldDecl)
                                    {
                                        try
                                        {
                                            if (((FieldDecl)d._father._father).Type.NodeId == ((CSharpGraph)def.SourceGraph).NodeId)
                                            {
                                                symbol2 = null;
                                            }
                                        }
                                        catch (Exception x)
                                        {
                                            throw x;
                                        }

                                    }
                                    else if (d != null && d._father != null && d._father._father != null && d._father._father is VariableDeclStmt)
                                    {
                                        if (((VariableDeclStmt)d._father._father).Type.NodeId == ((CSharpGraph)def.SourceGraph).NodeId)
                                        {
                                            symbol2 = null;
                                        }
                                    }
                                }
                                if (symbol2 != null)
                                {
                                    UnknownReference unknownRef = (UnknownReference)def.SourceGraph;

                                    // The node's full name is read from its Definition before the
                                    // updates below. In the single-definition branch, that name is
                                    // therefore the one from before this binding.
                                    unknownRef.FullName = unknownRef.Definition.FullName;
                                    // An overload set binds to all of its overloads: Definition_Id
                                    // is replaced by the Id of each entry in Definitions. Example:
                                    // overloads with ids 14 and 15 leave Definition_Id = [14, 15].
                                    // When the reference sits in a ClassDecl, Go2Children is also
                                    // called with that class and the symbol.
                                    if (symbol2 is OverloadableDefinition)
                                    {
                                        unknownRef.Definition.Definition_Id.Clear();
                                        for (int i = 0; i < ((OverloadableDefinition)symbol2).Definitions.Count; i++)
                                        {
                                            unknownRef.Definition.Definition_Id.Add(((OverloadableDefinition)symbol2).Definitions[i].Id);
                                        }
                                        if (def != null && def.SourceGraph != null && ((CSharpGraph)def.SourceGraph).Class != null && ((CSharpGraph)def.SourceGraph).Class is ClassDecl)
                                        {
                                            Go2Children(((CSharpGraph)def.SourceGraph).Class as ClassDecl, def);

                                        }
                                    }
                                    else
                                    {
                                        // A single definition is copied onto the node's Definition
                                        // field by field: name, id, both id lists, both member id
                                        // lists and scope. The full name is then recomputed from
                                        // those values.
                                        Definition defx = ((UnknownReference)def.SourceGraph).Definition as Definition;
                                        defx.Name = symbol2.Name;
                                        defx.Id = symbol2.Id;
                                        defx.Instance_Id = symbol2.Instance_Id;
                                        defx.Definition_Id = symbol2.Definition_Id;
                                        defx.MembersDefinition_id = symbol2.MembersDefinition_id;
                                        defx.MembersInstance_id = symbol2.MembersInstance_id;
                                        defx.Scope = symbol2.Scope;
                                        defx.computeFullName();

                                    }


                                }
                                else
                                {
                                    res = false;
                                    

                                    // Only symbols whose Id is still 0 get the import search and,
                                    // if it fails, a fresh id. This pass has no name-index step.
                                    if (def.Id == 0)
                                    {
                                        if (!foundDef)
                                        {
                                            ArrayList namespaceList = GetNamespaceList(def);
                                            for (int i = 0; i < namespaceList.Count && !foundDef; i++)
                                            {
                                                Import nSpace = (Import)namespaceList[i];
                                                string strToFind = "";
                                                if (nSpace.Alias != null && def.Name.IndexOf(nSpace.Alias) == 0)
                                                {
                                                    strToFind = nSpace.Namespace + def.Name.Substring(nSpace.Alias.Length);
                                                }
                                                else if (nSpace.Alias == null)
                                                {
                                                    strToFind = nSpace.Namespace + "." + def.Name;
                                                }
                                                else
                                                {
                                                    strToFind = nSpace.Namespace + "." + def.Name;
                                                }


                                                // Candidates are looked up by the whole name, not
                                                // its last segment as in the first pass. A dotted
                                                // name therefore finds candidates only if that
                                                // dotted text is itself a key.
                                                ArrayList list = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[def.Name];
                                                if (list != null)
                                                {
                                                    for (int i2 = 0; i2 < list.Count; i2++)
                                                    {
                                                        string fullNameString = ((Definition)GeneralAST.AllSymbols[list[i2]]).FullName;

                                                        // Exact full name, or strToFind first occurring at
                                                        // the end right after a dot. Example: N.Foo in
                                                        // Root.N.Foo is found at 5, 10 - 5 = 5 marks the
                                                        // end, and index 4 is a dot. Since IndexOf returns
                                                        // the first occurrence, a full name that also holds
                                                        // strToFind earlier fails the suffix test. The
                                                        // suffix case also needs def.Id to differ from both
                                                        // the list position and the candidate id.
                                                        if ((fullNameString == strToFind) || (fullNameString.IndexOf(strToFind) > 0
                                                            && fullNameString.IndexOf(strToFind) == (fullNameString.Length - strToFind.Length) &&
                                                            (def.Id != i2 && def.Id != (int)list[i2]) && (fullNameString[fullNameString.IndexOf(strToFind) - 1] == '.')))
                                                        {
                                                            UnknownReference ur = (UnknownReference)def.SourceGraph;

                                                            ur.Definition = (Definition)GeneralAST.AllSymbols[list[i2]];
                                                            foundDef = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        // No import match, so a fresh id is given and registered.
                                        // Only the definition id list receives it; here no
                                        // FullNames entry, node name or instance id is set.
                                        if (!foundDef)
                                        {
                                            def.Id = GeneralAST.defCount++;


                                            GeneralAST.AddSymbol(def.Id, def);

                                            def.AddNewDefinitionID(def.Id);
                                        }
                                    }

                                    if (!foundDef)
                                    {
                                        Scope tempScope = def.Scope.EnclosingScope;
                                        while (tempScope != null && !(tempScope is TypeScope))
                                        {

                                            tempScope = tempScope.EnclosingScope;
                                        }

                                        if (tempScope != null)
                                        {
                                            // The first definition id is saved before the list is
                                            // cleared, and it is restored if the symbol is added
                                            // to the global table. This needs Definition_Id to
                                            // hold at least one id; with an empty list the indexer
                                            // throws and the symbol is only logged.
                                            int tempDef = (int)def.Definition_Id[0];
                                            def.Definition_Id.Clear();
                                            try
                                            {
                                                Go2Fathers((TypeDecl)((Definition)GeneralAST.AllSymbols[((TypeScope)tempScope).Definition.Id]).SourceGraph, def);
                                            }
                                            catch (Exception x)
                                            {
                                                throw x;
                                            }
                                            // Same global move as in the first pass, except that a
                                            // new table entry gets the saved first id, not def.Id.
                                            if (def.Definition_Id.Count == 0)
                                            {
                                                def.Scope = GeneralAST.GlobalScope;
                                                if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(def.Name))
                                                {
                                                    def.Definition_Id.Add(tempDef);

                                                    GeneralAST.GlobalScope.DefinitionTable.Add(def.Name, def);
                                                }
                                                else
                                                {
                                                    def.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name]).Definition_Id.Clone();
                                                    def.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name]).Instance_Id.Clone();
                                                }

                                                def.computeFullName();


                                                if (def.SourceGraph != null)
                                                {
                                                    string tempSourceGraphFullName = ((CSharpGraph)def.SourceGraph).FullName;
                                                    ((CSharpGraph)def.SourceGraph).FullName = def.Name;
                                                    if (FullNames[def.Id] != null && FullNames[def.Id].ToString() == tempSourceGraphFullName)
                                                    {
                                                        FullNames[def.Id] = def.Name;
                                                    }
                                                    else
                                                    {
                                                        int tempCounter = 0;
                                                        while (FullNamesHashTable[tempSourceGraphFullName] != null && tempCounter < ((ArrayList)FullNamesHashTable[tempSourceGraphFullName]).Count)
                                                        {
                                                            FullNames[(int)((ArrayList)FullNamesHashTable[tempSourceGraphFullName])[tempCounter]] = def.Name;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // No enclosing type scope: the symbol moves to the
                                            // global scope. If the table already holds that name,
                                            // this symbol's id lists are replaced by clones of the
                                            // existing entry's lists.
                                            def.Scope = GeneralAST.GlobalScope;
                                            if (!GeneralAST.GlobalScope.DefinitionTable.ContainsKey(def.Name))
                                            {
                                                GeneralAST.GlobalScope.DefinitionTable.Add(def.Name, def);
                                            }
                                            else
                                            {
                                                def.Definition_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name]).Definition_Id.Clone();
                                                def.Instance_Id = (ArrayList)((Definition)GeneralAST.GlobalScope.DefinitionTable[def.Name]).Instance_Id.Clone();
                                            }

                                            def.computeFullName();


                                            if (def.SourceGraph != null)
                                            {
                                                string tempSourceGraphFullName = ((CSharpGraph)def.SourceGraph).FullName;
                                                ((CSharpGraph)def.SourceGraph).FullName = def.Name;
                                                if (FullNames[def.Id] != null && FullNames[def.Id].ToString() == tempSourceGraphFullName)
                                                {
                                                    FullNames[def.Id] = def.Name;
                                                }
                                                else
                                                {
                                                    int tempCounter = 0;
                                                    while (FullNamesHashTable[tempSourceGraphFullName] != null && tempCounter < ((ArrayList)FullNamesHashTable[tempSourceGraphFullName]).Count)
                                                    {
                                                        FullNames[(int)((ArrayList)FullNamesHashTable[tempSourceGraphFullName])[tempCounter]] = def.Name;
                                                        break;
                                                    }
                                                }


                                            }

                                        }

                                    }
                                }

                            }
                            else if (!(def.SourceGraph is TypeRef))
                            {
                                // Symbols that are neither unknown references nor type references
                                // set res to false again here, as they already did in the first
                                // pass.
                                res = false;
                            }

                        }
                        catch (Exception x)
                        {

                            Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                        }

                    }
                }
                catch (Exception x)
                {

                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                }
                 



                try
                {
                    // PostResolveSymbols runs after both passes whatever they did. Its failures
                    // are logged and do not change res.
                    PostResolveSymbols();
                }
                catch (Exception x)
                {

                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                }

               //create fullName for each definition
                try
                {
                    // Last copy of each definition's full name onto its node, since both passes
                    // may have recomputed names. This loop has no per-item try, so one failing
                    // entry ends it for all later ids.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        Definition def = (Definition)GeneralAST.AllSymbols[i];
                        if (def.SourceGraph != null)
                        {
                            ((CSharpGraph)def.SourceGraph).FullName = def.FullName;
                        }

                    }
                }
                catch (Exception x)
                {

                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);
                }
               

            }
            catch (Exception x)
            {


                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + x);

            }

            // Cleanup runs after the outer catch, so it happens whether or not the body failed.
            // The lookups, including AllSymbolsIDByFirstName on GeneralAST, are swapped for empty
            // tables, so code that reads them after this method finds nothing.
            namespaceList.Clear();
            namespaceList = new SortedList(0);
            GeneralAST.AllSymbolsIDByFirstName.Clear();
            GeneralAST.AllSymbolsIDByFirstName = new Hashtable(0);
            FullNames.Clear();
            FullNames = new SortedList(0);
            FullNamesArray.Clear();
            FullNamesArray = new SortedList(0);
            FullNamesHashTable.Clear();
            FullNamesHashTable = new Hashtable(0);
            if (cached != null)
            {
                cached.Clear();
            }
            // Three forced collections run after the lookups are dropped; each call blocks until
            // the collector finishes.
            GC.Collect();
            GC.Collect();
            GC.Collect();
            Log.Write("Exit ResolveSymbols");
            // The result is false if any symbol was neither a type reference nor an unknown
            // reference or had no direct scope match, even when an import search or a fallback
            // later gave it an id.
            return res;
        }


    }
}
