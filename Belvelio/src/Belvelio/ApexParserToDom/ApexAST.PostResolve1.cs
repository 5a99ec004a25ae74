/*
 * Refines which declarations and instances each member-access and unknown-name reference in
 * SymbolTable points to, starting from the Definition_Id and Instance_Id lists already stored on
 * each symbol. For a member access, it finds the definition whose scope should hold the member and
 * looks the member name up there. It then rewrites the reference's lists according to the member's
 * modifiers (static, const, final, override, virtual, abstract) and how the caller's class relates
 * to the member's class. When that lookup fails or the member is a method group, it widens the
 * result through base types (Go2Fathers) and derived types (Go2Children), wrapping interfaces in
 * temporary ClassDecl objects so they can be walked like classes. Unknown names take instance IDs
 * from a matching member of their own class, and each symbol reached advances the System_Phase
 * progress stage once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

using Belvelio.Dom;
using Modifier = Belvelio.Dom.MemberAttributes;
using Belvelio.Parser;
using Belvelio.ParserToDom;
using GARVILIO.CSharp;

namespace Belvelio.ApexParserToDom
{
    public partial class ApexAST : IAST
    {
        /// <summary>
        /// NoInlining keeps PostResolve1 in its own stack frame, so MethodBase.GetCurrentMethod()
        /// in the two catch blocks reports this method's name rather than the name of a caller it
        /// could have been inlined into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve1()
        {
            // The outer try catches anything that escapes the per-symbol handling, such as a
            // failure while enumerating SymbolTable or starting the progress stage. It logs the
            // exception and ends the pass, and the finally block writes the exit message whether
            // the pass completed or not.
            try
            {
                // The enter and exit messages bracket the pass in the log, so per-symbol
                // exceptions written by the inner catch appear between them.
                Log.Write("Enter PostResolve1");
                // attr receives a MemberAttributes bitmask cast to int and is tested with masks
                // such as Modifier.Static. It is reassigned before every test, so no value from an
                // earlier member is read.
                long attr = 0;
                // The stage is sized to SymbolTable.Count, and NextStep is called exactly once per
                // enumerated symbol, so the progress reaches the full count when the loop ends
                // normally.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                // These scratch variables are shared by all iterations. Each branch assigns the
                // ones it reads before reading them.
                GARVILIO.CSharp.SymbolTable.Definition targetDef;
                GARVILIO.CSharp.SymbolTable.Definition definition;
                GARVILIO.CSharp.SymbolTable.Definition reference;
                GARVILIO.CSharp.SymbolTable.Definition referenceDef;
                TypeRef tmpType;
                GARVILIO.CSharp.SymbolTable.Definition tmpDef;
                ClassDecl tmpDecl;
                Declarator tmpDeclarator;
                ArrayList newIDs;
                ArrayList tmpIDs; 
                // addedDefIDs records the class IDs already visited while walking the base-class
                // chain of one reference. A new set is created for each reference that reaches the
                // cycle check.
                HashSet<int> addedDefIDs = null;
                // Each entry is processed independently. Changes made to one reference's lists are
                // visible to later iterations that read that symbol through lookups or AllSymbols.
                foreach (GARVILIO.CSharp.SymbolTable.IDefinition tmpMyDef in SymbolTable)
                {
                    // The cast sits before the inner try. An entry that is not a Definition
                    // therefore reaches the outer catch and ends the whole pass instead of being
                    // skipped.
                    reference = (GARVILIO.CSharp.SymbolTable.Definition)tmpMyDef;
                    // A failure while resolving this one reference is logged and the loop moves on
                    // to the next symbol. Examples are an invalid cast to OverloadableDefinition
                    // or MemberDecl, or indexing an empty ID list. Any list changes already made
                    // to the reference before the failure are kept.
                    try
                    {
                        // NextStep runs before any branch can continue, so symbols that are
                        // skipped still count toward the stage.
                        Configuration.System_Phase.NextStep();

                        // Only references whose source node is a MemberAccess or an
                        // UnknownReference are touched. Every other symbol keeps the lists it
                        // already has.
                        if (reference.SourceGraph is MemberAccess)
                        {
                            // GetTargetDefinition yields the definition resolved for the access's
                            // target. When it returns null the reference is left unchanged.
                            targetDef = GetTargetDefinition(reference);

                            if (targetDef != null)
                            {
                                // This chooses the definition whose scope should declare the
                                // member. If the target has a type, its type's definition is used:
                                // for x.Total, where x is declared with a class type, definition
                                // becomes that class's definition. Otherwise the target's only
                                // definition is used when it has exactly one.
                                if (targetDef.Type != null)
                                {
                                    // The type's definition is looked up by ID in
                                    // GeneralAST.AllSymbols, so the entry stored there is used
                                    // rather than the TypeRef's own object.
                                    definition = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[targetDef.Type.Definition.Id];
                                }
                                else if (targetDef.Definition_Id.Count == 1)
                                {
                                    // Definition_Id is an ArrayList of boxed ints. The first
                                    // element is unboxed and used as the key into AllSymbols.
                                    definition = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[(int)targetDef.Definition_Id[0]];
                                }
                                else
                                {
                                    // If the target has no type and zero or several definitions,
                                    // the member's scope is ambiguous, so this reference is
                                    // skipped without changes.
                                    continue;
                                }

                                // First attempt: look the member name up directly in the chosen
                                // definition's scope.
                                referenceDef = definition.Scope.Lookup(reference.Name);

                                // Fallback: when the definition itself carries a TypeRef whose
                                // definition has a scope, the member is looked up in that type's
                                // scope instead.
                                if (referenceDef == null && definition != null)
                                {
                                    tmpType = definition.Type as TypeRef;
                                    if(tmpType != null)
                                    if (tmpType.Definition != null && tmpType.Definition.Scope != null)
                                    {
                                        referenceDef = tmpType.Definition.Scope.Lookup(reference.Name);
                                    }
                                }
                                // This rule applies when the member found is a Declarator outside
                                // an assembly scope. If its declaring member is static or has no
                                // modifiers at all, and it is reached from a different class
                                // through a target other than this, the match is dropped. The same
                                // happens when the declarator does not sit under a MemberDecl. A
                                // dropped match (referenceDef null) falls through to the fallback
                                // branches below.
                                if (!(definition.Scope is GARVILIO.CSharp.SymbolTable.AssemblyScope) && referenceDef != null && referenceDef.SourceGraph is Declarator)
                                {
                                    tmpDeclarator = (Declarator)referenceDef.SourceGraph;
                                    // The node reached through p_father and then _father must be a
                                    // MemberDecl, because its Attributes provide the modifiers
                                    // tested next.
                                    if (tmpDeclarator != null && tmpDeclarator.p_father != null && tmpDeclarator.p_father._father is MemberDecl)
                                    {
                                        attr = (int)((MemberDecl)tmpDeclarator.p_father._father).Attributes;
                                        // attr == 0 means no modifier bits are set, and it is
                                        // treated the same as static. For example, a static field
                                        // in class A read as a.count from class B compares the two
                                        // class FullNames, finds them different, and drops the
                                        // match.
                                        if ((attr & (int)Modifier.Static) == (int)Modifier.Static || attr == 0)
                                        {
                                            if (!(((MemberAccess)reference.SourceGraph).Target is ThisRef) && ((CSharpGraph)referenceDef.SourceGraph).Class != null && ((CSharpGraph)referenceDef.SourceGraph).Class.FullName != ((CSharpGraph)reference.SourceGraph).Class.FullName)
                                            {
                                                referenceDef = null;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        referenceDef = null;
                                    }
                                }
                                // Main path: the member was found, and the chosen definition does
                                // not live in an assembly scope.
                                if (referenceDef != null && !(definition.Scope is GARVILIO.CSharp.SymbolTable.AssemblyScope))
                                {
                                    // A method group: Definition_Id is rebuilt from the group's
                                    // individual overloads instead of being copied from the group.
                                    if (referenceDef is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                    {
                                        // Clearing first ensures that only overloads added in the
                                        // loop below remain in the list.
                                        reference.Definition_Id.Clear();

                                        for (int ii = 0; ii < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)referenceDef).Definitions.Count; ++ii)
                                        {
                                            // Each overload's SourceGraph is cast to MemberDecl to
                                            // read its modifiers. A different node type throws
                                            // here and is handled by the inner catch.
                                            attr = (int)((MemberDecl)((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)referenceDef).Definitions[ii].SourceGraph).Attributes;
                                            // The first branch accepts an overload that is neither
                                            // static nor const, or any overload when caller and
                                            // member share the same class ID. The else branch
                                            // accepts the rest, because the group is non-empty
                                            // inside the loop. So both branches add the same ID,
                                            // and every overload in the group ends up in
                                            // Definition_Id.
                                            if (((attr & (int)Modifier.Static) != (int)Modifier.Static && (attr & (int)Modifier.Const) != (int)Modifier.Const) ||
                                                (GetClassDefinition(reference) != null && GetClassDefinition(referenceDef) != null && GetClassDefinition(reference).Id == GetClassDefinition(referenceDef).Id))
                                            {
                                                reference.AddNewDefinitionID(((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)(referenceDef)).Definitions[ii].Id);
                                                // Here the class definitions are compared as
                                                // objects, not by Id. When they are the same, the
                                                // reference takes a clone of the group's
                                                // Instance_Id, so later edits to one list do not
                                                // affect the other.
                                                if (GetClassDefinition(referenceDef) == GetClassDefinition(reference))
                                                {
                                                    reference.Instance_Id.Clear();
                                                    reference.Instance_Id = (ArrayList)referenceDef.Instance_Id.Clone();
                                                }
                                            }
                                            else if (((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)referenceDef).Definitions.Count > 0)
                                            {
                                                reference.AddNewDefinitionID(((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)(referenceDef)).Definitions[ii].Id);
                                                if (GetClassDefinition(referenceDef) == GetClassDefinition(reference))
                                                {
                                                    reference.Instance_Id.Clear();
                                                    reference.Instance_Id = (ArrayList)referenceDef.Instance_Id.Clone();
                                                }
                                            }
                                        }
                                        // An empty group would leave Definition_Id empty. The
                                        // reference's own ID is stored instead, so the list always
                                        // has at least one entry: a group with zero overloads
                                        // gives [reference.Id].
                                        if (reference.Definition_Id.Count == 0)
                                            reference.Definition_Id.Add(reference.Id);
                                    }
                                    else
                                    {
                                        // A single member: its Definition_Id is cloned so that
                                        // later edits to this reference's list do not change the
                                        // member's list.
                                        reference.Definition_Id = (ArrayList)referenceDef.Definition_Id.Clone();

                                        //start cycle checking
                                        addedDefIDs = new HashSet<int>();
                                        // This walks from the caller's class up through its base
                                        // classes until it reaches the member's class or runs out.
                                        // Example: with C deriving from B and B from A, a member
                                        // of A used in C visits C, B, then stops at A with
                                        // defClass non-null. A member of an unrelated class D ends
                                        // the walk with defClass null.
                                        GARVILIO.CSharp.SymbolTable.Definition defClass = GetClassDefinition(reference);
                                        for (;
                                                    defClass != null && GetClassDefinition(referenceDef) != defClass;
                                                    defClass = GetBaseClassDefinition(defClass))
                                        {
                                            // A class seen twice means the base chain loops, so
                                            // the walk stops. In that case defClass is still
                                            // non-null and is treated like a member from the
                                            // caller's own hierarchy.
                                            if (addedDefIDs.Contains(defClass.Id)) break;
                                            addedDefIDs.Add(defClass.Id);
                                        }
                                        //end cycle checking

                                        if (reference.SourceGraph is MemberAccess)
                                        {
                                            var ma = (MemberAccess)reference.SourceGraph;
                                            // An access whose target is an UnknownReference is
                                            // treated as outside the caller's hierarchy. Its
                                            // instance IDs then depend on the final-field,
                                            // final-constant and property rules below.
                                            if(ma.Target is UnknownReference)
                                            {
                                                defClass = null;
                                            }
                                        }
                                        // A member of the caller's class or one of its base
                                        // classes shares the member's instance IDs (cloned).
                                        if (defClass != null)
                                        {
                                            reference.Instance_Id = (ArrayList)referenceDef.Instance_Id.Clone();
                                        }
                                        else
                                        {
                                            // Outside the hierarchy, instance IDs are copied only
                                            // when GetAncOfType finds a FieldDecl for the member's
                                            // node and that FieldDecl carries Modifier.Final.
                                            FieldDecl tmpField = (FieldDecl)((CSharpGraph)referenceDef.SourceGraph).GetAncOfType(typeof(FieldDecl));
                                            if (tmpField != null && ((int)tmpField.Attributes & (int)Modifier.Final) == (int)Modifier.Final)
                                            {
                                                reference.Instance_Id = (ArrayList)referenceDef.Instance_Id.Clone();
                                            }
                                            else
                                            {
                                                // Same rule for a ConstantDecl: a final constant
                                                // shares the member's instance IDs.
                                                ConstantDecl tmpConstant = (ConstantDecl)((CSharpGraph)referenceDef.SourceGraph).GetAncOfType(typeof(ConstantDecl));
                                                if (tmpConstant != null && ((int)tmpConstant.Attributes & (int)Modifier.Final) == (int)Modifier.Final)
                                                {
                                                    reference.Instance_Id = (ArrayList)referenceDef.Instance_Id.Clone();
                                                }
                                                else
                                                {
                                                    // Property members: an override property sends the
                                                    // reference into the derived classes of the
                                                    // property's class. A non-virtual property tries the
                                                    // base classes instead. A virtual, non-override
                                                    // property adds nothing here.
                                                    PropertyDecl tmpProperty = (PropertyDecl)((CSharpGraph)referenceDef.SourceGraph).GetAncOfType(typeof(PropertyDecl));
                                                    if (tmpProperty != null && tmpProperty.Class != null &&
                                                            ((int)tmpProperty.Attributes & (int)Modifier.Override) == (int)Modifier.Override)
                                                    {
                                                        Go2Children((ClassDecl)tmpProperty.Class, reference);
                                                    }
                                                    else if (tmpProperty != null && tmpProperty.Class != null && ((int)tmpProperty.Attributes & (int)Modifier.Virtual) != (int)Modifier.Virtual)
                                                    {
                                                        // Save, clear, walk, restore: with Definition_Id
                                                        // [12], the list is emptied before Go2Fathers runs.
                                                        // If Go2Fathers adds [7], the result is [7]. If it
                                                        // adds nothing, the saved [12] is put back, so the
                                                        // reference never ends up with no definitions.
                                                        newIDs = (ArrayList)reference.Definition_Id.Clone();
                                                        reference.Definition_Id.Clear();
                                                        Go2Fathers(tmpProperty.Class, reference);
                                                        if(reference.Definition_Id.Count == 0)
                                                        {
                                                            reference.Definition_Id = newIDs;
                                                        }
                                                    }
                                                }//fim else passo 4
                                            }//fim else passo 3
                                        }//fim else passo 2
                                    }
                                }
                                else if (referenceDef == null && targetDef.SourceGraph is ClassDecl && reference.SourceGraph is MemberAccess)
                                {
                                    // Same save-clear-restore pattern as for properties: the
                                    // original IDs survive only if Go2Fathers contributes none.
                                    tmpIDs = (ArrayList)reference.Definition_Id.Clone();
                                    reference.Definition_Id.Clear();
                                    Go2Fathers((TypeDecl)targetDef.SourceGraph, reference);
                                    if (reference.Definition_Id.Count == 0)
                                    {
                                        reference.Definition_Id = tmpIDs;
                                    }
                                }
                                else if (referenceDef == null && targetDef.SourceGraph is Declarator && definition.SourceGraph is ClassDecl && reference.SourceGraph is MemberAccess)
                                {
                                    tmpIDs = (ArrayList)reference.Definition_Id.Clone();
                                    reference.Definition_Id.Clear();
                                    Go2Fathers((TypeDecl)definition.SourceGraph, reference);
                                    if (reference.Definition_Id.Count == 0)
                                    {
                                        reference.Definition_Id = tmpIDs;
                                    }
                                    // Go2Children runs after the restore, so whatever it adds goes
                                    // into whichever list survived, either Go2Fathers' results or
                                    // the saved IDs.
                                    Go2Children((ClassDecl)definition.SourceGraph, reference);
                                }
                                else if (referenceDef == null && targetDef.SourceGraph is Declarator && definition.SourceGraph is InterfaceDecl && reference.SourceGraph is MemberAccess)
                                {
                                    tmpIDs = (ArrayList)reference.Definition_Id.Clone();
                                    reference.Definition_Id.Clear();
                                    Go2Fathers((TypeDecl)definition.SourceGraph, reference);
                                    if (reference.Definition_Id.Count == 0)
                                    {
                                        reference.Definition_Id = tmpIDs;
                                    }
                                    tmpDecl = new ClassDecl();
                                    // The copied fields come from the InterfaceDecl reached
                                    // through the type declaration's Definition.SourceGraph, so
                                    // that node must be an InterfaceDecl or the cast throws.
                                    tmpDecl._father = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph)._father;
                                    tmpDecl.Definition.Id = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Definition.Id;
                                    tmpDecl.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                    tmpDecl.Name = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Name;
                                    tmpDecl.Definition.Scope = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                    tmpDecl.Scope = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Scope;
                                    Go2Children(tmpDecl, reference);
                                }
                                else if (referenceDef == null && targetDef.SourceGraph is InterfaceDecl && reference.SourceGraph is MemberAccess)
                                {
                                    tmpIDs = (ArrayList)reference.Definition_Id.Clone();
                                    reference.Definition_Id.Clear();
                                    Go2Fathers((TypeDecl)targetDef.SourceGraph, reference);
                                    if (reference.Definition_Id.Count == 0)
                                    {
                                        reference.Definition_Id = tmpIDs;
                                    }
                                    tmpDecl = new ClassDecl();
                                    tmpDecl._father = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph)._father;
                                    tmpDecl.Definition.Id = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Definition.Id;
                                    tmpDecl.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                    tmpDecl.Name = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Name;
                                    tmpDecl.Definition.Scope = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                    tmpDecl.Scope = ((InterfaceDecl)((TypeDecl)definition.SourceGraph).Definition.SourceGraph).Scope;
                                    Go2Children(tmpDecl, reference);
                                }
                                // Second stage, independent of the branches above: when the member
                                // is a method group and the chosen definition is a type
                                // declaration (not a member access, declarator or property), the
                                // result is widened across the type hierarchy.
                                if (referenceDef is GARVILIO.CSharp.SymbolTable.OverloadableDefinition && !(definition.SourceGraph is MemberAccess) && !(definition.SourceGraph is Declarator) && !(definition.SourceGraph is PropertyDecl))
                                {
                                    if (definition.SourceGraph is ClassDecl)
                                    {
                                        // tmpDef is cast to OverloadableDefinition inside the
                                        // loop. A non-overloadable result of this second lookup
                                        // throws there and is logged by the inner catch.
                                        tmpDef = ((ClassDecl)definition.SourceGraph).Scope.Lookup(reference.Name);
                                        if (tmpDef != null && ((ClassDecl)definition.SourceGraph).Scope.Lookup(reference.Name) != null)
                                        {
                                            for (int ii = 0; ii < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions.Count; ++ii)
                                            {
                                                attr = (int)((MemberDecl)((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions[ii].SourceGraph).Attributes;
                                                // Each non-virtual overload whose class differs from
                                                // the caller's class triggers a base-type walk.
                                                // There is no save-and-restore here, so whatever
                                                // Go2Fathers adds is appended, once per matching
                                                // overload.
                                                if ((attr & (int)Modifier.Virtual) != (int)Modifier.Virtual && GetClassDefinition(tmpDef).Id != GetClassDefinition(reference).Id)
                                                {
                                                    Go2Fathers((TypeDecl)definition.SourceGraph, reference);
                                                }
                                            }
                                        }
                                    }
                                    else if (definition.SourceGraph is StructDecl)
                                    {
                                        // Struct declarations follow the same rule as classes:
                                        // non-virtual overloads from another class trigger a
                                        // base-type walk that appends IDs.
                                        tmpDef = ((StructDecl)definition.SourceGraph).Scope.Lookup(reference.Name);
                                        if (tmpDef != null && ((StructDecl)definition.SourceGraph).Scope.Lookup(reference.Name) != null)
                                        {
                                            for (int ii = 0; ii < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions.Count; ++ii)
                                            {
                                                attr = (int)((MemberDecl)((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions[ii].SourceGraph).Attributes;
                                                if ((attr & (int)Modifier.Virtual) != (int)Modifier.Virtual && GetClassDefinition(tmpDef).Id != GetClassDefinition(reference).Id)
                                                {
                                                    Go2Fathers((TypeDecl)definition.SourceGraph, reference);
                                                }
                                            }
                                        }
                                    }
                                    else if (definition.SourceGraph is InterfaceDecl)
                                    {
                                        // Interfaces: for each overload the interface is wrapped
                                        // in a temporary ClassDecl and its children are listed.
                                        // The same child walk is repeated once per overload, and
                                        // the duplicate check below keeps the direct IDs from
                                        // repeating.
                                        tmpDef = ((InterfaceDecl)definition.SourceGraph).Scope.Lookup(reference.Name);
                                        if (((InterfaceDecl)definition.SourceGraph).Scope.Lookup(reference.Name) != null)
                                        {
                                            for (int ii = 0; ii < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions.Count; ++ii)
                                            {
                                                tmpDecl = new ClassDecl();
                                                tmpDecl._father = ((InterfaceDecl)definition.SourceGraph)._father;
                                                tmpDecl.Definition.Id = ((InterfaceDecl)definition.SourceGraph).Definition.Id;
                                                tmpDecl.Definition.SourceGraph = ((InterfaceDecl)definition.SourceGraph).Definition.SourceGraph;
                                                tmpDecl.Name = ((InterfaceDecl)definition.SourceGraph).Name;
                                                tmpDecl.Definition.Scope = ((InterfaceDecl)definition.SourceGraph).Definition.Scope;
                                                tmpDecl.Scope = ((InterfaceDecl)definition.SourceGraph).Scope;
                                                string decFullname = tmpDecl.FullName;

                                                // GetChildrenList returns an ArrayList whose entries
                                                // are cast to TypeDecl below. They can be classes or
                                                // interfaces.
                                                ArrayList childrenList = GetChildrenList(tmpDecl);
                                                for (int jj1 = 0; jj1 < childrenList.Count; ++jj1)
                                                {
                                                    // The caller's own class is skipped, so only other
                                                    // types below the interface contribute IDs.
                                                    if (GetClassDefinition(reference).Id != ((TypeDecl)childrenList[jj1]).Definition.Id)
                                                    {
                                                        ClassDecl newClass = null;
                                                        // A child interface is wrapped in a temporary
                                                        // ClassDecl like the parent, so the scope lookup and
                                                        // Go2Children treat it as a class. A child class is
                                                        // used directly.
                                                        if (childrenList[jj1] is InterfaceDecl)
                                                        {
                                                            newClass = new ClassDecl();
                                                            newClass._father = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph)._father;
                                                            newClass.Definition.Id = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Definition.Id;
                                                            newClass.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Definition.SourceGraph;
                                                            newClass.Name = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Name;
                                                            newClass.Definition.Scope = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Definition.Scope;
                                                            newClass.Scope = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Scope;
                                                        }
                                                        else
                                                        {
                                                            newClass = (ClassDecl)childrenList[jj1];
                                                        }

                                                        // The member name is looked up in the child's
                                                        // definition scope. When it is absent, the child
                                                        // contributes nothing and its own children are not
                                                        // walked from here.
                                                        GARVILIO.CSharp.SymbolTable.Definition tmpDef1 = newClass.Definition.Scope.Lookup(reference.Name);

                                                        if (tmpDef1 != null)
                                                        {
                                                            if (tmpDef1 is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                                            {
                                                                for (int ii1 = 0; ii1 < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef1).Definitions.Count; ++ii1)
                                                                {
                                                                    // Linear duplicate check: with Definition_Id [5, 9]
                                                                    // and a child overload group with IDs 9 and 14, only
                                                                    // 14 is added, giving [5, 9, 14].
                                                                    bool alreadyInserted = false;
                                                                    for (int jj2 = 0; jj2 < reference.Definition_Id.Count; ++jj2)
                                                                    {
                                                                        if (((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef1).Definitions[ii1].Id == (int)reference.Definition_Id[jj2])
                                                                        {
                                                                            alreadyInserted = true;
                                                                        }
                                                                    }
                                                                    if (!alreadyInserted)
                                                                    {
                                                                        reference.AddNewDefinitionID(((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef1).Definitions[ii1].Id);
                                                                    }
                                                                }
                                                            }
                                                            // Go2Children runs for every child where the name
                                                            // was found, whether or not the found definition is
                                                            // a method group.
                                                            Go2Children(newClass, reference);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                        tmpDef = null;

                                    // Third stage for classes: if any overload is override, const,
                                    // abstract or static, the search continues into derived
                                    // classes, once per such overload.
                                    if (definition.SourceGraph is ClassDecl)
                                    {
                                        // An access whose target is a BaseRef skips this walk into
                                        // derived classes. Every other reference goes ahead with
                                        // it.
                                        if (reference == null || reference.SourceGraph == null || !(reference.SourceGraph is MemberAccess) || !(((MemberAccess)reference.SourceGraph).Target is BaseRef))
                                        {
                                            tmpDef = ((ClassDecl)definition.SourceGraph).Scope.Lookup(reference.Name);
                                            if (((ClassDecl)definition.SourceGraph).Scope.Lookup(reference.Name) != null)
                                            {                                                
                                                for (int ii = 0; ii < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions.Count; ++ii)
                                                {
                                                    attr = (int)((MemberDecl)((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions[ii].SourceGraph).Attributes;
                                                    if ((attr & (int)Modifier.Override) == (int)Modifier.Override ||
                                                        (attr & (int)Modifier.Const) == (int)Modifier.Const ||
                                                        (attr & (int)Modifier.Abstract) == (int)Modifier.Abstract ||
                                                        (attr & (int)Modifier.Static) == (int)Modifier.Static)
                                                    {
                                                        Go2Children((ClassDecl)definition.SourceGraph, reference);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (definition.SourceGraph is StructDecl)
                                    {
                                        tmpDef = ((StructDecl)definition.SourceGraph).Scope.Lookup(reference.Name);
                                        if (((StructDecl)definition.SourceGraph).Scope.Lookup(reference.Name) != null)
                                        {
                                            for (int ii = 0; ii < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions.Count; ++ii)
                                            {
                                                attr = (int)((MemberDecl)((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions[ii].SourceGraph).Attributes;
                                                if ((attr & (int)Modifier.Override) != (int)Modifier.Override &&
                                                    (attr & (int)Modifier.Const) != (int)Modifier.Const)
                                                {

                                                }
                                            }
                                        }
                                    }
                                    else if (definition.SourceGraph is InterfaceDecl)
                                    {
                                        // Interfaces repeat the child walk from the second stage.
                                        // Because of the duplicate check, overload IDs already
                                        // added there are not added again.
                                        tmpDef = ((InterfaceDecl)definition.SourceGraph).Scope.Lookup(reference.Name);
                                        if (((InterfaceDecl)definition.SourceGraph).Scope.Lookup(reference.Name) != null)
                                        {
                                            for (int ii = 0; ii < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef).Definitions.Count; ++ii)
                                            {
                                                tmpDecl = new ClassDecl();
                                                tmpDecl._father = ((InterfaceDecl)definition.SourceGraph)._father;
                                                tmpDecl.Definition.Id = ((InterfaceDecl)definition.SourceGraph).Definition.Id;
                                                tmpDecl.Definition.SourceGraph = ((InterfaceDecl)definition.SourceGraph).Definition.SourceGraph;
                                                tmpDecl.Name = ((InterfaceDecl)definition.SourceGraph).Name;
                                                tmpDecl.Definition.Scope = ((InterfaceDecl)definition.SourceGraph).Definition.Scope;
                                                tmpDecl.Scope = ((InterfaceDecl)definition.SourceGraph).Scope;
                                                string decFullname = tmpDecl.FullName;

                                                ArrayList childrenList = GetChildrenList(tmpDecl);
                                                for (int jj1 = 0; jj1 < childrenList.Count; ++jj1)
                                                {
                                                    // The caller's own class is excluded here as well.
                                                    if (GetClassDefinition(reference).Id != ((TypeDecl)childrenList[jj1]).Definition.Id)
                                                    {
                                                        ClassDecl newClass = null;
                                                        if (childrenList[jj1] is InterfaceDecl)
                                                        {
                                                            newClass = new ClassDecl();
                                                            newClass._father = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph)._father;
                                                            newClass.Definition.Id = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Definition.Id;
                                                            newClass.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Definition.SourceGraph;
                                                            newClass.Name = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Name;
                                                            newClass.Definition.Scope = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Definition.Scope;
                                                            newClass.Scope = ((InterfaceDecl)((TypeDecl)childrenList[jj1]).Definition.SourceGraph).Scope;
                                                        }
                                                        else
                                                        {
                                                            newClass = (ClassDecl)childrenList[jj1];
                                                        }

                                                        // As in the second stage, a child that does not
                                                        // declare the name is neither added to nor walked
                                                        // into.
                                                        GARVILIO.CSharp.SymbolTable.Definition tmpDef1 = newClass.Definition.Scope.Lookup(reference.Name);

                                                        if (tmpDef1 != null)
                                                        {
                                                            if (tmpDef1 is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
                                                            {
                                                                for (int ii1 = 0; ii1 < ((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef1).Definitions.Count; ++ii1)
                                                                {
                                                                    bool alreadyInserted = false;
                                                                    for (int jj2 = 0; jj2 < reference.Definition_Id.Count; ++jj2)
                                                                    {
                                                                        if (((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef1).Definitions[ii1].Id == (int)reference.Definition_Id[jj2])
                                                                        {
                                                                            alreadyInserted = true;
                                                                        }
                                                                    }
                                                                    if (!alreadyInserted)
                                                                    {
                                                                        reference.AddNewDefinitionID(((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)tmpDef1).Definitions[ii1].Id);
                                                                    }
                                                                }
                                                            }
                                                            Go2Children(newClass, reference);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                        tmpDef = null;
                                }
                                else if (referenceDef == null && reference.SourceGraph != null)
                                {
                                    referenceDef = definition.Scope.Lookup(((CSharpGraph)reference.SourceGraph).FullName);
                                    if (referenceDef != null && referenceDef.Definition_Id != null)
                                    {
                                        // The found definition's Definition_Id list is assigned
                                        // without cloning, so the reference and that definition
                                        // share one list object afterward.
                                        reference.Definition_Id = referenceDef.Definition_Id;
                                    }
                                    else if (referenceDef == null && definition != null)
                                    {
                                        // Last resort: GeneralAST.AllSymbolsIDByFirstName gives
                                        // every symbol ID registered under this name, or null when
                                        // the name is absent.
                                        ArrayList allIdsByFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[reference.Name];
                                        if (allIdsByFirstName != null)
                                        {
                                            for (int ii = 0; ii < allIdsByFirstName.Count; ++ii)
                                            {
                                                int auxID = (int)allIdsByFirstName[ii];
                                                // Only symbols with a higher ID than this reference
                                                // are considered. Those still count toward this loop
                                                // even if they come later in the enumeration.
                                                if (reference.Id < auxID)
                                                {
                                                    GARVILIO.CSharp.SymbolTable.Definition auxDef = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[auxID];
                                                    // A candidate qualifies when it is a member access
                                                    // whose target is a declaration with the same
                                                    // definition ID as this reference's target, for
                                                    // example another x.total on the same x.
                                                    if (auxDef != null && auxDef.SourceGraph != null && 
                                                        auxDef.SourceGraph is MemberAccess && ((MemberAccess)auxDef.SourceGraph).Target != null &&
                                                        ((MemberAccess)auxDef.SourceGraph).Target is IDeclaration)
                                                    {
                                                        IDeclaration auxDecl = (((MemberAccess)auxDef.SourceGraph).Target as IDeclaration);
                                                        if (((MemberAccess)reference.SourceGraph).Target is IDeclaration &&
                                                            auxDecl.Definition.Id == ((IDeclaration)((MemberAccess)reference.SourceGraph).Target).Definition.Id)
                                                        {
                                                            // Both lists are shared with the candidate, not
                                                            // cloned. The loop does not stop at a match, so the
                                                            // last qualifying candidate wins. Example: name IDs
                                                            // [12, 40, 55, 70] with this reference at 40 and
                                                            // matches at 55 and 70 leave the lists of symbol 70.
                                                            reference.Definition_Id = auxDef.Definition_Id;
                                                            reference.Instance_Id = auxDef.Instance_Id;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (reference.SourceGraph is UnknownReference)
                        {
                            // An unknown reference is a plain name. Its class is found from the
                            // reference's definition, and the name is looked up in that class's
                            // scope.
                            UnknownReference tmpRef = (UnknownReference)reference.SourceGraph;
                            GARVILIO.CSharp.SymbolTable.Definition tmpClass = GetClassDefinition(tmpRef.Definition);
                            if (tmpClass != null)
                            {
                                GARVILIO.CSharp.SymbolTable.Definition tmpFieldDef = tmpClass.Scope.Lookup(reference.Name);
                                if (tmpFieldDef != null)
                                {
                                    // Instance IDs are copied (cloned) only when the class
                                    // member's first definition ID equals the reference's first,
                                    // for example both [31, …]. Either list being empty throws
                                    // here and is logged by the inner catch.
                                    if ((int)((GARVILIO.CSharp.SymbolTable.Definition)tmpFieldDef).Definition_Id[0] == (int)reference.Definition_Id[0])
                                    {
                                        reference.Instance_Id = (ArrayList)tmpFieldDef.Instance_Id.Clone();
                                    }
                                }
                            }
                            if (reference.SourceGraph != null)
                            {
                                UnknownReference tmpParam = reference.SourceGraph as UnknownReference;
                                // When the name is the method part of an invocation (parent a
                                // MethodRef whose parent is a MethodInvokeExpr) and it sits in a
                                // ClassDecl, the search continues into that class's derived
                                // classes.
                                if (tmpParam != null && tmpParam._father != null && tmpParam._father is MethodRef && tmpParam._father._father != null && tmpParam._father._father is MethodInvokeExpr && tmpParam.Class != null && tmpParam.Class is ClassDecl)
                                {
                                    Go2Children((ClassDecl)((CSharpGraph)reference.SourceGraph).Class, reference);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // The exception is logged under this method's name, and the loop continues
                        // with the next symbol.
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex.ToString());
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Reached only when the loop itself fails. The remaining symbols are not
                // processed.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex.ToString());
            }
            finally
            {
                // Written from the finally block, so the exit entry appears after both normal
                // completion and a logged failure.
                Log.Write("Wxit PostResolve1");
            }
        }
    }
}
