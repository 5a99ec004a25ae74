/*
 * Runs a refinement pass over every symbol in the symbol table, and only when the engine's
 * QWhaleDebug flag is set. The pass re-resolves member accesses and unknown references so that
 * each symbol's Definition_Id and Instance_Id lists point at the members the access can reach. For
 * a member access it finds the target's definition and picks a class definition from the target's
 * type or its single definition id. It then looks the member name up in that class scope, filters
 * by access attributes, and either copies ids from the found definition or calls Go2Fathers and
 * Go2Children, which add ids to the symbol's Definition_Id. Each symbol is handled inside its own
 * try/catch and advances Configuration.System_Phase by one step, so a failing symbol is logged and
 * the loop goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using BelvelioApp;
using System.Reflection;
namespace Belvelio.CSParserToDom
{
	public partial class CSAST : ParserToDom.IAST
	{
        #region Post Resolve 1

        /// <summary>
        /// Needs SymbolTable and GeneralAST.AllSymbols to be filled, because it indexes AllSymbols
        /// by the ids stored on definitions and types. It works only by changing the Definition_Id
        /// and Instance_Id lists of existing symbols. It returns nothing and creates no symbols.
        /// </summary>
        private void PostResolve1()
        {
            // When the flag is false the method returns at once, and no symbol lists change.
            if (Configuration.Engine.QWhaleDebug)
            {
                try
                {
                    Log.Write("Enter PostResolve1");
                    // Holds the attribute bits of whichever member is being tested at the moment.
                    // The branches below reuse it, and each test masks it with a MemberAttributes
                    // value cast to int.
                    long memberAtti = 0;
                // The stage is sized to the symbol count so that one NextStep per symbol fills it
                // exactly. For example, 200 symbols give a stage of 200 steps.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);

                foreach (Definition symbol in SymbolTable)
                {
                        // A failure while handling one symbol, such as a failed cast to MemberDecl
                        // or OverloadableDefinition, is caught below. The enumeration then
                        // continues with the next symbol instead of ending the whole pass.
                        try
                        {
                        // The step is taken before any test, so symbols that are skipped by a
                        // continue or match no branch still advance the progress count.
                        Configuration.System_Phase.NextStep();
                        // Handles expressions of the form target.member. Only these symbols have a
                        // target whose type decides which class scope the member name is searched
                        // in.
                        if (symbol.SourceGraph is MemberAccess)
                        {
                            // Resolves the expression to the left of the dot. A null result means
                            // there is nothing to search in, and the symbol keeps the lists it
                            // already has.
                            Definition target_def = GetTargetDefinition(symbol);
                            if (target_def != null)
                            {
                                Definition class_def = null;


                                // Chooses the class to search. The declared type of the target
                                // comes first; if there is none, the target's one resolved
                                // definition is used. When the target has zero or several
                                // definition ids, for example [12, 40], the choice is ambiguous
                                // and the symbol is skipped with its lists unchanged.
                                if (target_def.Type != null)
                                {
                                    class_def = (Definition)GeneralAST.AllSymbols[target_def.Type.Definition.Id];
                                }
                                else if (target_def.Definition_Id.Count == 1)
                                {
                                    class_def = (Definition)GeneralAST.AllSymbols[target_def.Definition_Id[0]];
                                }
                                else
                                {
                                    continue;
                                }
                                // First lookup: the member name in the chosen class's own scope. A
                                // null here starts the fallback search below.
                                Definition lookup_def = (Definition)class_def.Scope.Lookup(symbol.Name);
                                // Fallback lookup: when the class scope has no such member, the
                                // name is searched in the scope of the definition that class_def's
                                // own TypeRef points at. This only happens when that reference and
                                // its scope both exist.
                                if (lookup_def == null && class_def != null)
                                {
                                    TypeRef ref_t = class_def.Type as TypeRef;
                                    if (ref_t != null && ref_t.Definition != null && ref_t.Definition.Scope != null)
                                    {
                                        lookup_def = (Definition)ref_t.Definition.Scope.Lookup(symbol.Name);
                                    }
                                }

                                // Access filter, applied only to members declared in source, not
                                // assembly scope, through a Declarator. It decides whether the
                                // found member may stay as the resolution, or whether lookup_def
                                // is dropped so the later fallback branches run instead.
                                if (!(class_def.Scope is AssemblyScope) && lookup_def != null && lookup_def.SourceGraph is Declarator)
                                {

                                    Declarator decl = (Declarator)lookup_def.SourceGraph;
                                    // The declarator's grandparent must be a MemberDecl to read
                                    // access attributes from it. Any other shape drops lookup_def.
                                    if (decl != null && decl.p_father != null && decl.p_father._father is MemberDecl)
                                    {

                                        memberAtti = (int)((MemberDecl)decl.p_father._father).Attributes;
                                        // Protected members, and members with no attribute bits at
                                        // all (0), are kept only in two cases: when accessed
                                        // through this, or when accessed from the class that
                                        // declares them. For example, memberAtti 0 with other.x,
                                        // used in class B for an x declared in A, sets lookup_def
                                        // to null.
                                        if ((memberAtti & (int)MemberAttributes.Protected) == (int)MemberAttributes.Protected || memberAtti == 0)
                                        {
                                            if (!(((MemberAccess)symbol.SourceGraph).Target is ThisRef) && ((CSharpGraph)lookup_def.SourceGraph).Class != null && ((CSharpGraph)lookup_def.SourceGraph).Class.FullName != ((CSharpGraph)symbol.SourceGraph).Class.FullName)
                                            {
                                                lookup_def = null;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lookup_def = null;
                                    }

                                   
                                }
                                // From here, a member that was found and is declared in source
                                // replaces the symbol's resolution. Overload sets and single
                                // definitions are handled separately.
                                if (lookup_def != null && !(class_def.Scope is AssemblyScope))
                               {
                                    // For an overload set the symbol's Definition_Id is rebuilt
                                    // from scratch out of the overloads. It is not merged with the
                                    // ids the symbol already had.
                                    if (lookup_def is OverloadableDefinition)
                                    {
                                        symbol.Definition_Id.Clear();
                                        for (int o = 0; o < ((OverloadableDefinition)lookup_def).Definitions.Count; o++)
                                        {
                                            memberAtti = (int)((MemberDecl)((OverloadableDefinition)lookup_def).Definitions[o].SourceGraph).Attributes;

                                            // An overload qualifies when it is neither protected
                                            // nor private, or when the symbol and the overload set
                                            // belong to the same class by definition id. Each
                                            // qualifying overload id is appended in order.
                                            if ((memberAtti & (int)MemberAttributes.Protected) != (int)MemberAttributes.Protected && (memberAtti & (int)MemberAttributes.Private) != (int)MemberAttributes.Private
                                                || GetClassDefinition(symbol) != null && GetClassDefinition(lookup_def) != null && GetClassDefinition(symbol).Id == GetClassDefinition(lookup_def).Id)
                                            {
                                                symbol.AddNewDefinitionID(((OverloadableDefinition)lookup_def).Definitions[o].Id);
                                                // When the declaring class is also the symbol's own
                                                // class, the symbol takes a copy of the lookup's
                                                // instance ids in place of its own.
                                                if (GetClassDefinition(lookup_def) == GetClassDefinition(symbol))
                                                {
                                                    symbol.Instance_Id.Clear();
                                                    symbol.Instance_Id = (ArrayList)lookup_def.Instance_Id.Clone();
                                                }
                                            }
                                            else if (((OverloadableDefinition)lookup_def).Definitions.Count > 0)
                                            {
                                                symbol.AddNewDefinitionID(((OverloadableDefinition)lookup_def).Definitions[o].Id);
                                                if (GetClassDefinition(lookup_def) == GetClassDefinition(symbol))
                                                {
                                                    symbol.Instance_Id.Clear();
                                                    symbol.Instance_Id = (ArrayList)lookup_def.Instance_Id.Clone();
                                                }
                                            }
                                        }
                                        // If no overload was added, the symbol is made to resolve
                                        // to itself, so Definition_Id never ends up empty after
                                        // the Clear above.
                                        if (symbol.Definition_Id.Count == 0)
                                        {
                                            symbol.Definition_Id.Add(symbol.Id);
                                        }
                                    }
                                    else
                                    {
                                        // A single definition: its id list is cloned, so that
                                        // later changes to the symbol's list do not change the
                                        // lookup definition's list.
                                        symbol.Definition_Id = (ArrayList)lookup_def.Definition_Id.Clone();

                                        // Walks up from the symbol's class through its bases until
                                        // it reaches the class that declares lookup_def. The set
                                        // stops the walk if a class id repeats in a cyclic chain.
                                        // A non-null baseClass afterwards means the declaring
                                        // class was found. For example, with C : B : A and the
                                        // member in A, the walk visits C and B and stops at A.
                                        HashSet<int> collected_bases = new HashSet<int>();
                                        Definition baseClass = GetClassDefinition(symbol);
                                        while (baseClass != null && GetClassDefinition(lookup_def) != baseClass)
                                        {
                                            if (collected_bases.Contains(baseClass.Id))
                                                break;
                                            collected_bases.Add(baseClass.Id);

                                            baseClass = GetBaseClassDefinition(baseClass);
                                        }
                                        if (symbol.SourceGraph is MemberAccess)
                                        {
                                            MemberAccess ma = (MemberAccess)symbol.SourceGraph;
                                            // A target that is itself an unknown reference is
                                            // always treated as not found in the chain. It goes
                                            // through the constant and property handling below.
                                            if (ma.Target is UnknownReference)
                                            {
                                                baseClass = null;
                                            }
                                        }

                                        // The member is inherited along the symbol's own class
                                        // chain, so the symbol shares the declaration's instance
                                        // ids as a copy.
                                        if (baseClass != null)
                                        {
                                            symbol.Instance_Id = (ArrayList)lookup_def.Instance_Id.Clone();

                                        }
                                        else
                                        {

                                            // Const fields take the lookup's instance ids and end
                                            // this symbol's processing with continue. That skips
                                            // the property handling and the overload pass further
                                            // down.
                                            FieldDecl field_decl = (FieldDecl)((CSharpGraph)lookup_def.SourceGraph).GetAncOfType(typeof(FieldDecl));
                                            if (field_decl != null && (field_decl.Attributes & MemberAttributes.Const) == MemberAttributes.Const)
                                            {
                                                symbol.Instance_Id = (ArrayList)lookup_def.Instance_Id.Clone();
                                               continue;
                                            }

                                            // The same early finish applies to members declared
                                            // through ConstantDecl that carry the Const bit.
                                            ConstantDecl constant_field_decl = (ConstantDecl)((CSharpGraph)lookup_def.SourceGraph).GetAncOfType(typeof(ConstantDecl));
                                            if (constant_field_decl != null && (constant_field_decl.Attributes & MemberAttributes.Const) == MemberAttributes.Const)
                                            {
                                                symbol.Instance_Id = (ArrayList)lookup_def.Instance_Id.Clone();
                                                continue;

                                            }

                                            // Properties decide how far the hierarchy is searched.
                                            // A static property adds ids from the declaring class
                                            // downward. A non-abstract instance property rebuilds
                                            // the list from the declaring class's ancestors.
                                            // Abstract properties keep the ids copied above.
                                            PropertyDecl prop_decl = (PropertyDecl)((CSharpGraph)lookup_def.SourceGraph).GetAncOfType(typeof(PropertyDecl));

                                            if (prop_decl != null && prop_decl.Class != null && (prop_decl.Attributes &  MemberAttributes.Static) == MemberAttributes.Static)
                                            {
                                                Go2Children((ClassDecl)prop_decl.Class, symbol);
                                            }
                                            else if (prop_decl != null && prop_decl.Class != null && (prop_decl.Attributes & MemberAttributes.Abstract) != MemberAttributes.Abstract)
                                            {
                                                // The ids are saved before clearing so they can be
                                                // restored if Go2Fathers adds nothing. This way the
                                                // symbol never loses its earlier resolution.
                                                ArrayList defenList = (ArrayList)symbol.Definition_Id.Clone();
                                                symbol.Definition_Id.Clear();
                                                Go2Fathers(prop_decl.Class, symbol);
                                                if (symbol.Definition_Id.Count == 0)
                                                {
                                                    symbol.Definition_Id = defenList;
                                                }

                                            }



                                        }
                                    }
                                }
                                else if (lookup_def == null && target_def.SourceGraph is ClassDecl && symbol.SourceGraph is MemberAccess)
                                {
                                    // Nothing was found and the target is a class name itself, as
                                    // in A.M. The ids are recomputed from that class's ancestors,
                                    // and the saved list is restored if the result is empty.
                                    ArrayList defs = (ArrayList)symbol.Definition_Id.Clone();
                                    symbol.Definition_Id.Clear();
                                    Go2Fathers((TypeDecl)target_def.SourceGraph, symbol);
                                    if (symbol.Definition_Id.Count == 0)
                                    {
                                        symbol.Definition_Id = defs;
                                    }
                                }
                                else if (lookup_def == null && target_def.SourceGraph is Declarator && class_def.SourceGraph is ClassDecl && symbol.SourceGraph is MemberAccess)
                                {
                                    // Nothing was found and the target is a variable of class
                                    // type. Ancestors of the class are searched first, with the
                                    // same restore-if-empty rule. Then descendants are added
                                    // through Go2Children.
                                    ArrayList defs = (ArrayList)symbol.Definition_Id.Clone();
                                    symbol.Definition_Id.Clear();
                                    Go2Fathers((TypeDecl)class_def.SourceGraph, symbol);
                                    if (symbol.Definition_Id.Count == 0)
                                    {
                                        symbol.Definition_Id = defs;
                                    }
                                    Go2Children((ClassDecl)class_def.SourceGraph, symbol);


                                }
                                else if (lookup_def == null && target_def.SourceGraph is Declarator && class_def.SourceGraph is InterfaceDecl && symbol.SourceGraph is MemberAccess)
                                {
                                    // Nothing was found and the target variable has an interface
                                    // type. Ancestors are searched with the restore-if-empty rule,
                                    // and then classes derived from the interface are searched.
                                    ArrayList defs = (ArrayList)symbol.Definition_Id.Clone();
                                    symbol.Definition_Id.Clear();
                                    Go2Fathers((TypeDecl)class_def.SourceGraph, symbol);
                                    if (symbol.Definition_Id.Count == 0)
                                    {
                                        symbol.Definition_Id = defs;
                                    }

                                    // Go2Children takes a ClassDecl, so a new one is built that
                                    // carries the interface declaration's parent, definition id,
                                    // source graph, name and both scopes. The walk then starts
                                    // from the interface's place in the tree.
                                    ClassDecl inter = new ClassDecl();
                                    inter._father = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph)._father;
                                    inter.Definition.Id = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Definition.Id;
                                    inter.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                    inter.Name = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Name;
                                    inter.Definition.Scope = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                    inter.Scope = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Scope;

                                    Go2Children((ClassDecl)inter, symbol);
                                }
                                else if (lookup_def == null && target_def.SourceGraph is InterfaceDecl && symbol.SourceGraph is MemberAccess)
                                {
                                    // Nothing was found and the target is an interface name
                                    // itself. The same ancestor search, restore rule and child
                                    // walk are used, with the ClassDecl copy built from
                                    // class_def's declaration.
                                    ArrayList defs = (ArrayList)symbol.Definition_Id.Clone();
                                    symbol.Definition_Id.Clear();
                                    Go2Fathers((TypeDecl)target_def.SourceGraph, symbol);
                                    if (symbol.Definition_Id.Count == 0)
                                    {
                                        symbol.Definition_Id = defs;
                                    }

                                    ClassDecl inter = new ClassDecl();
                                    inter._father = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph)._father;
                                    inter.Definition.Id = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Definition.Id;
                                    inter.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                    inter.Name = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Name;
                                    inter.Definition.Scope = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                    inter.Scope = ((InterfaceDecl)((TypeDecl)class_def.SourceGraph).Definition.SourceGraph).Scope;

                                    Go2Children((ClassDecl)inter, symbol);

                                }
                                // Second pass for overload sets whose class definition is a type
                                // declaration, not a member access, declarator or property. It
                                // widens the ids to members that dispatch could reach elsewhere in
                                // the hierarchy.
                                if (lookup_def is OverloadableDefinition && !(class_def.SourceGraph is MemberAccess) && !(class_def.SourceGraph is Declarator) && !(class_def.SourceGraph is PropertyDecl))
                                {
                                    if (class_def.SourceGraph is ClassDecl)
                                    {

                                        // For a class, each non-abstract overload whose owner
                                        // differs from the symbol's class triggers a search of the
                                        // class's ancestors. Go2Fathers runs once per overload
                                        // that qualifies.
                                        Definition temp = (Definition)((ClassDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name);
                                        if (temp != null && ((ClassDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name) != null)
                                        {
                                            for (int i = 0; i < ((OverloadableDefinition)temp).Definitions.Count; i++)
                                            {
                                                memberAtti = (int)((MemberDecl)((OverloadableDefinition)temp).Definitions[i].SourceGraph).Attributes;
                                                if ((memberAtti & (int)MemberAttributes.Abstract) != (int)MemberAttributes.Abstract &&
                                                    GetClassDefinition(temp).Id != GetClassDefinition(symbol).Id)
                                                {
                                                    Go2Fathers((TypeDecl)class_def.SourceGraph, symbol);
                                                }
                                            }
                                        }

                                    }
                                    else if (class_def.SourceGraph is StructDecl)
                                    {

                                        // Structs follow the same rule as classes: each
                                        // non-abstract overload owned by another type triggers
                                        // Go2Fathers on the struct.
                                        Definition temp = (Definition)((StructDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name);
                                        if (temp != null && ((StructDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name) != null)
                                        {
                                            for (int i = 0; i < ((OverloadableDefinition)temp).Definitions.Count; i++)
                                            {
                                                memberAtti = (int)((MemberDecl)((OverloadableDefinition)temp).Definitions[i].SourceGraph).Attributes;
                                                if ((memberAtti & (int)MemberAttributes.Abstract) != (int)MemberAttributes.Abstract &&
                                                    GetClassDefinition(temp).Id != GetClassDefinition(symbol).Id)
                                                {
                                                    Go2Fathers((TypeDecl)class_def.SourceGraph, symbol);
                                                }
                                            }
                                        }
                                    }
                                    else if (class_def.SourceGraph is InterfaceDecl)
                                    {
                                        // For an interface, each overload builds a ClassDecl copy
                                        // of the interface, gets its derived classes, and adds
                                        // from each class other than the symbol's own the ids of
                                        // its members with the same name.
                                        Definition temp = (Definition)((InterfaceDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name);
                                        if (((InterfaceDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name) != null)
                                        {
                                            for (int i = 0; i < ((OverloadableDefinition)temp).Definitions.Count; i++)
                                            {
                                                ClassDecl inter = new ClassDecl();
                                                inter._father = ((InterfaceDecl)class_def.SourceGraph)._father;
                                                inter.Definition.Id = ((InterfaceDecl)class_def.SourceGraph).Definition.Id;
                                                inter.Definition.SourceGraph = ((InterfaceDecl)class_def.SourceGraph).Definition.SourceGraph;
                                                inter.Name = ((InterfaceDecl)class_def.SourceGraph).Name;
                                                inter.Definition.Scope = ((InterfaceDecl)class_def.SourceGraph).Definition.Scope;
                                                inter.Scope = ((InterfaceDecl)class_def.SourceGraph).Scope;

                                                string cname = inter.FullName;

                                                ArrayList clist = GetChildrenList(inter);

                                                for (int j = 0; j < clist.Count; j++)
                                                {
                                                    // The symbol's own class is skipped, because its
                                                    // members are already covered by the lookup above.
                                                    if (GetClassDefinition(symbol).Id != ((ClassDecl)clist[j]).Definition.Id)
                                                    {
                                                        ClassDecl defcls = (ClassDecl)clist[j];
                                                        Definition def = (Definition)defcls.Definition.Scope.Lookup(symbol.Name);
                                                        if (def != null)
                                                        {
                                                            if (def is OverloadableDefinition)
                                                            {
                                                                for (int m = 0; m < ((OverloadableDefinition)def).Definitions.Count; m++)
                                                                {
                                                                    // Linear duplicate check, so an overload id is
                                                                    // appended only once. For example, if Definition_Id
                                                                    // is [7, 9] and the derived class offers 9 and 11,
                                                                    // only 11 is added.
                                                                    bool isExsit = false;
                                                                    for (int n = 0; n < symbol.Definition_Id.Count; n++)
                                                                    {
                                                                        if (((OverloadableDefinition)def).Definitions[m].Id == (int)symbol.Definition_Id[n])
                                                                        {
                                                                            isExsit = true;
                                                                        }
                                                                    }
                                                                    if (!isExsit)
                                                                        symbol.AddNewDefinitionID(((OverloadableDefinition)def).Definitions[m].Id);
                                                                }

                                                            }

                                                            // After its ids are merged, each derived class that
                                                            // has the member is also searched downward, so
                                                            // deeper implementations are included.
                                                            Go2Children((ClassDecl)defcls, symbol);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }


                                    // Virtual dispatch widening for classes. Each overload that is
                                    // not static, private or final adds ids from the class's
                                    // descendants through Go2Children, once per qualifying
                                    // overload.
                                    if (class_def.SourceGraph is ClassDecl)
                                    {

                                        // A call through base is left alone, because base.M()
                                        // binds to the base member and cannot reach overrides in
                                        // derived classes.
                                        if (symbol == null || symbol.SourceGraph == null || !(symbol.SourceGraph is MemberAccess) || !(((MemberAccess)symbol.SourceGraph).Target is BaseRef))
                                        {
                                            Definition temp = (Definition)((ClassDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name);
                                            if (((ClassDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name) != null)
                                            {
                                                for (int i = 0; i < ((OverloadableDefinition)temp).Definitions.Count; i++)
                                                {

                                                    memberAtti = (int)((MemberDecl)((OverloadableDefinition)temp).Definitions[i].SourceGraph).Attributes;

                                                    if ((memberAtti & (int)MemberAttributes.Static) != (int)MemberAttributes.Static
                                                         && (memberAtti & (int)MemberAttributes.Private) != (int)MemberAttributes.Private
                                                         && (memberAtti & (int)MemberAttributes.Final) != (int)MemberAttributes.Final)
                                                    {
                                                        Go2Children((ClassDecl)class_def.SourceGraph, symbol);
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    else if (class_def.SourceGraph is StructDecl)
                                    {

                                        Definition temp = (Definition)((StructDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name);
                                        if (((StructDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name) != null)
                                        {
                                            for (int i = 0; i < ((OverloadableDefinition)temp).Definitions.Count; i++)
                                            {
                                                memberAtti = (int)((MemberDecl)((OverloadableDefinition)temp).Definitions[i].SourceGraph).Attributes;

                                                if ((memberAtti & (int)MemberAttributes.Static) != (int)MemberAttributes.Static &&
                                                (memberAtti & (int)MemberAttributes.Private) != (int)MemberAttributes.Private)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    else if (class_def.SourceGraph is InterfaceDecl)
                                    {

                                        // Interfaces repeat the derived-class merge from the first
                                        // pass, so the ids of implementing members are present
                                        // even when the first pass did not reach this interface.
                                        Definition temp = (Definition)((InterfaceDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name);
                                        if (((InterfaceDecl)class_def.SourceGraph).Scope.Lookup(symbol.Name) != null)
                                        {
                                            for (int i = 0; i < ((OverloadableDefinition)temp).Definitions.Count; i++)
                                            {
                                                ClassDecl inter = new ClassDecl();
                                                inter._father = ((InterfaceDecl)class_def.SourceGraph)._father;
                                                inter.Definition.Id = ((InterfaceDecl)class_def.SourceGraph).Definition.Id;
                                                inter.Definition.SourceGraph = ((InterfaceDecl)class_def.SourceGraph).Definition.SourceGraph;
                                                inter.Name = ((InterfaceDecl)class_def.SourceGraph).Name;
                                                inter.Definition.Scope = ((InterfaceDecl)class_def.SourceGraph).Definition.Scope;
                                                inter.Scope = ((InterfaceDecl)class_def.SourceGraph).Scope;

                                                string cname = inter.FullName;

                                                ArrayList clist = GetChildrenList(inter);

                                                for (int j = 0; j < clist.Count; j++)
                                                {
                                                    if (GetClassDefinition(symbol).Id != ((ClassDecl)clist[j]).Definition.Id)
                                                    {
                                                        ClassDecl defcls = (ClassDecl)clist[j];
                                                        Definition def = (Definition)defcls.Definition.Scope.Lookup(symbol.Name);
                                                        if (def != null)
                                                        {
                                                            if (def is OverloadableDefinition)
                                                            {
                                                                for (int m = 0; m < ((OverloadableDefinition)def).Definitions.Count; m++)
                                                                {
                                                                    bool isExsit = false;
                                                                    for (int n = 0; n < symbol.Definition_Id.Count; n++)
                                                                    {
                                                                        if (((OverloadableDefinition)def).Definitions[m].Id == (int)symbol.Definition_Id[n])
                                                                        {
                                                                            isExsit = true;
                                                                        }
                                                                    }
                                                                    if (!isExsit)
                                                                        symbol.AddNewDefinitionID(((OverloadableDefinition)def).Definitions[m].Id);
                                                                }

                                                            }
                                                            Go2Children((ClassDecl)defcls, symbol);
                                                        }
                                                    }
                                                }

                                            }
                                        }

                                    }
                                }
                                else if (lookup_def == null && symbol.SourceGraph != null)
                                {

                                    // No member was found in any scope. The symbol's full name is
                                    // tried in the class scope, and on success the found
                                    // definition's id list becomes the symbol's list.
                                    lookup_def = (Definition)class_def.Scope.Lookup(((CSharpGraph)symbol.SourceGraph).FullName);
                                    if (lookup_def != null && lookup_def.Definition_Id != null)
                                    {
                                       symbol.Definition_Id = lookup_def.Definition_Id;
                                    }
                                    else if (lookup_def == null && class_def != null)
                                    {
                                        // Last resort: other symbols with the same first name and
                                        // a higher id than this one are scanned. A symbol whose
                                        // member access targets a declaration with the same
                                        // definition id gives both its lists. When several match,
                                        // the last one in the list wins. For example, with symbol
                                        // 30 and candidates [10, 31, 45], 10 is ignored, and if
                                        // both 31 and 45 match, 45's lists remain.
                                        ArrayList defs = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[symbol.Name];
                                        if (defs != null)
                                        {
                                            for (int i = 0; i < defs.Count; i++)
                                            {
                                                int defId = (int)defs[i];
                                                if (symbol.Id < defId) //no back reference
                                                {
                                                    Definition defdef = (Definition)GeneralAST.AllSymbols[defId];
                                                    if (defdef != null && defdef.SourceGraph != null && defdef.SourceGraph is MemberAccess && ((MemberAccess)defdef.SourceGraph).Target != null && ((MemberAccess)defdef.SourceGraph).Target is IDeclaration)
                                                    {
                                                        IDeclaration decl = ((MemberAccess)defdef.SourceGraph).Target as IDeclaration;
                                                        if (decl.Definition.Id == ((IDeclaration)((MemberAccess)symbol.SourceGraph).Target).Definition.Id)
                                                        {
                                                            symbol.Definition_Id = defdef.Definition_Id;
                                                            symbol.Instance_Id = defdef.Instance_Id;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (symbol.SourceGraph is UnknownReference)
                        {
                            // A bare name that was not resolved in a member access. Its class
                            // definition is found through the definition the reference already
                            // points at.
                            UnknownReference ref_symbol = (UnknownReference)symbol.SourceGraph;
                            Definition classref_def = GetClassDefinition((Definition)ref_symbol.Definition);
                            if (classref_def != null)
                            {
                                // Without a scope there is nothing to search. The case is only
                                // logged with the symbol name and source position, and the
                                // symbol's lists stay unchanged.
                                if (classref_def.Scope == null)
                                {
                                    Log.Write("tested scope for class definition of " + symbol.FullName + " in " + ref_symbol.LinePragma);
                                }
                                else
                                {
                                    Definition lookup_def = (Definition)classref_def.Scope.Lookup(symbol.Name);
                                    // Instance ids are copied only when the class-scope lookup
                                    // agrees with the symbol on its first definition id. This
                                    // confirms that both refer to the same member before they
                                    // share instances.
                                    if (lookup_def != null && (int)lookup_def.Definition_Id[0] == (int)symbol.Definition_Id[0])
                                    {
                                        symbol.Instance_Id = (ArrayList)lookup_def.Instance_Id.Clone();
                                    }
                                }
                            }
                                
                            if (symbol.SourceGraph != null)
                            {
                                // A bare name used as the method in a call, with a MethodRef
                                // parent and a MethodInvokeExpr grandparent, inside a class. The
                                // enclosing class's descendants are searched so that overriding
                                // methods are added.
                                UnknownReference unkRef0 = symbol.SourceGraph as UnknownReference;
                                if (unkRef0 != null && unkRef0._father != null)
                                {
                                    if (unkRef0._father is MethodRef)
                                    {
                                        if (unkRef0._father._father != null && unkRef0._father._father is MethodInvokeExpr)
                                        {
                                            if (unkRef0.Class != null && unkRef0.Class is ClassDecl)
                                            {

                                                Go2Children((ClassDecl)((CSharpGraph)symbol.SourceGraph).Class, symbol);

                                            }
                                        }
                                    }

                                }
                            }
                        }

                    }
                        catch(Exception e)
                        {
                            // Logs the method name and exception for this symbol only. The foreach
                            // then continues with the next symbol.
                            Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                        // Catches failures outside the per-symbol handler, such as in stage setup
                        // or the enumeration itself, which end the pass early.
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                }
                finally
                {
                // Runs whenever the debug gate was passed, even after an exception. The closing
                // log line therefore always pairs with the opening one.
                Log.Write("Wxit PostResolve1");
                }
            }
        }

        #endregion
  }
}
