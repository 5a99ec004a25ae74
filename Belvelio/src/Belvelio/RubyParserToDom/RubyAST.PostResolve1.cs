/*
 * Runs a second pass over every definition in RubyAST.SymbolTable after name resolution and
 * rewrites its Definition_Id and Instance_Id lists so that member accesses and unknown references
 * point at every declaration they can reach. For a MemberAccess it finds the target's class, looks
 * the member name up there, and widens or narrows the result. It widens through base types
 * (Go2Fathers), derived types and implementers (Go2Children, GetChildrenList), or a name-based
 * search of GeneralAST.AllSymbolsIDByFirstName. Interfaces are wrapped in throwaway ClassDecl
 * objects so they can be passed to the class-based walkers. Progress is reported to
 * Configuration.System_Phase one step per definition, and a failure on one definition is logged
 * without stopping the rest.
 */
namespace Belvelio.RubyParserToDom
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Belvelio.Cxdb;
    using Belvelio.Dom;
    using Belvelio.Ide.Utils;
    using Belvelio.ParserToDom;
    using GARVILIO.CSharp.SymbolTable;
    using Belvelio.Utils;

	public partial class RubyAST : IAST
	{
        #region post resolve Stages	

        /// <summary>
        /// NoInlining keeps PostResolve1 as its own stack frame, so MethodBase.GetCurrentMethod in
        /// the catch blocks names this method rather than a caller it could be inlined into.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void PostResolve1()
        {
            // The outer try only sees failures outside the per-definition try, such as
            // StartNewStage or the enumeration itself; the finally writes the exit log whether or
            // not that happens.
            try
            {
                Log.Write("Enter PostResolve1");
                // Scratch value reused by every branch to hold a member's MemberAttributes flags
                // as Int64 so they can be tested bit by bit with masks.
                Int64 attribute = 0;

                // The stage is sized to the symbol count because NextStep is called exactly once
                // per definition at the top of the loop, including definitions that later hit
                // continue.
                Configuration.System_Phase.StartNewStage(RubyAST.SymbolTable.Count);

                //main post resolve part1
                foreach (Definition d in RubyAST.SymbolTable)
                {

                    Definition thecurdefinition = d;

                    // Per-definition guard: an exception thrown by a cast, a null, or an empty
                    // list index is logged below and the loop moves on. Any changes already made
                    // to this definition's lists stay in place.
                    try
                    {

                        // Called before any branching so skipped or unhandled definitions still
                        // advance the progress count.
                        Configuration.System_Phase.NextStep();

                        // Only MemberAccess and UnknownReference source graphs are rewritten; any
                        // other definition is just counted.
                        if (thecurdefinition.SourceGraph is MemberAccess)
                        {
                            Definition targetDefinition = this.GetTargetDefinition(thecurdefinition); //get the target definition
                            // When no target can be found the definition is left exactly as
                            // resolution produced it.
                            if (targetDefinition != null)
                            {
                                Definition targetClass;
                                // The class to search is the target's declared type when it has
                                // one. Otherwise it is the single definition the target resolved
                                // to. Example: a target with Type null and Definition_Id [12]
                                // searches definition 12, while one with [12, 40] or [] is skipped
                                // via continue.
                                if (targetDefinition.Type != null)//define targetClass - targetdef type
                                    targetClass = (Definition)GeneralAST.AllSymbols[targetDefinition.Type.Definition.Id];
                                else if (targetDefinition.Definition_Id.Count == 1)
                                    targetClass = (Definition)GeneralAST.AllSymbols[targetDefinition.Definition_Id[0]];
                                else
                                    continue;

                                // First lookup of the member name in the chosen class's own scope;
                                // the result (lookupmemberdef) decides which of the branches below
                                // runs.
                                Definition lookupmemberdef = targetClass.Scope.Lookup(thecurdefinition.Name);
                                // On a miss, and when the class's own Type is a TypeRef whose
                                // Definition has a scope, the name is looked up a second time in
                                // that scope.
                                if (lookupmemberdef == null && targetClass != null && targetClass.Type is TypeRef && ((TypeRef)targetClass.Type).Definition != null && ((TypeRef)targetClass.Type).Definition.Scope != null)
                                {
                                    lookupmemberdef = ((TypeRef)targetClass.Type).Definition.Scope.Lookup(thecurdefinition.Name); //partial classes need this lookup
                                }

                                // Filters hits that are declarators (fields and variables) outside
                                // assembly scopes; method and property hits pass through
                                // untouched.
                                if (!(targetClass.Scope is AssemblyScope) && lookupmemberdef != null && lookupmemberdef.SourceGraph is Declarator)
                                {
                                    // A declarator whose parent chain (p_father then _father) does
                                    // not reach a MemberDecl has no attributes to check, so the
                                    // hit is dropped.
                                    if (((Declarator)lookupmemberdef.SourceGraph).p_father != null && ((Declarator)lookupmemberdef.SourceGraph).p_father._father is MemberDecl)
                                    {
                                        // Reads the flags of the MemberDecl that owns the
                                        // declarator.
                                        attribute = (Int64)(((MemberDecl)((Declarator)lookupmemberdef.SourceGraph).p_father._father).Attributes);
                                        // The hit is dropped when the member is Public or has
                                        // exactly Default attributes, the access is not through
                                        // this, and the member's class has a different FullName
                                        // from the accessing class. A dropped hit falls through to
                                        // the lookupmemberdef == null branches.
                                        if (((attribute & (Int64)MemberAttributes.Public) == (Int64)MemberAttributes.Public || attribute == (Int64)MemberAttributes.Default) && !(((MemberAccess)thecurdefinition.SourceGraph).Target is ThisRef) && ((CSharpGraph)lookupmemberdef.SourceGraph).Class != null && ((CSharpGraph)lookupmemberdef.SourceGraph).Class.FullName != ((CSharpGraph)thecurdefinition.SourceGraph).Class.FullName)
                                            lookupmemberdef = null;
                                    }
                                    else
                                        lookupmemberdef = null;
                                }

                                //not assemblyscope
                                if (lookupmemberdef != null && !(targetClass.Scope is AssemblyScope))
                                {
                                    // Overload sets (methods) get their Definition_Id rebuilt from
                                    // the individual overloads; any other hit is handled in the
                                    // else branch below.
                                    if (lookupmemberdef is OverloadableDefinition)
                                    {

                                        //添加Overload的Defintion_id
                                        //increament scan, clear the previous definition id
                                        thecurdefinition.Definition_Id.Clear();

                                        // Each overload in the set is visited in order;
                                        // Definition_Id was cleared just above, so only ids added
                                        // here and in later steps survive.
                                        for (int i = 0; i < ((OverloadableDefinition)lookupmemberdef).Definitions.Count; i++)
                                        {
                                            attribute = (Int64)((MemberDecl)((OverloadableDefinition)lookupmemberdef).Definitions[i].SourceGraph).Attributes;
                                            // Inside this loop Definitions.Count is always above
                                            // zero, so the else-if below also matches. As a
                                            // result, every overload's id is passed to
                                            // AddNewDefinitionID whichever way this test goes.
                                            if (((attribute & (Int64)MemberAttributes.Public) != (Int64)MemberAttributes.Public && (attribute & (Int64)MemberAttributes.Final) != (Int64)MemberAttributes.Final) || ((GetClassDefinition(thecurdefinition) != null && GetClassDefinition(lookupmemberdef) != null) && GetClassDefinition(thecurdefinition).Id == GetClassDefinition(lookupmemberdef).Id))
                                            {
                                                thecurdefinition.AddNewDefinitionID(((OverloadableDefinition)lookupmemberdef).Definitions[i].Id);
                                                // Instance_Id is replaced by a clone of the set's
                                                // list only when the overload set and the access
                                                // belong to the same class, as returned by
                                                // GetClassDefinition.
                                                if (GetClassDefinition(lookupmemberdef) == GetClassDefinition(thecurdefinition))
                                                {
                                                    thecurdefinition.Instance_Id.Clear();
                                                    thecurdefinition.Instance_Id = (ArrayList)lookupmemberdef.Instance_Id.Clone();
                                                }
                                            }
                                            else if (((OverloadableDefinition)lookupmemberdef).Definitions.Count > 0)
                                            {
                                                thecurdefinition.AddNewDefinitionID(((OverloadableDefinition)lookupmemberdef).Definitions[i].Id);
                                                if (GetClassDefinition(lookupmemberdef) == GetClassDefinition(thecurdefinition))
                                                {
                                                    thecurdefinition.Instance_Id.Clear();
                                                    thecurdefinition.Instance_Id = (ArrayList)lookupmemberdef.Instance_Id.Clone();
                                                }
                                            }
                                        }

                                        // An empty overload set would leave Definition_Id empty,
                                        // so the definition's own id is put back to keep at least
                                        // one entry.
                                        if (thecurdefinition.Definition_Id.Count == 0)
                                            thecurdefinition.Definition_Id.Add(thecurdefinition.Id);
                                    }
                                    else
                                    {
                                        //public virtual 情况下使用clone方式赋值，
                                        thecurdefinition.Definition_Id = (ArrayList)lookupmemberdef.Definition_Id.Clone();
                                        //需要考虑override情况下一直找到base定义为止
                                        HashSet<int>  visitedDefinitionIds = new HashSet<int>();// a set of pass Definition Ids
                                        // Walks from the accessing class up through its base
                                        // classes. The walk stops non-null when it reaches the
                                        // class declaring lookupmemberdef, or when a class
                                        // repeats. It stops null when the base chain runs out
                                        // first. Example: with C : B : A and the member in A, the
                                        // walk goes C, B, A and stops at A.
                                        Definition curClassDefinition = GetClassDefinition(thecurdefinition);
                                        while (curClassDefinition != null && GetClassDefinition(lookupmemberdef) != curClassDefinition)
                                        {
                                            // The visited set ends the walk if the base chain
                                            // loops back on itself, which would otherwise spin
                                            // forever.
                                            if (visitedDefinitionIds.Contains(curClassDefinition.Id))
                                            {
                                                //current class is visited-- maybe a loop (code maybe unreachable)
                                                break;
                                            }
                                            visitedDefinitionIds.Add(curClassDefinition.Id);

                                            curClassDefinition = GetBaseClassDefinition(curClassDefinition);
                                        }

                                        // Forcing null here sends accesses on an unknown target
                                        // into the static, constant and property handling below
                                        // instead of the Instance_Id copy.
                                        if (thecurdefinition.SourceGraph is MemberAccess &&
                                            ((MemberAccess)thecurdefinition.SourceGraph).Target is UnknownReference)
                                        {
                                            //If the code is MyClass.Bar where Bar is defined in urecognized library such as .jar file.
                                            //Do not collapse Bar with a same name member.
                                            curClassDefinition = null;
                                        }

                                        if (curClassDefinition != null)//reach class declar without hitting lookupmemberdef
                                        {
                                            // The walk stopped on a class, so the access shares a
                                            // clone of the member's Instance_Id list.
                                            thecurdefinition.Instance_Id = (ArrayList)lookupmemberdef.Instance_Id.Clone();
                                        }
                                        else //hit lookupmemberdef
                                        {

                                            // GetAncOfType finds an enclosing FieldDecl, if any; a
                                            // static field's instance list is cloned onto the
                                            // access.
                                            FieldDecl fd = (FieldDecl)((CSharpGraph)lookupmemberdef.SourceGraph).GetAncOfType(typeof(FieldDecl));
                                            if (fd != null && (((Int64)(fd.Attributes) & (Int64)MemberAttributes.Static) == ((Int64)MemberAttributes.Static)))
                                                thecurdefinition.Instance_Id = (ArrayList)lookupmemberdef.Instance_Id.Clone();
                                            else
                                            {
                                                // Same test for an enclosing ConstantDecl marked
                                                // Static.
                                                ConstantDecl cd = (ConstantDecl)((CSharpGraph)lookupmemberdef.SourceGraph).GetAncOfType(typeof(ConstantDecl));
                                                if (cd != null && (((Int64)(cd.Attributes) & (Int64)MemberAttributes.Static) == ((Int64)MemberAttributes.Static)))
                                                    thecurdefinition.Instance_Id = (ArrayList)lookupmemberdef.Instance_Id.Clone();
                                                else
                                                {
                                                    // For a property hit: an abstract property widens to
                                                    // derived classes via Go2Children. A property that
                                                    // is not an override is searched upward via
                                                    // Go2Fathers. An override property, or any other
                                                    // member, keeps the Definition_Id cloned earlier and
                                                    // its old Instance_Id.
                                                    PropertyDecl pd = (PropertyDecl)((CSharpGraph)lookupmemberdef.SourceGraph).GetAncOfType(typeof(PropertyDecl));
                                                    if (pd != null && pd.Class != null && (((Int64)pd.Attributes & (Int64)MemberAttributes.Abstract) == (Int64)MemberAttributes.Abstract))
                                                    {
                                                        //add definitionIdByClass
                                                        Go2Children((ClassDecl)pd.Class, thecurdefinition);
                                                    }
                                                    else if (pd != null && pd.Class != null && (((Int64)pd.Attributes & (Int64)MemberAttributes.Override) != (Int64)MemberAttributes.Override))
                                                    {
                                                        // Go2Fathers fills Definition_Id from an empty list,
                                                        // so the previous ids are saved first. If nothing is
                                                        // found they are put back, and the access never ends
                                                        // up with no resolution. The same save, clear and
                                                        // restore steps recur in the branches below.
                                                        ArrayList tempArray = (ArrayList)thecurdefinition.Definition_Id.Clone();
                                                        thecurdefinition.Definition_Id.Clear();

                                                        Go2Fathers(pd.Class, thecurdefinition);
                                                        if (thecurdefinition.Definition_Id.Count == 0)
                                                            thecurdefinition.Definition_Id = tempArray;

                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                                //not find in target class
                                else if (lookupmemberdef == null && targetDefinition.SourceGraph is ClassDecl && thecurdefinition.SourceGraph is MemberAccess)
                                {
                                    // The target itself is a class declaration (a ClassName.member
                                    // access) and the member was not found in it, so its base
                                    // types are searched.
                                    ArrayList tempArray = (ArrayList)thecurdefinition.Definition_Id.Clone();
                                    thecurdefinition.Definition_Id.Clear();

                                    Go2Fathers((TypeDecl)targetDefinition.SourceGraph, thecurdefinition);
                                    if (thecurdefinition.Definition_Id.Count == 0)
                                        thecurdefinition.Definition_Id = tempArray;
                                }
                                else if (lookupmemberdef == null && targetDefinition.SourceGraph is Declarator && targetClass.SourceGraph is ClassDecl && thecurdefinition.SourceGraph is MemberAccess)
                                {
                                    // The target is a variable or field whose type is a class.
                                    // After searching base types, Go2Children also adds matches
                                    // from derived classes, because the runtime object may be a
                                    // subclass.
                                    ArrayList tempArray = (ArrayList)thecurdefinition.Definition_Id.Clone();
                                    thecurdefinition.Definition_Id.Clear();

                                    Go2Fathers((TypeDecl)targetClass.SourceGraph, thecurdefinition);
                                    if (thecurdefinition.Definition_Id.Count == 0)
                                        thecurdefinition.Definition_Id = tempArray;

                                    Go2Children((ClassDecl)targetClass.SourceGraph, thecurdefinition);
                                }
                                else if (lookupmemberdef == null && targetDefinition.SourceGraph is Declarator && targetClass.SourceGraph is InterfaceDecl && thecurdefinition.SourceGraph is MemberAccess)
                                {
                                    // Same as above for a variable typed as an interface.
                                    // Go2Fathers covers base interfaces before the implementers
                                    // are walked.
                                    ArrayList tempArray = (ArrayList)thecurdefinition.Definition_Id.Clone();
                                    thecurdefinition.Definition_Id.Clear();

                                    Go2Fathers((TypeDecl)targetClass.SourceGraph, thecurdefinition);
                                    if (thecurdefinition.Definition_Id.Count == 0)
                                        thecurdefinition.Definition_Id = tempArray;

                                    // Go2Children takes a ClassDecl, so a temporary class is built
                                    // that copies the interface's parent, definition id, source
                                    // graph, name and both scopes. It lets the interface's
                                    // children be walked as if it were a class.
                                    ClassDecl fakeClass = new ClassDecl();
                                    fakeClass._father = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph)._father;
                                    fakeClass.Definition.Id = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.Id;
                                    fakeClass.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                    fakeClass.Name = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Name;
                                    fakeClass.Definition.Scope = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                    fakeClass.Scope = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Scope;
                                    Go2Children(fakeClass, thecurdefinition);
                                }
                                else if (lookupmemberdef == null && targetDefinition.SourceGraph is InterfaceDecl && thecurdefinition.SourceGraph is MemberAccess)
                                {
                                    // The target itself is an interface declaration. The temporary
                                    // class below is built from the interface reached through
                                    // targetClass.
                                    ArrayList tempArray = (ArrayList)thecurdefinition.Definition_Id.Clone();
                                    thecurdefinition.Definition_Id.Clear();

                                    Go2Fathers((TypeDecl)targetDefinition.SourceGraph, thecurdefinition);
                                    if (thecurdefinition.Definition_Id.Count == 0)
                                        thecurdefinition.Definition_Id = tempArray;

                                    ClassDecl fakeClass = new ClassDecl();
                                    fakeClass._father = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph)._father;
                                    fakeClass.Definition.Id = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.Id;
                                    fakeClass.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                    fakeClass.Name = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Name;
                                    fakeClass.Definition.Scope = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                    fakeClass.Scope = ((InterfaceDecl)((TypeDecl)targetClass.SourceGraph).Definition.SourceGraph).Scope;
                                    Go2Children(fakeClass, thecurdefinition);
                                }


                                // A second, separate step for overload sets found on a type
                                // declaration (class, struct or interface). It adds further
                                // candidates on top of the ids collected above; targets that are
                                // member accesses, declarators or properties are excluded.
                                if (lookupmemberdef is OverloadableDefinition && !(targetClass.SourceGraph is MemberAccess) && !(targetClass.SourceGraph is Declarator) && !(targetClass.SourceGraph is PropertyDecl))
                                {

                                    if (targetClass.SourceGraph is ClassDecl)
                                    {
                                        // The name is looked up again in the class declaration's
                                        // scope to inspect each overload's flags.
                                        Definition tempdef = ((ClassDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name);
                                        if (tempdef != null && ((ClassDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name) != null)
                                        {
                                            for (int j = 0; j < ((OverloadableDefinition)(tempdef)).Definitions.Count; j++)
                                            {
                                                // Each overload's flags come from its MemberDecl
                                                // source graph.
                                                attribute = (Int64)((MemberDecl)((OverloadableDefinition)(tempdef)).Definitions[j].SourceGraph).Attributes;
                                                // For every overload that is not an override and
                                                // whose class differs from the accessing class,
                                                // Go2Fathers runs on the target class. Example:
                                                // three such overloads mean three calls.
                                                if ((attribute & (Int64)MemberAttributes.Override) != (Int64)MemberAttributes.Override && GetClassDefinition(tempdef).Id != GetClassDefinition(thecurdefinition).Id)
                                                {
                                                    Go2Fathers((TypeDecl)targetClass.SourceGraph, thecurdefinition);
                                                }
                                            }
                                        }
                                    }
                                    else if (targetClass.SourceGraph is StructDecl)
                                    {
                                        // Same upward search for a struct target.
                                        Definition tempdef = ((StructDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name);
                                        if (tempdef != null && ((StructDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name) != null)
                                        {
                                            for (int j = 0; j < ((OverloadableDefinition)(tempdef)).Definitions.Count; j++)
                                            {
                                                attribute = (Int64)((MemberDecl)((OverloadableDefinition)(tempdef)).Definitions[j].SourceGraph).Attributes;
                                                if ((attribute & (Int64)MemberAttributes.Override) != (Int64)MemberAttributes.Override && GetClassDefinition(tempdef).Id != GetClassDefinition(thecurdefinition).Id)
                                                {
                                                    Go2Fathers((TypeDecl)targetClass.SourceGraph, thecurdefinition);
                                                }
                                            }
                                        }
                                    }
                                    else if (targetClass.SourceGraph is InterfaceDecl)
                                    {
                                        // For an interface target, every implementer or
                                        // sub-interface is searched for members of the same name.
                                        // The temporary class below is rebuilt on each pass of the
                                        // overload loop, since the body does not use j.
                                        Definition tempdef = ((InterfaceDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name);
                                        if (((InterfaceDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name) != null)
                                        {
                                            for (int j = 0; j < ((OverloadableDefinition)(tempdef)).Definitions.Count; j++)
                                            {
                                                ClassDecl fakeClass = new ClassDecl();
                                                fakeClass._father = ((InterfaceDecl)targetClass.SourceGraph)._father;
                                                fakeClass.Definition.Id = ((InterfaceDecl)targetClass.SourceGraph).Definition.Id;
                                                fakeClass.Definition.SourceGraph = ((InterfaceDecl)targetClass.SourceGraph).Definition.SourceGraph;
                                                fakeClass.Name = ((InterfaceDecl)targetClass.SourceGraph).Name;
                                                fakeClass.Definition.Scope = ((InterfaceDecl)targetClass.SourceGraph).Definition.Scope;
                                                fakeClass.Scope = ((InterfaceDecl)targetClass.SourceGraph).Scope;
                                                // The FullName value is discarded, so the line
                                                // matters only for what the getter does to fakeClass
                                                // before GetChildrenList receives it.
                                                _ = fakeClass.FullName;

                                                // GetChildrenList returns the types deriving from or
                                                // implementing the interface; entries are cast to
                                                // TypeDecl and may be classes or interfaces.
                                                ArrayList childrenArray = this.GetChildrenList(fakeClass);
                                                for (int i = 0; i < childrenArray.Count; i++)
                                                {
                                                    // The accessing class itself is skipped, since its
                                                    // own member was already resolved.
                                                    if (GetClassDefinition(thecurdefinition).Id != ((TypeDecl)childrenArray[i]).Definition.Id)
                                                    {
                                                        ClassDecl tempclassdecl = null;
                                                        // Child interfaces are wrapped in a temporary
                                                        // ClassDecl, the same way as the parent, so the
                                                        // lookup and Go2Children below work on ClassDecl
                                                        // only.
                                                        if (childrenArray[i] is InterfaceDecl)
                                                        {
                                                            tempclassdecl = new ClassDecl();
                                                            tempclassdecl._father = ((InterfaceDecl)((TypeDecl)childrenArray[i]).Definition.SourceGraph)._father;
                                                            tempclassdecl.Definition.Id = ((InterfaceDecl)((TypeDecl)childrenArray[i]).Definition.SourceGraph).Definition.Id;
                                                            tempclassdecl.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)childrenArray[i]).Definition.SourceGraph).Definition.SourceGraph;
                                                            tempclassdecl.Name = ((InterfaceDecl)((TypeDecl)childrenArray[i]).Definition.SourceGraph).Name;
                                                            tempclassdecl.Definition.Scope = ((InterfaceDecl)((TypeDecl)childrenArray[i]).Definition.SourceGraph).Definition.Scope;
                                                            tempclassdecl.Scope = ((InterfaceDecl)((TypeDecl)childrenArray[i]).Definition.SourceGraph).Scope;
                                                        }
                                                        else
                                                            tempclassdecl = (ClassDecl)childrenArray[i];
                                                        // Only children that declare a member with the same
                                                        // name contribute ids and are walked further.
                                                        Definition dif = tempclassdecl.Definition.Scope.Lookup(thecurdefinition.Name);//definition search in subClass
                                                        if (dif != null)
                                                        {
                                                            if (dif is OverloadableDefinition)
                                                            {
                                                                for (int k = 0; k < ((OverloadableDefinition)(dif)).Definitions.Count; k++)
                                                                {
                                                                    //add definitionId
                                                                    bool isInDefinitionId = false;
                                                                    // Linear membership check keeps Definition_Id free
                                                                    // of repeats. Example: with [5, 9] already present
                                                                    // and child overloads 9 and 14, only 14 is added.
                                                                    for (int l = 0; l < thecurdefinition.Definition_Id.Count; l++)
                                                                    {
                                                                        if (((OverloadableDefinition)(dif)).Definitions[k].Id == (int)thecurdefinition.Definition_Id[l])
                                                                        {
                                                                            isInDefinitionId = true;
                                                                        }
                                                                    }
                                                                    if (!isInDefinitionId)
                                                                        thecurdefinition.AddNewDefinitionID(((OverloadableDefinition)(dif)).Definitions[k].Id);
                                                                }
                                                            }
                                                            // Recurses into the child's own subclasses so deeper
                                                            // overrides are collected as well.
                                                            Go2Children(tempclassdecl, thecurdefinition);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }


                                    // For a class target, members that are abstract, final,
                                    // virtual or public also collect candidates from derived
                                    // classes. An access written through base is excluded from
                                    // this downward search.
                                    if (targetClass.SourceGraph is ClassDecl)
                                    {
                                        if (thecurdefinition == null || thecurdefinition.SourceGraph == null || !(thecurdefinition.SourceGraph is MemberAccess) || !(((MemberAccess)thecurdefinition.SourceGraph).Target is BaseRef))
                                        {
                                            Definition tempdef = ((ClassDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name);
                                            if (((ClassDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name) != null)
                                            {
                                                // Go2Children runs once for each overload that
                                                // carries any of the four flags, so a set of two
                                                // virtual overloads triggers two calls.
                                                for (int i = 0; i < ((OverloadableDefinition)(tempdef)).Definitions.Count; i++)
                                                {
                                                    attribute = (Int64)((MemberDecl)((OverloadableDefinition)(tempdef)).Definitions[i].SourceGraph).Attributes;
                                                    if ((attribute & (Int64)MemberAttributes.Abstract) == (Int64)MemberAttributes.Abstract ||
                                                        (attribute & (Int64)MemberAttributes.Final) == (Int64)MemberAttributes.Final ||
                                                        (attribute & (Int64)MemberAttributes.Virtual) == (Int64)MemberAttributes.Virtual ||
                                                        (attribute & (Int64)MemberAttributes.Public) == (Int64)MemberAttributes.Public)
                                                    {
                                                        Go2Children((ClassDecl)targetClass.SourceGraph, thecurdefinition);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (targetClass.SourceGraph is StructDecl)
                                    {
                                        Definition tempdef = ((StructDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name);
                                        if (((StructDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name) != null)
                                        {
                                            for (int i = 0; i < ((OverloadableDefinition)(tempdef)).Definitions.Count; i++)
                                            {
                                                attribute = (Int64)((MemberDecl)((OverloadableDefinition)(tempdef)).Definitions[i].SourceGraph).Attributes;
                                                if ((attribute & (Int64)MemberAttributes.Abstract) != (Int64)MemberAttributes.Abstract && (attribute & (Int64)MemberAttributes.Final) != (Int64)MemberAttributes.Final)
                                                {

                                                }
                                            }
                                        }
                                    }
                                    else if (targetClass.SourceGraph is InterfaceDecl)
                                    {
                                        // Repeats the implementer walk for interface targets. The
                                        // membership check again stops ids that are already
                                        // present from being added twice.
                                        Definition tempdef = ((InterfaceDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name);
                                        if (((InterfaceDecl)targetClass.SourceGraph).Scope.Lookup(thecurdefinition.Name) != null)
                                        {
                                            for (int i = 0; i < ((OverloadableDefinition)(tempdef)).Definitions.Count; i++)
                                            {
                                                ClassDecl fakeClass = new ClassDecl();
                                                fakeClass._father = ((InterfaceDecl)targetClass.SourceGraph)._father;
                                                fakeClass.Definition.Id = ((InterfaceDecl)targetClass.SourceGraph).Definition.Id;
                                                fakeClass.Definition.SourceGraph = ((InterfaceDecl)targetClass.SourceGraph).Definition.SourceGraph;
                                                fakeClass.Name = ((InterfaceDecl)targetClass.SourceGraph).Name;
                                                fakeClass.Definition.Scope = ((InterfaceDecl)targetClass.SourceGraph).Definition.Scope;
                                                fakeClass.Scope = ((InterfaceDecl)targetClass.SourceGraph).Scope;
                                                _ = fakeClass.FullName;

                                                // Children of the temporary interface class; each is
                                                // handled exactly as in the walk above.
                                                ArrayList childrenArray = this.GetChildrenList(fakeClass);
                                                for (int j = 0; j < childrenArray.Count; j++)
                                                {
                                                    if (GetClassDefinition(thecurdefinition).Id != ((TypeDecl)childrenArray[j]).Definition.Id)
                                                    {
                                                        ClassDecl tempclassdecl = null;
                                                        if (childrenArray[j] is InterfaceDecl)
                                                        {
                                                            tempclassdecl = new ClassDecl();
                                                            tempclassdecl._father = ((InterfaceDecl)((TypeDecl)childrenArray[j]).Definition.SourceGraph)._father;
                                                            tempclassdecl.Definition.Id = ((InterfaceDecl)((TypeDecl)childrenArray[j]).Definition.SourceGraph).Definition.Id;
                                                            tempclassdecl.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)childrenArray[j]).Definition.SourceGraph).Definition.SourceGraph;
                                                            tempclassdecl.Name = ((InterfaceDecl)((TypeDecl)childrenArray[j]).Definition.SourceGraph).Name;
                                                            tempclassdecl.Definition.Scope = ((InterfaceDecl)((TypeDecl)childrenArray[j]).Definition.SourceGraph).Definition.Scope;
                                                            tempclassdecl.Scope = ((InterfaceDecl)((TypeDecl)childrenArray[j]).Definition.SourceGraph).Scope;
                                                        }
                                                        else
                                                            tempclassdecl = (ClassDecl)childrenArray[j];
                                                        // Lookup in the child type's scope for a member with
                                                        // the accessed name.
                                                        Definition dif = tempclassdecl.Definition.Scope.Lookup(thecurdefinition.Name);
                                                        if (dif != null)
                                                        {
                                                            if (dif is OverloadableDefinition)
                                                            {
                                                                for (int k = 0; k < ((OverloadableDefinition)(dif)).Definitions.Count; k++)
                                                                {
                                                                    //add definitionId
                                                                    bool isInDefinitionId = false;
                                                                    for (int l = 0; l < thecurdefinition.Definition_Id.Count; l++)
                                                                    {
                                                                        if (((OverloadableDefinition)(dif)).Definitions[k].Id == (int)thecurdefinition.Definition_Id[l])
                                                                        {
                                                                            isInDefinitionId = true;
                                                                        }
                                                                    }
                                                                    if (!isInDefinitionId)
                                                                        thecurdefinition.AddNewDefinitionID(((OverloadableDefinition)(dif)).Definitions[k].Id);
                                                                }
                                                            }
                                                            Go2Children(tempclassdecl, thecurdefinition);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                else if (lookupmemberdef == null && thecurdefinition.SourceGraph != null)
                                {

                                    // Last resort when nothing was found by simple name: the
                                    // target's scope is searched by the access graph's FullName.
                                    // This runs even if one of the Go2Fathers or Go2Children
                                    // branches above already ran for the same access.
                                    lookupmemberdef = targetClass.Scope.Lookup(((CSharpGraph)thecurdefinition.SourceGraph).FullName);

                                    if (lookupmemberdef != null && lookupmemberdef.Definition_Id != null)
                                    {
                                        // The found definition's Definition_Id list is assigned
                                        // directly, without the Clone used elsewhere in this
                                        // method.
                                        thecurdefinition.Definition_Id = lookupmemberdef.Definition_Id;
                                    }
                                    else if (lookupmemberdef == null && targetClass != null)   //id 不在自己的scope里面，而是在defintion表里面
                                    {
                                        // Every symbol id registered under the same first name is
                                        // a candidate. The table entry is an ArrayList of ints, or
                                        // null when the name is unknown.
                                        ArrayList AllSymbolsIDWithFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[thecurdefinition.Name];
                                        if (AllSymbolsIDWithFirstName != null)
                                        {
                                            for (int i = 0; i < AllSymbolsIDWithFirstName.Count; i++)
                                            {
                                                int newId = (int)AllSymbolsIDWithFirstName[i];

                                                // Only candidates with a larger id than the current
                                                // definition are considered.
                                                if (thecurdefinition.Id < newId)
                                                {
                                                    Definition tempDefinition = (Definition)GeneralAST.AllSymbols[newId];
                                                    // A candidate counts only if it is also a member
                                                    // access whose target is a declaration.
                                                    if (tempDefinition != null && tempDefinition.SourceGraph != null &&
                                                        tempDefinition.SourceGraph is MemberAccess &&
                                                        ((MemberAccess)tempDefinition.SourceGraph).Target != null &&
                                                        ((MemberAccess)tempDefinition.SourceGraph).Target is IDeclaration)
                                                    {
                                                        IDeclaration tempDecl = ((MemberAccess)tempDefinition.SourceGraph).Target as IDeclaration;
                                                        // The two accesses must have targets that resolve to
                                                        // the same definition id, meaning the same object is
                                                        // accessed through the same name.
                                                        if (((MemberAccess)thecurdefinition.SourceGraph).Target is IDeclaration
                                                        &&
                                                        tempDecl.Definition != null
                                                        &&
                                                        ((IDeclaration)((MemberAccess)thecurdefinition.SourceGraph).Target).Definition != null
                                                        &&
                                                        tempDecl.Definition.Id == ((IDeclaration)((MemberAccess)thecurdefinition.SourceGraph).Target).Definition.Id)
                                                        {
                                                            // The loop does not stop at the first match, so the
                                                            // last matching candidate's lists win. Example: for
                                                            // id 100 with candidates [50, 120, 130], 50 is
                                                            // skipped and, if both 120 and 130 match, 130's
                                                            // lists remain.
                                                            thecurdefinition.Definition_Id = tempDefinition.Definition_Id;
                                                            thecurdefinition.Instance_Id = tempDefinition.Instance_Id;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //find in parent
                        else if (thecurdefinition.SourceGraph is UnknownReference)
                        {
                            // A bare name that was not qualified by a target; its resolved
                            // definition locates the enclosing class.
                            UnknownReference ur = (UnknownReference)thecurdefinition.SourceGraph;

                            Definition staticClassDefinition = GetClassDefinition((Definition)ur.Definition);
                            if (staticClassDefinition != null)
                            {
                                // Looks the name up in that class's scope.
                                Definition staticlookupmemberdef = staticClassDefinition.Scope.Lookup(thecurdefinition.Name);

                                if (staticlookupmemberdef != null)
                                {
                                    // Compares only the first entry of each Definition_Id list. If
                                    // either list is empty, the ArrayList index throws, and the
                                    // per-definition catch logs it and moves on.
                                    if ((int)staticlookupmemberdef.Definition_Id[0] == (int)thecurdefinition.Definition_Id[0])
                                    {
                                        // When both resolve first to the same declaration, the
                                        // access takes a clone of the member's Instance_Id list.
                                        thecurdefinition.Instance_Id = (ArrayList)staticlookupmemberdef.Instance_Id.Clone();
                                    }
                                }
                            }

                            //For a consequtive invoke of Inherited method 
                            //e.g. public override int GetValue() { return base.GetValue(); }
                            //Need to check nearest  InheritedClass which contains the invoked parent method
                            if (thecurdefinition.SourceGraph != null)
                            {
                                UnknownReference unknownRef = thecurdefinition.SourceGraph as UnknownReference;
                                // Applies when the name is the method part of a call expression
                                // (MethodRef under MethodInvokeExpr) written inside a class
                                // declaration.
                                if (unknownRef != null && unknownRef._father != null &&unknownRef._father is MethodRef
                                    && unknownRef._father._father != null 
                                    && unknownRef._father._father is MethodInvokeExpr
                                    && unknownRef.Class != null && unknownRef.Class is ClassDecl
                                    )
                                {
                                    // Go2Children from the enclosing class adds the same-named
                                    // members of derived classes to this call.
                                    Go2Children((ClassDecl)((CSharpGraph)thecurdefinition.SourceGraph).Class, thecurdefinition);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs module, method name and the exception text for the one failing
                        // definition; the foreach then continues with the next definition.
                        Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);

                    }
                }

            }
            catch (Exception ex)
            {
                // Reaching here means the loop itself stopped, so any definitions not yet visited
                // keep their earlier ids.
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);

            }
            finally
            {
                // Always logged, whether the pass finished or was cut short by the outer catch.
                Log.Write("Wxit PostResolve1");
            }
        }

  
        #endregion
    }
}
