/*
 * Binds member-access and unknown-reference nodes in the symbol table to the definitions they
 * denote, and writes the result into each definition's Definition_Id and Instance_Id lists. For a
 * member access it takes the definition of the left side and moves to that side's type. It looks
 * the member name up in the type's scope and drops members hidden by private or default access. It
 * then widens the candidates with Go2Fathers over base types and Go2Children over derived types or
 * implementers. When the type lookup finds nothing, it tries the full name, then borrows the ids
 * of a later definition with the same name and the same target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using GARVILIO;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PLSQLParserToDom
{
    public partial class PLSqlAST : ParserToDom.IAST
    {
        /// <summary>
        /// Runs as a second resolve pass. It changes the Definition_Id and Instance_Id lists of
        /// existing definitions in place, adds no new entries to SymbolTable, and returns nothing.
        /// </summary>
        private void PostResolve1()
        {
            // The outer try has only a finally, so the exit line is logged even when the inner
            // catch has swallowed an exception.
            try
            {
                // Paired with the exit message in the finally block, so the log shows where this
                // pass begins and ends.
                Log.Write("Enter PostResolve1");
                // Catches anything that escapes the per-definition handler, for example a failed
                // cast of a table entry. Such an exception ends the loop for all remaining
                // definitions.
                try
                {

                    // Holds a member's attribute flags, read from an int and widened to long so
                    // they can be masked with Core.AttributeEnum values. The same variable is
                    // reused by every branch below.
                    long attr;
                    // Assigned only in the MemberAccess branch. It is the definition of the type
                    // (or single target) whose scope is searched for the member's name.
                    Definition rightdef;
                    // Keyed by def.FullName and shared across the whole loop. A name whose
                    // fallback search by first name found no match is stored with value 1, so
                    // later definitions with the same full name skip that scan.
                    Hashtable checkedNames = new Hashtable();

                    // Sized to the symbol count because NextStep is called once for each
                    // definition in the loop.
                    Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                    #region resolve each unknown array node
                    // Every definition is visited in table order. Work done on an earlier
                    // definition can be read by a later one, because lists are copied and shared
                    // between definitions.
                    foreach (IDefinition idef in SymbolTable)
                    {
                        // The cast sits outside the per-definition try block. An entry that is not
                        // a Definition therefore reaches the outer catch and stops the loop.
                        Definition def = (Definition)idef;

                        // Each definition gets its own handler, so an exception from one lookup or
                        // cast is logged and the loop moves on to the next definition.
                        try
                        {
                            // Advanced before any branch runs, so even definitions that hit
                            // continue or throw still count as one step.
                            Configuration.System_Phase.NextStep();
                            // Only two kinds of source node are handled: member accesses (a.b) and
                            // unknown references. Every other definition passes through unchanged.
                            if (def.SourceGraph is MemberAccess)
                            {
                                // The definition for the left side of the access. When
                                // GetTargetDefinition returns null, this definition is left as it
                                // was.
                                Definition leftdef = GetTargetDefinition(def);
                                if (leftdef != null)
                                {
                                    // Picks the definition whose scope holds the member. If the
                                    // left side has a Type, that type's definition is fetched from
                                    // GeneralAST.AllSymbols by its id. If it has exactly one
                                    // definition id, that id is used. With zero or several ids the
                                    // left side is ambiguous and continue skips the definition.
                                    // Example: a variable x of class Foo resolves to Foo's
                                    // definition, while a left side with Definition_Id [7] and no
                                    // Type resolves to AllSymbols[7].
                                    if (leftdef.Type != null)
                                        rightdef = (Definition)GeneralAST.AllSymbols[leftdef.Type.Definition.Id];
                                    else if (leftdef.Definition_Id.Count == 1)
                                        rightdef = (Definition)GeneralAST.AllSymbols[leftdef.Definition_Id[0]];
                                    else
                                        continue;
                                    // First lookup of the member's simple name directly in
                                    // rightdef's own scope.
                                    Definition typedef = rightdef.Scope.Lookup(def.Name);
                                    // One extra hop. When rightdef is itself typed by a TypeRef,
                                    // for instance a declarator whose type is a class, the name is
                                    // searched in that referenced type's scope.
                                    if (typedef == null && rightdef != null && rightdef.Type is TypeRef)
                                    {
                                        TypeRef typeDefType = (TypeRef)rightdef.Type;
                                        // Each link of the chain is checked for null, so a TypeRef
                                        // without a definition or scope leaves typedef null.
                                        if (typeDefType != null && typeDefType.Definition != null && typeDefType.Definition.Scope != null)
                                            typedef = typeDefType.Definition.Scope.Lookup(def.Name);
                                    }

                                    // check access modifier of variable for private / internal modifier
                                    if (!(rightdef.Scope is AssemblyScope) && typedef != null && typedef.SourceGraph is Declarator)
                                    {
                                        // The check applies only to members declared through a
                                        // Declarator, and only outside AssemblyScope. A declarator
                                        // whose grandparent is not a MemberDecl clears typedef in
                                        // the else branch.
                                        Declarator dec = (Declarator)typedef.SourceGraph;
                                        // The access attributes live on the MemberDecl two levels
                                        // above the declarator (p_father, then _father).
                                        if (dec != null && dec.p_father != null && dec.p_father._father is MemberDecl)
                                        {
                                            // Attributes is cast to int and stored in the long
                                            // attr, so only the int range of the flag value is
                                            // kept.
                                            attr = (int)((MemberDecl)dec.p_father._father).Attributes;
                                            // A member marked Private, or carrying no attribute at
                                            // all (None), is treated as private. It stays visible
                                            // only through this, or when its class has the same
                                            // FullName as the class of the access. A private field
                                            // of class A read as a.f from class B therefore clears
                                            // typedef. A member whose Class is null is kept.
                                            if (((attr & (long)Core.AttributeEnum.Private) == (long)Core.AttributeEnum.Private || attr == (long)Core.AttributeEnum.None))
                                                if (!(((MemberAccess)def.SourceGraph).Target is ThisRef) && ((CSharpGraph)typedef.SourceGraph).Class != null && ((CSharpGraph)typedef.SourceGraph).Class.FullName != ((CSharpGraph)def.SourceGraph).Class.FullName)
                                                    typedef = null;
                                        }
                                        else typedef = null;
                                    }
                                    // Binding runs only when a visible member was found and the
                                    // containing scope is not an AssemblyScope.
                                    if (typedef != null && !(rightdef.Scope is AssemblyScope))
                                    {
                                        // An overloadable name, such as a method with several
                                        // signatures, is bound to all of its overloads at once.
                                        if (typedef is OverloadableDefinition)
                                        {
                                            //resolving for overload,Multiple def ids                                            
                                            def.Definition_Id.Clear();
                                            // Each overload's id is passed to AddNewDefinitionID,
                                            // because both branches below add it. The branches
                                            // differ only in how the Instance_Id list is then
                                            // copied.
                                            for (int j = 0; j < ((OverloadableDefinition)typedef).Definitions.Count; j++)
                                            {
                                                // Assumes every overload's SourceGraph is a
                                                // MemberDecl. Any other node throws and is logged by
                                                // the per-definition catch.
                                                attr = (int)((MemberDecl)((OverloadableDefinition)typedef).Definitions[j].SourceGraph).Attributes;
                                                // An overload counts as accessible when it is
                                                // neither private nor protected, or when the access
                                                // and the overload lie in classes with the same
                                                // definition Id.
                                                if ((attr & (long)Core.AttributeEnum.Private) != (long)Core.AttributeEnum.Private && (attr & (long)Core.AttributeEnum.Protected) != (long)Core.AttributeEnum.Protected ||
                                                    (GetClassDefinition(def)!=null && GetClassDefinition(typedef)!=null &&  GetClassDefinition(def).Id == GetClassDefinition(typedef).Id))
                                                {
                                                    // Appends the overload id to the list emptied just
                                                    // above.
                                                    def.AddNewDefinitionID(((OverloadableDefinition)typedef).Definitions[j].Id);

                                                    // Compares the two class definitions by reference
                                                    // rather than by Id. When they match, the instance
                                                    // ids are replaced by a clone of typedef's, so later
                                                    // edits to one list do not show in the other.
                                                    if (GetClassDefinition(typedef) == GetClassDefinition(def))
                                                    {
                                                        def.Instance_Id.Clear();
                                                        def.Instance_Id = (ArrayList)typedef.Instance_Id.Clone();
                                                    }
                                                }
                                                else
                                                    if (((OverloadableDefinition)typedef).Definitions.Count > 0)
                                                {
                                                    // Same addition as the accessible case, followed by
                                                    // the same conditional copy of instance ids.
                                                    def.AddNewDefinitionID(((OverloadableDefinition)typedef).Definitions[j].Id);
                                                    if (GetClassDefinition(typedef) == GetClassDefinition(def))
                                                    {
                                                        def.Instance_Id.Clear();
                                                        def.Instance_Id = (ArrayList)typedef.Instance_Id.Clone();
                                                    }
                                                }
                                            }
                                            // If the overload set was empty, the definition points
                                            // to itself, so Definition_Id is never left empty.
                                            if (def.Definition_Id.Count == 0)
                                                def.Definition_Id.Add(def.Id);
                                        }
                                        else
                                        {
                                            // A single definition: its id list is cloned so that
                                            // later clears of def's list leave typedef untouched.
                                            def.Definition_Id = (ArrayList)typedef.Definition_Id.Clone();

                                            // Records the class ids already visited, so a cyclic
                                            // base-class chain cannot loop forever.
                                            HashSet<int> hashSet = new HashSet<int>();
                                            // Starts at the class holding the access and climbs
                                            // through GetBaseClassDefinition toward the root.
                                            Definition d = GetClassDefinition(def);
                                            // After the loop, d is null only when the chain ran
                                            // out without meeting typedef's class. Example: if B
                                            // derives from A, the member is declared in A and the
                                            // access is inside B, then d goes B, then A, matches,
                                            // and stays non-null.
                                            for (; d != null;)
                                            {
                                                if (GetClassDefinition(typedef) == d)
                                                    break;
                                                if (hashSet.Contains(d.Id))
                                                    break;
                                                else
                                                    hashSet.Add(d.Id);

                                                // The next base class. A null result ends the walk
                                                // with d null.
                                                d = GetBaseClassDefinition(d);
                                            }

                                            // A MemberAccess whose target is an UnknownReference
                                            // never inherits instance ids through the class chain,
                                            // even when the walk found a match.
                                            if (def.SourceGraph is MemberAccess)
                                            {
                                                MemberAccess ma = ((MemberAccess)def.SourceGraph);
                                                if (ma.Target is UnknownReference)
                                                    d = null;
                                            }
                                            // The member belongs to the accessing class or one of
                                            // its bases, so its instance ids are taken over as a
                                            // clone.
                                            if (d != null)
                                                def.Instance_Id = (ArrayList)typedef.Instance_Id.Clone();
                                            else
                                            {
                                                // Outside the class chain, a static field still
                                                // shares its instance ids, because static state does
                                                // not depend on the object used to reach it.
                                                FieldDecl f = (FieldDecl)((CSharpGraph)typedef.SourceGraph).GetAncOfType(typeof(FieldDecl));
                                                if (f!=null && ((int)f.Attributes & (long)Core.AttributeEnum.Static) == (long)Core.AttributeEnum.Static)
                                                { def.Instance_Id = (ArrayList)typedef.Instance_Id.Clone(); }
                                                else
                                                {
                                                    // The same rule for a static constant declaration.
                                                    ConstantDecl f2 = (ConstantDecl)((CSharpGraph)typedef.SourceGraph).GetAncOfType(typeof(ConstantDecl));
                                                    if (f2 != null && (((int)f2.Attributes & (long)Core.AttributeEnum.Static) == (long)Core.AttributeEnum.Static))
                                                        def.Instance_Id = (ArrayList)typedef.Instance_Id.Clone();
                                            
                                                    else
                                                    {
                                                        // Otherwise, for a property, the candidates are
                                                        // widened: an abstract property looks in derived
                                                        // classes through Go2Children, and a property not
                                                        // marked New looks in base classes.
                                                        PropertyDecl pd = (PropertyDecl)((CSharpGraph)typedef.SourceGraph).GetAncOfType(typeof(PropertyDecl));
                                                        if (pd != null && (pd.Class != null) && ((int)pd.Attributes & (long)Core.AttributeEnum.Abstract) == (long)Core.AttributeEnum.Abstract)
                                                            Go2Children(((ClassDecl)pd.Class), def);
                                                        else if (pd != null && pd.Class != null && ((int)pd.Attributes & (long)Core.AttributeEnum.New) != (long)Core.AttributeEnum.New)
                                                        {
                                                            // Save and restore pattern used in several places
                                                            // below. The current ids are saved and the list is
                                                            // cleared so Go2Fathers fills it fresh. If
                                                            // Go2Fathers adds nothing, the saved ids are put
                                                            // back, so Definition_Id never ends up emptied by a
                                                            // search that failed.
                                                            ArrayList temp_defId = (ArrayList)def.Definition_Id.Clone();
                                                            //new scope state
                                                            def.Definition_Id.Clear();
                                                            Go2Fathers(pd.Class, def);
                                                            if (def.Definition_Id.Count == 0)
                                                                def.Definition_Id = temp_defId;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (typedef == null && leftdef.SourceGraph is ClassDecl && def.SourceGraph is MemberAccess)
                                    {
                                        //check base clas
                                        ArrayList temp_defId = (ArrayList)def.Definition_Id.Clone();
                                        //new scope state
                                        def.Definition_Id.Clear();
                                        // The left side names a class directly, as in static
                                        // access Foo.Bar, so the member may be inherited from a
                                        // base class.
                                        Go2Fathers((TypeDecl)leftdef.SourceGraph, def);
                                        if (def.Definition_Id.Count == 0)
                                            def.Definition_Id = temp_defId;
                                    }
                                    else if (typedef == null && leftdef.SourceGraph is Declarator && rightdef.SourceGraph is ClassDecl && def.SourceGraph is MemberAccess)
                                    {
                                        //check base clas
                                        ArrayList temp_defId = (ArrayList)def.Definition_Id.Clone();
                                        //new scope state
                                        def.Definition_Id.Clear();
                                        Go2Fathers((TypeDecl)rightdef.SourceGraph, def);
                                        if (def.Definition_Id.Count == 0)
                                            def.Definition_Id = temp_defId;

                                        // Runs after the restore step, so derived-class ids are
                                        // added on top of whatever the base search or the saved
                                        // list left behind.
                                        Go2Children((ClassDecl)rightdef.SourceGraph, def);
                                    }
                                    else if (typedef == null && leftdef.SourceGraph is Declarator && rightdef.SourceGraph is InterfaceDecl && def.SourceGraph is MemberAccess)
                                    {
                                        //check base clas
                                        ArrayList temp_defId = (ArrayList)def.Definition_Id.Clone();
                                        //new scope state
                                        def.Definition_Id.Clear();
                                        Go2Fathers((TypeDecl)rightdef.SourceGraph, def);
                                        if (def.Definition_Id.Count == 0)
                                            def.Definition_Id = temp_defId;
                                        // A new ClassDecl is filled from the interface's
                                        // declaration (parent, id, source graph, name and both
                                        // scopes), so the interface can be passed to Go2Children
                                        // as a ClassDecl.
                                        ClassDecl listInterface = new ClassDecl();
                                        listInterface._father = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph)._father;
                                        listInterface.Definition.Id = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Definition.Id;
                                        listInterface.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                        listInterface.Name = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Name;
                                        listInterface.Definition.Scope = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                        listInterface.Scope = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Scope;

                                        // Adds ids from the types found under the interface, on
                                        // top of the list left by Go2Fathers.
                                        Go2Children(listInterface, def);

                                    }
                                    else if (typedef == null && leftdef.SourceGraph is InterfaceDecl && def.SourceGraph is MemberAccess)
                                    {
                                        //check base clas
                                        ArrayList temp_defId = (ArrayList)def.Definition_Id.Clone();
                                        //new scope state
                                        def.Definition_Id.Clear();
                                        // Here the left side is itself an interface declaration,
                                        // and Go2Fathers starts from leftdef's declaration.
                                        Go2Fathers((TypeDecl)leftdef.SourceGraph, def);
                                        if (def.Definition_Id.Count == 0)
                                            def.Definition_Id = temp_defId;
                                        // As in the previous branch, the ClassDecl is built from
                                        // rightdef's declaration before the children are walked.
                                        ClassDecl listInterface = new ClassDecl();
                                        listInterface._father = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph)._father;
                                        listInterface.Definition.Id = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Definition.Id;
                                        listInterface.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                        listInterface.Name = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Name;
                                        listInterface.Definition.Scope = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                        listInterface.Scope = ((InterfaceDecl)((TypeDecl)rightdef.SourceGraph).Definition.SourceGraph).Scope;

                                        Go2Children(listInterface, def);

                                    }

                                    //to check scope of const,property,methods and properies
                                    if (typedef is OverloadableDefinition
                                        && !(rightdef.SourceGraph is MemberAccess)
                                        && !(rightdef.SourceGraph is Declarator)
                                        && !(rightdef.SourceGraph is PropertyDecl))
                                    {
                                        // Holds the member as found directly in rightdef's class,
                                        // struct or interface scope.
                                        Definition tempDef = null;
                                        // For a class, each overload not marked New and declared
                                        // in a class other than the accessing one sends the search
                                        // to base classes.
                                        if (rightdef.SourceGraph is ClassDecl)
                                        {
                                            tempDef = (Definition)((ClassDecl)rightdef.SourceGraph).Scope.Lookup(def.Name);
                                            if (tempDef != null)
                                            {
                                                // Repeats the lookup already stored in tempDef. Its
                                                // result decides whether the overloads are walked.
                                                if (((ClassDecl)rightdef.SourceGraph).Scope.Lookup(def.Name) != null)
                                                {
                                                    for (int j = 0; j < ((OverloadableDefinition)tempDef).Definitions.Count; j++)
                                                    {
                                                        // Assumes each overload's SourceGraph is a
                                                        // MemberDecl. Any other node throws and is logged by
                                                        // the per-definition catch.
                                                        attr = (int)((MemberDecl)((OverloadableDefinition)tempDef).Definitions[j].SourceGraph).Attributes;
                                                        // Go2Fathers runs once for each qualifying overload,
                                                        // so a name with three such overloads walks the base
                                                        // classes three times.
                                                        if ((attr & (long)Core.AttributeEnum.New) != (long)Core.AttributeEnum.New && GetClassDefinition(tempDef).Id != GetClassDefinition(def).Id)
                                                            Go2Fathers((TypeDecl)rightdef.SourceGraph, def);
                                                    }
                                                }
                                            }
                                        }
                                        else if (rightdef.SourceGraph is StructDecl)
                                        {
                                            // Same base-type rule for structs.
                                            tempDef = (Definition)((StructDecl)rightdef.SourceGraph).Scope.Lookup(def.Name);
                                            if (tempDef != null)
                                            {
                                                if (((StructDecl)rightdef.SourceGraph).Scope.Lookup(def.Name) != null)
                                                {
                                                    for (int j = 0; j < ((OverloadableDefinition)tempDef).Definitions.Count; j++)
                                                    {
                                                        attr = (int)((MemberDecl)((OverloadableDefinition)tempDef).Definitions[j].SourceGraph).Attributes;
                                                        if ((attr & (long)Core.AttributeEnum.New) != (long)Core.AttributeEnum.New && GetClassDefinition(tempDef).Id != GetClassDefinition(def).Id)
                                                            Go2Fathers((TypeDecl)rightdef.SourceGraph, def);
                                                    }
                                                }
                                            }

                                        }
                                        else if (rightdef.SourceGraph is InterfaceDecl)
                                        {
                                            // For an interface, the search moves downward, to
                                            // types derived from it or implementing it.
                                            tempDef = (Definition)((InterfaceDecl)rightdef.SourceGraph).Scope.Lookup(def.Name);
                                            if (((InterfaceDecl)rightdef.SourceGraph).Scope.Lookup(def.Name) != null)
                                            {
                                                for (int j = 0; j < ((OverloadableDefinition)tempDef).Definitions.Count; j++)
                                                {
                                                    // Rebuilt for each overload, from the interface's
                                                    // own declaration this time, so that GetChildrenList
                                                    // can walk it as a class.
                                                    ClassDecl listInterface = new ClassDecl();
                                                    listInterface._father = ((InterfaceDecl)rightdef.SourceGraph)._father;
                                                    listInterface.Definition.Id = ((InterfaceDecl)rightdef.SourceGraph).Definition.Id;
                                                    listInterface.Definition.SourceGraph = ((InterfaceDecl)rightdef.SourceGraph).Definition.SourceGraph;
                                                    listInterface.Name = ((InterfaceDecl)rightdef.SourceGraph).Name;
                                                    listInterface.Definition.Scope = ((InterfaceDecl)rightdef.SourceGraph).Definition.Scope;
                                                    listInterface.Scope = ((InterfaceDecl)rightdef.SourceGraph).Scope;

                                                    string full1 = listInterface.FullName;
                                                    // Elements are cast to TypeDecl below. Each one is
                                                    // either an InterfaceDecl or a ClassDecl.
                                                    ArrayList childrenList = GetChildrenList(listInterface);
                                                    for (int k = 0; k < childrenList.Count; k++)
                                                    {
                                                        // The accessing class is skipped, because its own
                                                        // member was already considered.
                                                        if (GetClassDefinition(def).Id != ((TypeDecl)(((object)childrenList[k]))).Definition.Id)
                                                        {
                                                            ClassDecl listInterfaceFather = null;
                                                            // A child interface is turned into a ClassDecl with
                                                            // the same fields copied as above. Any other child
                                                            // is cast straight to ClassDecl.
                                                            if (childrenList[k] is InterfaceDecl)
                                                            {
                                                                listInterfaceFather = new ClassDecl();
                                                                listInterfaceFather._father = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph)._father;
                                                                listInterfaceFather.Definition.Id = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Definition.Id;
                                                                listInterfaceFather.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Definition.SourceGraph;
                                                                listInterfaceFather.Name = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Name;
                                                                listInterfaceFather.Definition.Scope = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Definition.Scope;
                                                                listInterfaceFather.Scope = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Scope;
                                                            }
                                                            else
                                                                listInterfaceFather = (ClassDecl)childrenList[k];
                                                            // Looks the member name up in the child's own
                                                            // definition scope. Children that do not declare it
                                                            // are skipped.
                                                            Definition tempDef1 = (Definition)listInterfaceFather.Definition.Scope.Lookup(def.Name);
                                                            if (tempDef1 != null)
                                                            {
                                                                if (tempDef1 is OverloadableDefinition)
                                                                {
                                                                    for (int j2 = 0; j2 < ((OverloadableDefinition)tempDef1).Definitions.Count; j2++)
                                                                    {
                                                                        // Linear duplicate check. Example: if Definition_Id
                                                                        // is [4, 9] and the child's overloads have ids 9 and
                                                                        // 12, only 12 is added.
                                                                        bool flag = false;
                                                                        for (int k2 = 0; k2 < def.Definition_Id.Count; k2++)
                                                                        {
                                                                            if (((OverloadableDefinition)tempDef1).Definitions[j2].Id == (int)def.Definition_Id[k2])
                                                                                flag = true;
                                                                        }
                                                                        if (!flag)
                                                                            def.AddNewDefinitionID(((OverloadableDefinition)tempDef1).Definitions[j2].Id);
                                                                    }
                                                                }
                                                                // Goes on to the child's own derived types after its
                                                                // ids are merged.
                                                                Go2Children(listInterfaceFather, def);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else tempDef = null;

                                        // Second pass over the same type kinds. Here a class sends
                                        // the search downward for overloads that may be overridden
                                        // or hidden in subclasses.
                                        if (rightdef.SourceGraph is ClassDecl)
                                        {
                                            // An access through base (base.X) names the base
                                            // member explicitly, so no derived types are added.
                                            if (def != null && def.SourceGraph != null && def.SourceGraph is MemberAccess && ((MemberAccess)(def.SourceGraph)).Target is BaseRef)
                                            { }
                                            else
                                            {
                                                tempDef = (Definition)((ClassDecl)rightdef.SourceGraph).Scope.Lookup(def.Name);
                                                if (((ClassDecl)rightdef.SourceGraph).Scope.Lookup(def.Name) != null)
                                                {
                                                    // Any overload marked abstract, protected, internal
                                                    // or private triggers Go2Children, once for each
                                                    // such overload.
                                                    for (int j = 0; j < ((OverloadableDefinition)tempDef).Definitions.Count; j++)
                                                    {
                                                        attr = (int)((MemberDecl)((OverloadableDefinition)tempDef).Definitions[j].SourceGraph).Attributes;
                                                        if ((attr & (long)Core.AttributeEnum.Abstract) == (long)Core.AttributeEnum.Abstract ||
                                                            (attr & (long)Core.AttributeEnum.Protected) == (long)Core.AttributeEnum.Protected ||
                                                             (attr & (long)Core.AttributeEnum.Internal) == (long)Core.AttributeEnum.Internal ||
                                                            (attr & (long)Core.AttributeEnum.Private) == (long)Core.AttributeEnum.Private)
                                                        {
                                                            Go2Children((ClassDecl)rightdef.SourceGraph, def);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (rightdef.SourceGraph is StructDecl)
                                        {
                                            tempDef = (Definition)((StructDecl)rightdef.SourceGraph).Scope.Lookup(def.Name);
                                            if (((StructDecl)rightdef.SourceGraph).Scope.Lookup(def.Name) != null)
                                            {
                                                for (int j = 0; j < ((OverloadableDefinition)tempDef).Definitions.Count; j++)
                                                {
                                                    attr = (int)((MemberDecl)((OverloadableDefinition)tempDef).Definitions[j].SourceGraph).Attributes;
                                                    if ((attr & (long)Core.AttributeEnum.Abstract) != (long)Core.AttributeEnum.Abstract &&
                                                         (attr & (long)Core.AttributeEnum.Protected) != (long)Core.AttributeEnum.Protected)
                                                    {
                                                    }
                                                }
                                            }

                                        }
                                        else if (rightdef.SourceGraph is InterfaceDecl)
                                        {
                                            // Repeats the interface expansion above. The duplicate
                                            // scan keeps an id already in Definition_Id from being
                                            // added a second time.
                                            tempDef = (Definition)((InterfaceDecl)rightdef.SourceGraph).Scope.Lookup(def.Name);
                                            if (((InterfaceDecl)rightdef.SourceGraph).Scope.Lookup(def.Name) != null)
                                            {
                                                for (int j = 0; j < ((OverloadableDefinition)tempDef).Definitions.Count; j++)
                                                {
                                                    ClassDecl listInterface = new ClassDecl();
                                                    listInterface._father = ((InterfaceDecl)rightdef.SourceGraph)._father;
                                                    listInterface.Definition.Id = ((InterfaceDecl)rightdef.SourceGraph).Definition.Id;
                                                    listInterface.Definition.SourceGraph = ((InterfaceDecl)rightdef.SourceGraph).Definition.SourceGraph;
                                                    listInterface.Name = ((InterfaceDecl)rightdef.SourceGraph).Name;
                                                    listInterface.Definition.Scope = ((InterfaceDecl)rightdef.SourceGraph).Definition.Scope;
                                                    listInterface.Scope = ((InterfaceDecl)rightdef.SourceGraph).Scope;

                                                    string full1 = listInterface.FullName;
                                                    ArrayList childrenList = GetChildrenList(listInterface);
                                                    for (int k = 0; k < childrenList.Count; k++)
                                                    {
                                                        if (GetClassDefinition(def).Id != ((TypeDecl)(((object)childrenList[k]))).Definition.Id)
                                                        {
                                                            ClassDecl listInterfaceFather = null;
                                                            if (childrenList[k] is InterfaceDecl)
                                                            {
                                                                listInterfaceFather = new ClassDecl();
                                                                listInterfaceFather._father = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph)._father;
                                                                listInterfaceFather.Definition.Id = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Definition.Id;
                                                                listInterfaceFather.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Definition.SourceGraph;
                                                                listInterfaceFather.Name = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Name;
                                                                listInterfaceFather.Definition.Scope = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Definition.Scope;
                                                                listInterfaceFather.Scope = ((InterfaceDecl)((TypeDecl)(((object)childrenList[k]))).Definition.SourceGraph).Scope;
                                                            }
                                                            else
                                                                listInterfaceFather = (ClassDecl)childrenList[k];
                                                            Definition tempDef1 = (Definition)listInterfaceFather.Definition.Scope.Lookup(def.Name);
                                                            if (tempDef1 != null)
                                                            {
                                                                if (tempDef1 is OverloadableDefinition)
                                                                {
                                                                    for (int j2 = 0; j2 < ((OverloadableDefinition)tempDef1).Definitions.Count; j2++)
                                                                    {
                                                                        bool flag = false;
                                                                        for (int k2 = 0; k2 < def.Definition_Id.Count; k2++)
                                                                        {
                                                                            if (((OverloadableDefinition)tempDef1).Definitions[j2].Id == (int)def.Definition_Id[k2])
                                                                                flag = true;
                                                                        }
                                                                        if (!flag)
                                                                            def.AddNewDefinitionID(((OverloadableDefinition)tempDef1).Definitions[j2].Id);
                                                                    }
                                                                }
                                                                Go2Children(listInterfaceFather, def);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else tempDef = null;

                                    }
                                    //end  to check scope of properies
                                    else if(typedef == null && def.SourceGraph !=null)
                                    {
                                        // The full name is searched in rightdef's scope rather
                                        // than the simple name used earlier.
                                        typedef = rightdef.Scope.Lookup(((CSharpGraph)def.SourceGraph).FullName);
                                        // Assigned without Clone, so def and typedef now share the
                                        // same ArrayList object. Later edits to either list show
                                        // in both.
                                        if (typedef != null && typedef.Definition_Id != null)
                                            def.Definition_Id = typedef.Definition_Id;                                    
                                        else if(typedef == null && rightdef != null)
                                        {
                                            // All symbol ids with this first name, or null when
                                            // the name is unknown.
                                            ArrayList lstIDOnName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[def.Name];
                                            // Only targets that are declarations carry a
                                            // definition to compare. Any other target ends the
                                            // fallback.
                                            IDeclaration leftTargetDec = ((MemberAccess)def.SourceGraph).Target as IDeclaration;
                                            if (leftTargetDec != null)
                                            {
                                                IDefinition leftTargetDef = leftTargetDec.Definition;
                                                // Skips the scan when an earlier definition with the
                                                // same full name already failed it.
                                                if (lstIDOnName != null && leftTargetDef != null && checkedNames[def.FullName] == null)
                                                { // the definition was not resolved, because the MemberAccess is wrong in parser TO DOM, we return the def id according to the unresolved name
                                                    bool isResolved = false;
                                                    
                                                    // Only ids greater than def.Id are tried. Example:
                                                    // if def.Id is 5 and the list is [3, 10, 15], then
                                                    // 10 and 15 are candidates.
                                                    for (int i = 0; i < lstIDOnName.Count; i++)
                                                    {
                                                        int definitionId = (int)lstIDOnName[i];
                                                        if (def.Id < definitionId)
                                                        {
                                                            // SymbolTable is indexed by the candidate's id here.
                                                            Definition currDefWithSameName = (Definition)SymbolTable[definitionId];
                                                            if (currDefWithSameName != null && currDefWithSameName.SourceGraph is MemberAccess)
                                                            {
                                                                MemberAccess varMemberAccess = ((MemberAccess)currDefWithSameName.SourceGraph);
                                                                IDeclaration rightTargetDec = varMemberAccess.Target as IDeclaration;
                                                                if (rightTargetDec != null)
                                                                {
                                                                    IDefinition rightTargetLeftDef = rightTargetDec.Definition;
                                                                    // A candidate matches when its own member access
                                                                    // targets the same declaration as this one, which
                                                                    // makes it the same access written elsewhere.
                                                                    if (rightTargetLeftDef != null && rightTargetLeftDef.Id == leftTargetDef.Id)
                                                                    {
                                                                        // The lists are shared with the candidate, not
                                                                        // cloned.
                                                                        def.Definition_Id = currDefWithSameName.Definition_Id;
                                                                        def.Instance_Id = currDefWithSameName.Instance_Id;
                                                                        isResolved = true;
                                                                        // In big projects the scan stops at the first match.
                                                                        // Otherwise it keeps going, and the last matching
                                                                        // candidate's lists win. In the example above, if
                                                                        // both 10 and 15 match, 15 is kept.
                                                                        if (isBigProject)
                                                                            break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    } 
                                                    
                                                    // Marks the full name, so every later definition
                                                    // with that name skips this scan.
                                                    if (!isResolved)
                                                    {
                                                        checkedNames[def.FullName] = 1;
                                                    }
                                                }                                            
                                            }
                                        }
                                    }

                                }
                            }
                            else if (def.SourceGraph is UnknownReference)
                            {

                                // Unknown references are matched against the class that encloses
                                // their definition.
                                UnknownReference ur = ((UnknownReference)def.SourceGraph);
                                // Null when the reference's definition has no enclosing class,
                                // which skips the instance copy.
                                Definition classDef = GetClassDefinition((Definition)ur.Definition);

                                if (classDef != null)
                                {
                                    // If the class scope holds the same name and its first
                                    // definition id equals this definition's first id, the
                                    // instance ids are copied. An empty Definition_Id list throws
                                    // at the [0] index and is logged by the catch.
                                    Definition enumInis = classDef.Scope.Lookup(def.Name);
                                    if (enumInis != null)
                                        if ((int)enumInis.Definition_Id[0] == (int)def.Definition_Id[0])
                                            def.Instance_Id = (ArrayList)enumInis.Instance_Id.Clone();
                                }

                                // A second step, independent of the instance copy above.
                                if (def.SourceGraph != null)
                                {
                                    UnknownReference uRef = def.SourceGraph as UnknownReference;
                                    // Matches an unknown reference that is the method part of a
                                    // call: its parent is a MethodRef and its grandparent is a
                                    // MethodInvokeExpr.
                                    if (uRef != null && uRef._father != null && uRef._father is MethodRef &&
                                           uRef._father._father != null && uRef._father._father is MethodInvokeExpr)
                                    {
                                        // When the call sits inside a class, that class is passed
                                        // to Go2Children, as is done for member accesses above.
                                        if (uRef.Class != null && uRef.Class is ClassDecl)
                                            Go2Children(((ClassDecl)((CSharpGraph)def.SourceGraph).Class), def);

                                    }
                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            // Logs the module and method name with the exception, then goes on
                            // with the next definition. Changes already made to this definition
                            // are kept.
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Reached only by exceptions outside the per-definition block. The remaining
                    // definitions are then not processed.
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }
            }
            finally
            {
                // Always logged, whether the pass completed or an exception was caught.
                Log.Write("Wxit PostResolve1");
            }
        }
    }
}
