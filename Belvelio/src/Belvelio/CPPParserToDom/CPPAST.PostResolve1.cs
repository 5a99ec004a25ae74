/*
 * Refines the definition and instance ids of each member-access and unknown-reference symbol in
 * the symbol table once the main resolution is done. PostResolve1 visits every symbol once and
 * reports one progress step for each. For a member access it finds the class that owns the
 * accessed member and looks the member name up there. It then either copies the ids it found or
 * rebuilds Definition_Id with Go2Fathers and Go2Children over base, derived and interface types;
 * interfaces are wrapped in temporary ClassDecl objects so the same walks apply to them. Each
 * symbol's Definition_Id and Instance_Id lists are changed in place, and an exception for one
 * symbol is logged without stopping the pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Linq;
using CxQuery.Tools.SymbolTableAddition;
using CxSource.Configuration;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;
using CPPModifiers = Belvelio.Dom.Modifiers;
using Belvelio.ParserToDom;
using Belvelio.ParserHelpers;
using CPPParser;

namespace Belvelio.CPPParserToDom
{
    public partial class CPPAST : IAST
    {
        #region PostResolve1

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so MethodBase.GetCurrentMethod in
        /// both catch blocks reports PostResolve1 as the failing method rather than a caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve1()
        {
            // Outer guard: anything thrown outside the per-symbol try, such as while starting the
            // progress stage or enumerating the table, is logged and ends the pass; the finally
            // block writes the exit line in every case.
            try
            {
                #region Member Access Definition ID Problem - None Static

                Log.Write("Enter PostResolve1");
                // Shared by all iterations and overwritten before each read; it holds the modifier
                // bits of whichever member declaration was checked last, cast to long so it can be
                // masked with the Modifiers flags.
                long myAttributes = 0;
                // The stage is sized to the symbol count and NextStep runs once per symbol before
                // any skip, so the reported steps add up to SymbolTable.Count when the pass
                // completes.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                foreach (IDefinition symbol in SymbolTable)
                {
                    // The cast runs before the per-symbol try, so an entry that is not a
                    // Definition is caught only by the outer catch, which ends the whole pass
                    // instead of skipping that one entry.
                    Definition mySymbol = (Definition)symbol;
                    try
                    {
                        // Called first so that symbols skipped by the continue statements below
                        // still advance the progress counter.
                        Configuration.System_Phase.NextStep();
                        #region Member Access Definition Id

                        // Only member accesses and, in the later region, unknown references are
                        // touched; every other kind of symbol passes through this loop unchanged.
                        if (mySymbol.SourceGraph is MemberAccess)
                        {
                            // A member access whose target cannot be resolved keeps whatever ids
                            // it already has.
                            Definition target = GetTargetDefinition(mySymbol);
                            if (target == null)
                            {
                                continue;
                            }

                            // targetClass is the type that owns the accessed member. Example: for
                            // p.x where p was declared with type Point, target is p's definition,
                            // target.Type.Definition.Id is Point's id, and targetClass becomes
                            // Point's definition fetched from AllSymbols.
                            Definition targetClass = null;
                            if (target.Type != null)
                            {
                                targetClass = (Definition)GeneralAST.AllSymbols[target.Type.Definition.Id];
                            }
                            else if (target.Definition_Id.Count==1)
                            {
                                // A target with no type is used only when it resolved to exactly
                                // one definition, and that definition then serves as the owning
                                // class.
                                targetClass = (Definition)GeneralAST.AllSymbols[target.Definition_Id[0]];
                            }
                            else
                            {
                                // Zero or several candidate definitions leave the owning class
                                // ambiguous, so the symbol is skipped with its ids unchanged.
                                continue;
                            }

                            // The first lookup is by simple name in the owning class's own scope.
                            Definition lookup = targetClass.Scope.Lookup(mySymbol.Name);
                            if (lookup == null && targetClass != null)
                            {
                                // When the class's scope has no such name, and the class
                                // definition's own Type is a TypeRef whose definition has a scope,
                                // the name is looked up in that referenced definition's scope
                                // instead.
                                TypeRef targetClassTypeRef = targetClass.Type as TypeRef;
                                if (targetClassTypeRef != null && targetClassTypeRef.Definition != null && targetClassTypeRef.Definition.Scope != null)
                                    lookup = targetClassTypeRef.Definition.Scope.Lookup(mySymbol.Name);
                            }

                            // Filter for data members: a hit whose node is a Declarator, outside
                            // an assembly scope, survives only if it sits under a MemberDecl and
                            // passes the static check below.
                            if (!(targetClass.Scope is AssemblyScope) && lookup != null && lookup.SourceGraph is Declarator)
                            {

                                // The declarator's grandparent, reached through p_father and then
                                // _father, must be the MemberDecl that carries the modifiers.
                                Declarator declarator = (Declarator)lookup.SourceGraph;
                                if (declarator != null && declarator.p_father != null && declarator.p_father._father is MemberDecl)
                                {
                                    myAttributes = (long)((MemberDecl)declarator.p_father._father).Attributes;
                                    // The hit is dropped when the member is static or has no
                                    // modifier bits at all, the access is not made through this,
                                    // and the member's class differs by full name from the class
                                    // holding the access. Example: inside class B, a.count where
                                    // count is a static field of A gives a null lookup, which
                                    // sends the symbol to the lookup == null branches further
                                    // down.
                                    if (((myAttributes & (long)CPPModifiers.Static) == (long)CPPModifiers.Static || myAttributes == 0) &&
                                               (((MemberAccess)mySymbol.SourceGraph).Target as ThisRef == null && ((CSharpGraph)lookup.SourceGraph).Class!=null && ((CSharpGraph)lookup.SourceGraph).Class.FullName != ((CSharpGraph)mySymbol.SourceGraph).Class.FullName))
                                    {
                                        // Clearing the hit here is what routes the symbol into the
                                        // base-class and derived-class searches below.
                                        lookup = null;
                                    }
                                }
                                else
                                {
                                    // A declarator whose grandparent is not a MemberDecl is
                                    // discarded as well.
                                    lookup = null;
                                }
                            }

                            // A surviving hit outside an assembly scope decides the ids directly;
                            // each else-if alternative that follows requires a null lookup.
                            if (lookup != null && !(targetClass.Scope is AssemblyScope))
                            {
                                //in case of overloading
                                if (lookup is OverloadableDefinition)
                                {
                                    // For a method group the ids are rebuilt from scratch, one
                                    // entry per overload examined, so ids from the earlier
                                    // resolution are lost here.
                                    mySymbol.Definition_Id.Clear();
                                    long attribute;
                                    for (int i = 0; i < ((OverloadableDefinition)lookup).Definitions.Count; i++)
                                    {
                                        // Each overload's source graph is cast to MemberDecl to
                                        // read its modifiers; another node type throws, and the
                                        // inner catch then logs it with Definition_Id already
                                        // cleared.
                                        attribute = (long)((MemberDecl)((OverloadableDefinition)lookup).Definitions[i].SourceGraph).Attributes;

                                        // Taken by non-static, non-override overloads, or by any
                                        // overload when the access and the overload set have the
                                        // same class definition id.
                                        if ((attribute & (long)CPPModifiers.Static) != (long)CPPModifiers.Static &&
                                            (attribute & (long)CPPModifiers.Override) != (long)CPPModifiers.Override ||
                                            (GetClassDefinition(mySymbol) != null && GetClassDefinition(lookup) != null && GetClassDefinition(mySymbol).Id == GetClassDefinition(lookup).Id))
                                        {
                                            mySymbol.AddNewDefinitionID(((OverloadableDefinition)lookup).Definitions[i].Id);
                                            // Instance ids are replaced by a shallow copy of the
                                            // overload set's list only when both resolve to the
                                            // same class definition object, so later edits to one
                                            // list do not change the other.
                                            if (GetClassDefinition(lookup) == GetClassDefinition(mySymbol))
                                            {
                                                mySymbol.Instance_Id.Clear();
                                                mySymbol.Instance_Id = (ArrayList)lookup.Instance_Id.Clone();
                                            }

                                        }
                                        else if (((OverloadableDefinition)lookup).Definitions.Count > 0)
                                        {
                                            //in interface there is methods without modifier
                                            mySymbol.AddNewDefinitionID(((OverloadableDefinition)lookup).Definitions[i].Id);
                                            // Static or override overloads seen from another class
                                            // are added here in the same way, with the same
                                            // conditional copy of instance ids.
                                            if (GetClassDefinition(lookup) == GetClassDefinition(mySymbol))
                                            {
                                                mySymbol.Instance_Id.Clear();
                                                mySymbol.Instance_Id = (ArrayList)lookup.Instance_Id.Clone();
                                            }
                                        }
                                    }

                                    // An empty overload set would leave Definition_Id empty, so
                                    // the symbol then lists its own id as its definition.
                                    if (mySymbol.Definition_Id.Count == 0)
                                        mySymbol.Definition_Id.Add(mySymbol.Id);
                                }
                                else // not overloading
                                {
                                    // A single definition: its ids are copied rather than shared,
                                    // so later edits to this symbol leave the lookup's list
                                    // intact.
                                    mySymbol.Definition_Id = (ArrayList)lookup.Definition_Id.Clone();
                                    //check in the ClassDecl of the MemberAcess if the member is exist , if yes skip the loop.
                                    //in case of in one of the Class-should be a lasso.
                                    HashSet<int> hs = new HashSet<int>();
                                    // Walks from the class containing the access up its base chain
                                    // until it reaches the member's class or runs out of bases.
                                    // Example: access in C, where C derives from B and B from A,
                                    // member declared in A: the walk visits C and B and stops at
                                    // A, leaving classMemberAccess non-null. The set of visited
                                    // ids stops the walk on a repeated class, and that break also
                                    // leaves it non-null.
                                    Definition classMemberAccess = GetClassDefinition(mySymbol);
                                    for (; !(classMemberAccess == null || GetClassDefinition(lookup) == classMemberAccess);
                                        classMemberAccess = GetBaseClassDefinition(classMemberAccess))
                                    {
                                        if (hs.Contains(classMemberAccess.Id)) break;
                                        else hs.Add(classMemberAccess.Id);
                                    }
                                    // An access whose target is an unknown reference is treated as
                                    // coming from outside the member's hierarchy whatever the walk
                                    // found.
                                    if (mySymbol.SourceGraph is MemberAccess && ((MemberAccess)mySymbol.SourceGraph).Target is UnknownReference)
                                    {
                                        classMemberAccess = null;
                                    }
                                    // Own or inherited members take the member's instance ids
                                    // directly.
                                    if (classMemberAccess != null)
                                    {
                                        mySymbol.Instance_Id = (ArrayList)lookup.Instance_Id.Clone();
                                    }
                                    else
                                    {
                                        // From outside the hierarchy, instance ids are copied only
                                        // when the member lies under a public FieldDecl, then
                                        // under a public ConstantDecl; a null ancestor simply
                                        // fails the test.
                                        FieldDecl parentField = (FieldDecl)((CSharpGraph)lookup.SourceGraph).GetAncOfType(typeof(FieldDecl));
                                        if (parentField != null && ((int)parentField.Attributes & (int)CPPModifiers.Public) == (int)CPPModifiers.Public)
                                        {
                                            mySymbol.Instance_Id = (ArrayList)lookup.Instance_Id.Clone();
                                        }
                                        else
                                        {
                                            ConstantDecl parentConst = (ConstantDecl)((CSharpGraph)lookup.SourceGraph).GetAncOfType(typeof(ConstantDecl));
                                            if (parentConst != null && ((int)parentConst.Attributes & (int)CPPModifiers.Public) == (int)CPPModifiers.Public)
                                            {
                                                mySymbol.Instance_Id = (ArrayList)lookup.Instance_Id.Clone();
                                            }
                                            else
                                            {
                                                // For a property, a virtual one extends the search
                                                // to the derived classes of its class, while a
                                                // non-private, non-virtual one is searched up
                                                // through its class's bases.
                                                PropertyDecl parentProp = (PropertyDecl)((CSharpGraph)lookup.SourceGraph).GetAncOfType(typeof(PropertyDecl));
                                                //add for access to inert class property from properties
                                                if ((parentProp != null) && (parentProp.Class != null) && (((int)parentProp.Attributes & (int)CPPModifiers.Virtual) == (int)CPPModifiers.Virtual))
                                                {
                                                    Go2Children((ClassDecl)parentProp.Class, mySymbol);
                                                }
                                                else if ((parentProp != null) && (parentProp.Class != null) && (((int)parentProp.Attributes & (int)CPPModifiers.Private) != (int)CPPModifiers.Private))
                                                {
                                                    // Save, clear, search, restore: Definition_Id is
                                                    // emptied so that after the call it holds only what
                                                    // Go2Fathers added, and the saved list comes back
                                                    // when that search adds nothing. The same pattern
                                                    // recurs in the branches below.
                                                    ArrayList tempIDs = (ArrayList)mySymbol.Definition_Id.Clone();
                                                    mySymbol.Definition_Id.Clear();
                                                    Go2Fathers(parentProp.Class, mySymbol);
                                                    if (mySymbol.Definition_Id.Count == 0)
                                                        mySymbol.Definition_Id = tempIDs;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            else if (lookup == null && target.SourceGraph is ClassDecl && mySymbol.SourceGraph is MemberAccess)
                            {
                                //for access to base class proterty from derived class of MethodInvocation, FieldDecl, Property or MethodDecl(event)
                                ArrayList tempIDs = (ArrayList)mySymbol.Definition_Id.Clone();
                                // Target is itself a class declaration: its bases are searched for
                                // the name, and the earlier ids are kept if the search adds none.
                                mySymbol.Definition_Id.Clear();
                                Go2Fathers((TypeDecl)target.SourceGraph, mySymbol);
                                if (mySymbol.Definition_Id.Count == 0)
                                    mySymbol.Definition_Id = tempIDs;
                            }
                            else if (lookup == null && target.SourceGraph is Declarator && targetClass.SourceGraph is ClassDecl && mySymbol.SourceGraph is MemberAccess)
                            {
                                //for access to a property at a base of a base class of field or property or event (field definition or ref)
                                ArrayList tempIDs = (ArrayList)mySymbol.Definition_Id.Clone();
                                // Target is a declarator whose owning type is a class: bases are
                                // searched first, then Go2Children adds from derived classes on
                                // top of whatever list that left, since nothing is cleared in
                                // between.
                                mySymbol.Definition_Id.Clear();
                                Go2Fathers((TypeDecl)targetClass.SourceGraph, mySymbol);
                                if (mySymbol.Definition_Id.Count == 0)
                                    mySymbol.Definition_Id = tempIDs;

                                //for access to a property of a field or property (definition or ref)
                                Go2Children((ClassDecl)targetClass.SourceGraph, mySymbol);
                            }
                            else if (lookup == null && target.SourceGraph is Declarator && targetClass.SourceGraph is InterfaceDecl && mySymbol.SourceGraph is MemberAccess)
                            {
                                //for access to a property at a base of a base class of field or property or event (field definition or ref)
                                ArrayList tempIDs = (ArrayList)mySymbol.Definition_Id.Clone();
                                // The same base search, for a declarator whose owning type is an
                                // interface.
                                mySymbol.Definition_Id.Clear();
                                Go2Fathers((TypeDecl)targetClass.SourceGraph, mySymbol);
                                if (mySymbol.Definition_Id.Count == 0)
                                    mySymbol.Definition_Id = tempIDs;

                                //for methods of interfaces that were inherented by classes
                                ClassDecl clientMA = new ClassDecl();
                                // Go2Children takes a ClassDecl, so a temporary one is filled with
                                // the interface's parent node, definition id, source graph, name
                                // and both scopes; the interface is reached through its
                                // definition's own source graph.
                                clientMA._father = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph)._father;
                                clientMA.Definition.Id = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.Id;
                                clientMA.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                clientMA.Name = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Name;
                                clientMA.Definition.Scope = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                clientMA.Scope = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Scope;

                                // Runs the derived-type search from the wrapped interface, adding
                                // to the list the base search left.
                                Go2Children(clientMA, mySymbol);
                            }
                            else if (lookup == null && target.SourceGraph is InterfaceDecl && mySymbol.SourceGraph is MemberAccess)
                            {
                                //for access to interface methods or base interface methods from derived class
                                ArrayList tempIDs = (ArrayList)mySymbol.Definition_Id.Clone();
                                // Target is itself an interface: its bases are searched with
                                // Go2Fathers, while the wrapper below is built from targetClass,
                                // which came from the target's type or its single definition id.
                                mySymbol.Definition_Id.Clear();
                                Go2Fathers((TypeDecl)target.SourceGraph, mySymbol);
                                if (mySymbol.Definition_Id.Count == 0)
                                    mySymbol.Definition_Id = tempIDs;
                                //for methods of interfaces that were inherented by classes
                                ClassDecl clientMA = new ClassDecl();
                                clientMA._father = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph)._father;
                                clientMA.Definition.Id = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.Id;
                                clientMA.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                clientMA.Name = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Name;
                                clientMA.Definition.Scope = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                clientMA.Scope = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Scope;

                                Go2Children(clientMA, mySymbol);
                            }

                            // Second stage for method groups whose owning type node is a class,
                            // struct or interface declaration rather than a member access,
                            // declarator or property; it runs in addition to the branches above.
                            if (lookup is OverloadableDefinition && !(targetClass.SourceGraph is MemberAccess) && !(targetClass.SourceGraph is Declarator) && !(targetClass.SourceGraph is PropertyDecl))
                            {
                                OverloadableDefinition classLookup = null;
                                if (targetClass.SourceGraph is ClassDecl)
                                {
                                    // The name is looked up again in the type declaration's own
                                    // scope and treated as an overload set.
                                    classLookup = (OverloadableDefinition)((ClassDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name);
                                    if (classLookup != null && ((ClassDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name) != null)
                                    {
                                        for (int i = 0; i < classLookup.Definitions.Count; i++)
                                        {
                                            myAttributes = (long)((MemberDecl)classLookup.Definitions[i].SourceGraph).Attributes;

                                            // Go2Fathers on the target type runs once for each
                                            // non-private overload whenever the overload set's
                                            // class differs from the access's class, so three
                                            // public overloads reached from another class trigger
                                            // three calls with the same arguments.
                                            if (((myAttributes & (long)CPPModifiers.Private) != (long)CPPModifiers.Private) &&
                                                            GetClassDefinition(classLookup).Id != GetClassDefinition(mySymbol).Id)
                                            {
                                                Go2Fathers((TypeDecl)targetClass.SourceGraph, mySymbol);
                                            }

                                        }

                                    }

                                }
                                else if (targetClass.SourceGraph is StructDecl)
                                {
                                    // The same rule for a struct target.
                                    classLookup = (OverloadableDefinition)((StructDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name);
                                    if (classLookup != null && ((StructDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name) != null)
                                    {
                                        for (int i = 0; i < classLookup.Definitions.Count; i++)
                                        {
                                            myAttributes = (long)((MemberDecl)classLookup.Definitions[i].SourceGraph).Attributes;

                                            if (((myAttributes & (long)CPPModifiers.Private) != (long)CPPModifiers.Private) &&
                                                           GetClassDefinition(classLookup).Id != GetClassDefinition(mySymbol).Id)
                                            {
                                                Go2Fathers((TypeDecl)targetClass.SourceGraph, mySymbol);
                                            }

                                        }
                                    }

                                }
                                else if (targetClass.SourceGraph is InterfaceDecl)
                                {
                                    // For an interface target, each type that GetChildrenList
                                    // returns for the wrapped interface, other than the access's
                                    // own class, is checked for a member of the same name. The
                                    // body does not use i, so it repeats once per overload
                                    // declared in the interface.
                                    classLookup = (OverloadableDefinition)((InterfaceDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name);
                                    if (((InterfaceDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name) != null)
                                    {
                                        for (int i = 0; i < classLookup.Definitions.Count; i++)
                                        {
                                            //add for methods of interfaces that were inherented by classes
                                            ClassDecl clientMA = new ClassDecl();
                                            clientMA._father = ((InterfaceDecl)targetClass.SourceGraph)._father;
                                            clientMA.Definition.Id = ((InterfaceDecl)targetClass.SourceGraph).Definition.Id;
                                            clientMA.Definition.SourceGraph = ((InterfaceDecl)targetClass.SourceGraph).Definition.SourceGraph;
                                            clientMA.Name = ((InterfaceDecl)targetClass.SourceGraph).Name;
                                            clientMA.Definition.Scope = ((InterfaceDecl)targetClass.SourceGraph).Definition.Scope;
                                            clientMA.Scope = ((InterfaceDecl)targetClass.SourceGraph).Scope;
                                            string clientMAFullName = clientMA.FullName;
                                            ArrayList children = GetChildrenList(clientMA);
                                            for (int j = 0; j < children.Count; j++)
                                            {
                                                // The access's own class is skipped, since its
                                                // members were handled by the first stage.
                                                if (GetClassDefinition(mySymbol).Id != ((TypeDecl)children[j]).Definition.Id)
                                                {
                                                    //for interface inheritence
                                                    ClassDecl clientMAOfChild = null;
                                                    if (children[j] is InterfaceDecl)
                                                    {
                                                        // A child that is itself an interface gets its own
                                                        // temporary ClassDecl wrapper; a class child is used
                                                        // as it is.
                                                        clientMAOfChild = new ClassDecl();
                                                        clientMAOfChild._father = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph)._father;
                                                        clientMAOfChild.Definition.Id = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Id;
                                                        clientMAOfChild.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.SourceGraph;
                                                        clientMAOfChild.Name = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Name;
                                                        clientMAOfChild.Definition.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Scope;
                                                        clientMAOfChild.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Scope;
                                                    }
                                                    else
                                                    {
                                                        clientMAOfChild = (ClassDecl)children[j];
                                                    }
                                                    // Looked up in the child's Definition.Scope, which
                                                    // for a wrapper is copied from the interface's
                                                    // definition.
                                                    Definition methodAsChildOfClass = clientMAOfChild.Definition.Scope.Lookup(mySymbol.Name);
                                                    if (methodAsChildOfClass != null)
                                                    {
                                                        if (methodAsChildOfClass is OverloadableDefinition)
                                                        {
                                                            for (int m = 0; m < ((OverloadableDefinition)methodAsChildOfClass).Definitions.Count; m++)
                                                            {
                                                                bool found = false;
                                                                // Linear scan over Definition_Id, whose entries are
                                                                // boxed ints; each overload of the child's member is
                                                                // added only if its id is not already there.
                                                                // Example: with Definition_Id {12} and child
                                                                // overloads 12 and 57, only 57 is added.
                                                                for (int t = 0; t < mySymbol.Definition_Id.Count; t++)
                                                                {
                                                                    if (((OverloadableDefinition)methodAsChildOfClass).Definitions[m].Id == (Int32)mySymbol.Definition_Id[t])
                                                                    {
                                                                        found = true;
                                                                    }
                                                                }

                                                                //add to definition id in interface modifier case
                                                                if (!found)
                                                                {
                                                                    mySymbol.AddNewDefinitionID(((OverloadableDefinition)methodAsChildOfClass).Definitions[m].Id);
                                                                }
                                                            }
                                                        }

                                                        // Runs even when the child's member is not an
                                                        // overload set, continuing the derived-type search
                                                        // from that child.
                                                        Go2Children(clientMAOfChild, mySymbol);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }

                                // Derived classes are searched for class targets unless the access
                                // is written through base, in which case this step is skipped for
                                // it.
                                if (targetClass.SourceGraph is ClassDecl && (mySymbol == null || mySymbol.SourceGraph == null || !(mySymbol.SourceGraph is MemberAccess) || !(((MemberAccess)mySymbol.SourceGraph).Target is BaseRef)))
                                {
                                    classLookup = (OverloadableDefinition)((ClassDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name);
                                    if (((ClassDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name) != null)
                                    {
                                        for (int i = 0; i < classLookup.Definitions.Count; i++)
                                        {
                                            // Every overload that is virtual, override, abstract
                                            // or static triggers one Go2Children call on the
                                            // target class, so several such overloads repeat the
                                            // same call.
                                            myAttributes = (long)((MemberDecl)classLookup.Definitions[i].SourceGraph).Attributes;
                                            if (((myAttributes & (long)CPPModifiers.Virtual) == (long)CPPModifiers.Virtual) ||
                                                ((myAttributes & (long)CPPModifiers.Override) == (long)CPPModifiers.Override) ||
                                                ((myAttributes & (long)CPPModifiers.Abstract) == (long)CPPModifiers.Abstract) ||
                                                ((myAttributes & (long)CPPModifiers.Static) == (long)CPPModifiers.Static))
                                            {
                                                //add for inheritence MemberAccess for derived classes without overriding but extending
                                                Go2Children((ClassDecl)targetClass.SourceGraph, mySymbol);
                                            }
                                        }

                                    }

                                }
                                else if (targetClass.SourceGraph is StructDecl)
                                {
                                    classLookup = (OverloadableDefinition)((StructDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name);
                                    if (((StructDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name) != null)
                                    {
                                        for (int i = 0; i < classLookup.Definitions.Count; i++)
                                        {
                                            myAttributes = (long)((MemberDecl)classLookup.Definitions[i].SourceGraph).Attributes;
                                        }

                                    }

                                }
                                else if (targetClass.SourceGraph is InterfaceDecl)
                                {
                                    // Repeats the interface pass above; the duplicate check keeps
                                    // ids already added there from being added twice, though
                                    // Go2Children runs again for each matching child.
                                    classLookup = (OverloadableDefinition)((InterfaceDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name);
                                    if (((InterfaceDecl)targetClass.SourceGraph).Scope.Lookup(mySymbol.Name) != null)
                                    {
                                        for (int i = 0; i < classLookup.Definitions.Count; i++)
                                        {
                                            //add for methods of interfaces that were inherented by classes
                                            ClassDecl clientMA = new ClassDecl();
                                            clientMA._father = ((InterfaceDecl)targetClass.SourceGraph)._father;
                                            clientMA.Definition.Id = ((InterfaceDecl)targetClass.SourceGraph).Definition.Id;
                                            clientMA.Definition.SourceGraph = ((InterfaceDecl)targetClass.SourceGraph).Definition.SourceGraph;
                                            clientMA.Name = ((InterfaceDecl)targetClass.SourceGraph).Name;
                                            clientMA.Definition.Scope = ((InterfaceDecl)targetClass.SourceGraph).Definition.Scope;
                                            clientMA.Scope = ((InterfaceDecl)targetClass.SourceGraph).Scope;
                                            string clientMAFullName = clientMA.FullName;
                                            ArrayList children = GetChildrenList(clientMA);
                                            for (int j = 0; j < children.Count; j++)
                                            {
                                                if (GetClassDefinition(mySymbol).Id != ((TypeDecl)children[j]).Definition.Id)
                                                {
                                                    //for interface inheritence
                                                    ClassDecl clientMAOfChild = null;
                                                    if (children[j] is InterfaceDecl)
                                                    {
                                                        clientMAOfChild = new ClassDecl();
                                                        clientMAOfChild._father = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph)._father;
                                                        clientMAOfChild.Definition.Id = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Id;
                                                        clientMAOfChild.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.SourceGraph;
                                                        clientMAOfChild.Name = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Name;
                                                        clientMAOfChild.Definition.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Scope;
                                                        clientMAOfChild.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Scope;
                                                    }
                                                    else
                                                    {
                                                        clientMAOfChild = (ClassDecl)children[j];
                                                    }
                                                    Definition methodAsChildOfClass = clientMAOfChild.Definition.Scope.Lookup(mySymbol.Name);
                                                    if (methodAsChildOfClass != null)
                                                    {
                                                        if (methodAsChildOfClass is OverloadableDefinition)
                                                        {
                                                            for (int m = 0; m < ((OverloadableDefinition)methodAsChildOfClass).Definitions.Count; m++)
                                                            {
                                                                bool found = false;
                                                                for (int t = 0; t < mySymbol.Definition_Id.Count; t++)
                                                                {
                                                                    if (((OverloadableDefinition)methodAsChildOfClass).Definitions[m].Id == (Int32)mySymbol.Definition_Id[t])
                                                                    {
                                                                        found = true;
                                                                    }
                                                                }

                                                                //add to definition id in interface modifier case
                                                                if (!found)
                                                                {
                                                                    mySymbol.AddNewDefinitionID(((OverloadableDefinition)methodAsChildOfClass).Definitions[m].Id);
                                                                }
                                                            }
                                                        }

                                                        Go2Children(clientMAOfChild, mySymbol);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }

                            else if (lookup == null && mySymbol.SourceGraph != null)
                            {
                                // No member was found by simple name and the second stage did not
                                // apply, so the lookup is retried with the access node's full name
                                // in the owning class scope.
                                lookup = targetClass.Scope.Lookup(((CSharpGraph)mySymbol.SourceGraph).FullName);

                                // The lookup's list is assigned by reference, so from here on this
                                // symbol and the lookup share one Definition_Id list.
                                if (lookup != null && lookup.Definition_Id != null)
                                    mySymbol.Definition_Id = lookup.Definition_Id;
                                else if (lookup == null && targetClass != null)
                                {
                                    // Fallback by name: the ids registered under this simple name
                                    // are scanned, and only ids greater than this symbol's own are
                                    // considered.
                                    ArrayList found = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[mySymbol.Name];

                                    if (found != null)
                                    {
                                        for (int j = 0; j < found.Count; j++)
                                        {
                                            int defId = (int)found[j];
                                            if (mySymbol.Id < defId)
                                            {
                                                var def = (Definition)GeneralAST.AllSymbols[defId];
                                                // A candidate counts only if it is a member access
                                                // whose target is a declaration with the same
                                                // definition id as this access's target. Example:
                                                // symbol 40 for p.x found nothing, and symbol 55,
                                                // also p.x on the same p, qualifies, so symbol 40
                                                // takes 55's lists. The lists are shared, not
                                                // copied, and a later match overwrites an earlier
                                                // one.
                                                if (def != null && def.SourceGraph != null && def.SourceGraph is MemberAccess && ((MemberAccess)def.SourceGraph).Target != null && ((MemberAccess)def.SourceGraph).Target is IDeclaration)
                                                {
                                                    IDeclaration dec = ((MemberAccess)def.SourceGraph).Target as IDeclaration;
                                                    if (((MemberAccess)mySymbol.SourceGraph).Target is IDeclaration && dec.Definition.Id == ((IDeclaration)((MemberAccess)mySymbol.SourceGraph).Target).Definition.Id)
                                                    {
                                                        mySymbol.Definition_Id = def.Definition_Id;
                                                        mySymbol.Instance_Id = def.Instance_Id;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #endregion


                        #region Unknow MethodInvokeExpr MethodRef Event Definition Id

                        else if (mySymbol.SourceGraph is UnknownReference)
                        {
                            // Unknown reference: the symbol's own node is the reference, and the
                            // class is taken from the definition it carries.
                            UnknownReference target = (UnknownReference)mySymbol.SourceGraph;
                            Definition classTarget = GetClassDefinition(target.Definition);
                            if (classTarget != null)
                            {
                                // The name is looked up in that class's scope to find the member
                                // the reference stands for.
                                Definition lookup = classTarget.Scope.Lookup(mySymbol.Name);
                                if (lookup != null)
                                {
                                    // Instance ids are copied only when the first definition ids
                                    // of the lookup and of the symbol agree; an empty list on
                                    // either side throws, and the inner catch logs it and moves to
                                    // the next symbol.
                                    if ((int)lookup.Definition_Id[0] == (int)mySymbol.Definition_Id[0])
                                    {
                                        mySymbol.Instance_Id = (ArrayList)lookup.Instance_Id.Clone();
                                    }
                                }
                            }

                            if (mySymbol.SourceGraph != null)
                            {
                                UnknownReference myUnknownExpr = mySymbol.SourceGraph as UnknownReference;
                                // When the unknown reference is the method name under a MethodRef
                                // inside a MethodInvokeExpr, within a class declaration,
                                // Go2Children also runs from that class.
                                if (myUnknownExpr != null && myUnknownExpr._father != null && myUnknownExpr._father is MethodRef && myUnknownExpr._father._father != null
                                    && myUnknownExpr._father._father is MethodInvokeExpr && myUnknownExpr.Class != null && myUnknownExpr.Class is ClassDecl)
                                {
                                    Go2Children((ClassDecl)((CSharpGraph)mySymbol.SourceGraph).Class, mySymbol);
                                }
                            }

                        }

                        #endregion

                    }
                    catch (Exception e)
                    {
                        // Per-symbol failures are logged and the loop continues; ids changed
                        // before the throw, including lists already cleared, stay as they are.
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }

                #endregion

            }
            catch (Exception e)
            {
                // Reached only for failures outside the per-symbol try; symbols after that point
                // are not processed.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            finally
            {
                // Runs whether the pass finished or failed, pairing with the entry line written at
                // the start.
                Log.Write("Wxit PostResolve1");
            }
        }

        #endregion

    }
}
