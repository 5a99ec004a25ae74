/*
 * Runs a late resolution pass over every entry in PerlAST.SymbolTable and rebinds member accesses
 * and unknown references to the declarations they most likely reach. For a MemberAccess it finds
 * the definition of the target's type, looks the member name up in that type's scope and drops
 * candidates hidden by private or default access. It then fills Definition_Id with the reachable
 * declaration ids and Instance_Id with instance ids, widening both through base and derived types
 * via Go2Fathers and Go2Children. Progress is reported through Configuration.System_Phase, and
 * failures are written to the log rather than thrown.
 */
namespace Belvelio.PerlParserToDom
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using static Belvelio.Log;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using FileLocation = Belvelio.Common.FileLocation;
using QWhaleBase = Belvelio.Dom.QWhaleBase;
using SyntaxException = Antlr.SyntaxException;

    /// <summary>
    /// class <c>PerlAST</c>.
    /// </summary>
    public partial class PerlAST : IAST
    {
        /// <summary>
        /// PostResolve
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve1()
        {
            // The outer try covers the setup and the loop itself. Any exception that escapes the
            // per-definition handler ends the pass, but it is only logged, so the caller of
            // PostResolve1 never sees it.
            try
            {
                // Paired with the exit message in the finally block, so the log marks where this
                // pass began and ended even when it fails.
                Log.Write("Enter PostResolve1");
                // Shared scratch value for member attribute flags. It is reassigned from a
                // MemberDecl before every test, so a value left over from an earlier definition or
                // overload is never read.
                long attr = 0;
                // The progress stage is sized to the symbol count because NextStep runs exactly
                // once per definition, before any early continue.
                Configuration.System_Phase.StartNewStage(SymbolTable.Count);
                // tDef, refDef and memberDef are declared outside the loop but are set again in
                // every iteration that reaches their use. An iteration that cannot find tDef
                // leaves through continue before tDef is read.
                Definition tDef = null;
                Definition refDef = null;
                Definition memberDef = null;
                // Every definition is visited in table order. Definitions whose source graph is
                // neither a MemberAccess nor an UnknownReference only advance the progress
                // counter.
                foreach (Definition memberDef0 in PerlAST.SymbolTable)
                {
                    // Copied into the outer variable so the rest of the body can reassign
                    // memberDef's lists through a single name.
                    memberDef = memberDef0;
                    // The per-definition try isolates failures. A bad cast or a null reference
                    // while handling one symbol is logged, and the loop moves on to the next
                    // symbol.
                    try
                    {
                        // Advanced first so the step count stays in step with the stage size set
                        // above, even for skipped definitions.
                        Configuration.System_Phase.NextStep();
                        if (memberDef.SourceGraph is MemberAccess)
                        {
                            Definition defTemp = null;
                            // defTemp is the definition of the expression on the left of the
                            // member access, for example the variable x in x.Foo.
                            defTemp = this.GetTargetDefinition(memberDef);
                            if (defTemp != null)
                            {
                                // The target type is chosen in this order. The declared type's
                                // definition comes first. If there is none, the single candidate
                                // in Definition_Id is used. For example, a variable declared as
                                // Widget gives tDef = Widget. A target with zero or several
                                // candidate ids is ambiguous, so the member is left as it is.
                                if (defTemp.Type != null)
                                {
                                    // AllSymbols is indexed by definition id, so this turns the
                                    // type reference into the full Definition of the type.
                                    tDef = (Definition)GeneralAST.AllSymbols[defTemp.Type.Definition.Id];
                                }
                                else if (defTemp.Definition_Id.Count == 1)
                                {
                                    tDef = (Definition)GeneralAST.AllSymbols[defTemp.Definition_Id[0]];
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // When no target definition can be resolved there is nothing to
                                // look the member up in, and memberDef keeps whatever ids it
                                // already had.
                                continue;
                            }

                            // First lookup: the member name directly in the scope of the target's
                            // type.
                            refDef = tDef.Scope.Lookup(memberDef.Name);
                            if (refDef == null && tDef != null)
                            {
                                // Fallback lookup. When tDef itself is typed by a TypeRef, for
                                // example an alias or a variable-like definition, the member is
                                // searched in the scope of the type it refers to.
                                TypeRef tr = tDef.Type as TypeRef;
                                if (tr != null && tr.Definition != null && tr.Definition.Scope != null)
                                {
                                    refDef = tr.Definition.Scope.Lookup(memberDef.Name);
                                }
                            }

                            // Access filtering runs only for members found outside an assembly
                            // scope whose source is a Declarator, that is, a declared field or
                            // variable name rather than an overload group.
                            if (!(tDef.Scope is AssemblyScope) && refDef != null && refDef.SourceGraph is Declarator)
                            {
                                Declarator d = (Declarator)refDef.SourceGraph;
                                // The declarator's grandparent must be a MemberDecl for its
                                // attributes to be read. A declarator in any other position is
                                // discarded as a candidate.
                                if (d != null && d.p_father != null && d.p_father._father is MemberDecl)
                                {
                                    // Attributes is narrowed to int and then widened to long
                                    // again. The flag tests below therefore only see the low 32
                                    // bits.
                                    attr = (int)((MemberDecl)d.p_father._father).Attributes;
                                    // The candidate is dropped when all of the following hold: the
                                    // member is private or carries no attribute flags at all (attr
                                    // == 0, treated as default access); it is not reached through
                                    // this; and it is declared in a class whose full name differs
                                    // from the accessing code's class. For example, obj.count,
                                    // where count is private in class A and the access is in class
                                    // B, leaves refDef null.
                                    if (((attr & (long)MemberAttributes.Private) == (long)MemberAttributes.Private || attr == 0) && !(((MemberAccess)memberDef.SourceGraph).Target is ThisRef) && ((CSharpGraph)refDef.SourceGraph).Class != null && ((CSharpGraph)refDef.SourceGraph).Class.FullName != ((CSharpGraph)memberDef.SourceGraph).Class.FullName)
                                    {
                                        refDef = null;
                                    }
                                }
                                else
                                {
                                    refDef = null;
                                }
                            }

                            if (refDef != null && !(tDef.Scope is AssemblyScope))
                            {
                                // Methods and other overloadable members: memberDef's candidate
                                // list is rebuilt from scratch out of the overload set.
                                if (refDef is OverloadableDefinition)
                                {
                                    memberDef.Definition_Id.Clear();
                                    // Each overload in the group is visited once. The first branch
                                    // takes overloads that are neither private nor internal, or
                                    // that are declared in the same class as the access. The else
                                    // branch takes every other overload, because its Count > 0
                                    // test always holds inside the loop. As a result, every
                                    // overload id is added.
                                    for (int i = 0; i < ((OverloadableDefinition)refDef).Definitions.Count; i++)
                                    {
                                        attr = (int)((MemberDecl)((OverloadableDefinition)refDef).Definitions[i].SourceGraph).Attributes;
                                        if (((attr & (long)MemberAttributes.Private) != (long)MemberAttributes.Private && (attr & (long)MemberAttributes.Internal) != (long)MemberAttributes.Internal) || (this.
                                                GetClassDefinition(memberDef) != null && this.GetClassDefinition(refDef) != null && this.GetClassDefinition(memberDef).Id == this.GetClassDefinition(refDef).Id))
                                        {
                                            memberDef.AddNewDefinitionID(((OverloadableDefinition)refDef).Definitions[i].Id);
                                            // This is a reference comparison of the two class
                                            // definitions. When the overload lives in the
                                            // accessing member's own class, the instance list is
                                            // replaced by a copy of refDef's, so later edits to
                                            // one list do not affect the other.
                                            if (this.GetClassDefinition(refDef) == this.GetClassDefinition(memberDef))
                                            {
                                                memberDef.Instance_Id.Clear();
                                                memberDef.Instance_Id = (ArrayList)refDef.Instance_Id.Clone();
                                            }
                                        }
                                        else if (((OverloadableDefinition)refDef).Definitions.Count > 0)
                                        {
                                            memberDef.AddNewDefinitionID(((OverloadableDefinition)refDef).Definitions[i].Id);
                                            if (this.GetClassDefinition(refDef) == this.GetClassDefinition(memberDef))
                                            {
                                                memberDef.Instance_Id.Clear();
                                                memberDef.Instance_Id = (ArrayList)refDef.Instance_Id.Clone();
                                            }
                                        }
                                    }

                                    // If the overload group was empty, the member falls back to
                                    // pointing at itself. This keeps Definition_Id non-empty for
                                    // later passes.
                                    if (memberDef.Definition_Id.Count == 0)
                                    {
                                        memberDef.Definition_Id.Add(memberDef.Id);
                                    }
                                }
                                else
                                {
                                    // A non-overloadable member inherits refDef's candidate ids as
                                    // a copy, so later Clear or Add calls on memberDef do not
                                    // change refDef.
                                    memberDef.Definition_Id = (ArrayList)refDef.Definition_Id.Clone();
                                    // Walks up from the accessing member's class through its base
                                    // classes until it reaches the class that declares refDef. The
                                    // visited set stops the walk if the inheritance chain loops
                                    // back on itself.
                                    HashSet<int> visited = new HashSet<int>();
                                    Definition classDef = this.GetClassDefinition(memberDef);
                                    // Worked case: with C : B : A, a field declared in A and
                                    // accessed inside C, the walk goes C, then B, then A. It stops
                                    // with classDef = A, which is non-null. Accessed from an
                                    // unrelated class D, the walk goes D, then null.
                                    while (classDef != null && this.GetClassDefinition(refDef) != classDef)
                                    {
                                        if (visited.Contains(classDef.Id))
                                        {
                                            break;
                                        }

                                        visited.Add(classDef.Id);
                                        classDef = this.GetBaseClassDefinition(classDef);
                                    }

                                    // A member reached through an unknown target is never treated
                                    // as inherited. It falls through to the public field, constant
                                    // and property checks below.
                                    if (memberDef.SourceGraph is MemberAccess &&
                                            ((MemberAccess)memberDef.SourceGraph).Target is
                                            UnknownReference)
                                    {
                                        classDef = null;
                                    }

                                    // A non-null classDef means the accessing class is the
                                    // declaring class or derives from it, so it shares the
                                    // declaring member's instances.
                                    if (classDef != null)
                                    {
                                        memberDef.Instance_Id = (ArrayList)refDef.Instance_Id.Clone();
                                    }
                                    else
                                    {
                                        // Outside the inheritance chain, instances are copied only
                                        // for public fields. GetAncOfType finds the FieldDecl that
                                        // encloses the referenced declarator.
                                        FieldDecl fd = (FieldDecl)((CSharpGraph)refDef.SourceGraph).GetAncOfType(typeof(FieldDecl));
                                        if (fd != null && ((long)fd.Attributes & (long)MemberAttributes.Public) ==
                                                (long)MemberAttributes.Public)
                                        {
                                            memberDef.Instance_Id = (ArrayList)refDef.Instance_Id.Clone();
                                        }
                                        else
                                        {
                                            // The same rule for constants: only a public
                                            // ConstantDecl shares its instance list with outside
                                            // accessors.
                                            ConstantDecl cd = (ConstantDecl)((CSharpGraph)refDef.SourceGraph)
                                                              .GetAncOfType(typeof(ConstantDecl));
                                            if (cd != null && ((long)cd.Attributes & (long)MemberAttributes.Public) ==
                                                    (long)MemberAttributes.Public)
                                            {
                                                memberDef.Instance_Id = (ArrayList)refDef.Instance_Id.Clone();
                                            }
                                            else
                                            {
                                                // For properties, a static property widens the
                                                // candidates through the derived types of its class.
                                                PropertyDecl pd = (PropertyDecl)((CSharpGraph)refDef.SourceGraph).GetAncOfType(typeof(PropertyDecl));
                                                if (pd != null && pd.Class != null && ((long)pd.Attributes & (long)MemberAttributes.Static) == (long)MemberAttributes.Static)
                                                {
                                                    this.Go2Children((ClassDecl)pd.Class, memberDef);
                                                }
                                                else if (pd != null && pd.Class != null && ((long)pd.Attributes & (long)MemberAttributes.New) !=
                                                         (long)MemberAttributes.New)
                                                {
                                                    // A property not declared with new searches the base
                                                    // types instead. The current ids are saved and the
                                                    // list is cleared so that Go2Fathers starts empty.
                                                    // If it adds nothing, the saved ids are restored, so
                                                    // the member is never left without candidates.
                                                    ArrayList a_DefID = (ArrayList)memberDef.Definition_Id.Clone();
                                                    memberDef.Definition_Id.Clear();
                                                    this.Go2Fathers(pd.Class, memberDef);
                                                    if (memberDef.Definition_Id.Count == 0)
                                                    {
                                                        memberDef.Definition_Id = a_DefID;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (refDef == null && defTemp.SourceGraph is ClassDecl && memberDef.SourceGraph is MemberAccess)
                            {
                                ArrayList a_DefID = (ArrayList)memberDef.Definition_Id.Clone();
                                memberDef.Definition_Id.Clear();
                                this.Go2Fathers((TypeDecl)defTemp.SourceGraph, memberDef);
                                if (memberDef.Definition_Id.Count == 0)
                                {
                                    memberDef.Definition_Id = a_DefID;
                                }
                            }
                            else if (refDef == null && defTemp.SourceGraph is Declarator && tDef.SourceGraph is ClassDecl && memberDef.SourceGraph is MemberAccess)
                            {
                                ArrayList a_DefID = (ArrayList)memberDef.Definition_Id.Clone();
                                memberDef.Definition_Id.Clear();
                                this.Go2Fathers((TypeDecl)tDef.SourceGraph, memberDef);
                                if (memberDef.Definition_Id.Count == 0)
                                {
                                    memberDef.Definition_Id = a_DefID;
                                }

                                this.Go2Children((ClassDecl)tDef.SourceGraph, memberDef);
                            }
                            else if (refDef == null && defTemp.SourceGraph is Declarator && tDef.SourceGraph is InterfaceDecl && memberDef.SourceGraph is MemberAccess)
                            {
                                ArrayList a_DefID = (ArrayList)memberDef.Definition_Id.Clone();
                                memberDef.Definition_Id.Clear();
                                this.Go2Fathers((TypeDecl)tDef.SourceGraph, memberDef);
                                if (memberDef.Definition_Id.Count == 0)
                                {
                                    memberDef.Definition_Id = a_DefID;
                                }

                                // Go2Children accepts only a ClassDecl. A temporary ClassDecl is
                                // therefore built that copies the interface's parent, definition
                                // id, source graph, name and both scopes, so the interface's
                                // implementors can be walked as if it were a class. The temporary
                                // object is not attached to the tree.
                                ClassDecl c = new ClassDecl();
                                c._father = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph)._father;
                                c.Definition.Id = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Definition.Id;
                                c.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                c.Name = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Name;
                                c.Definition.Scope = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                c.Scope = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Scope;
                                this.Go2Children(c, memberDef);
                            }
                            else if (refDef == null && defTemp.SourceGraph is InterfaceDecl && memberDef.SourceGraph is MemberAccess)
                            {
                                ArrayList a_DefID = (ArrayList)memberDef.Definition_Id.Clone();
                                memberDef.Definition_Id.Clear();
                                this.Go2Fathers((TypeDecl)defTemp.SourceGraph, memberDef);
                                if (memberDef.Definition_Id.Count == 0)
                                {
                                    memberDef.Definition_Id = a_DefID;
                                }

                                ClassDecl c = new ClassDecl();
                                c._father = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph)._father;
                                c.Definition.Id = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Definition.Id;
                                c.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
                                c.Name = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Name;
                                c.Definition.Scope = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Definition.Scope;
                                c.Scope = ((InterfaceDecl)((TypeDecl)tDef.SourceGraph).Definition.SourceGraph).Scope;
                                this.Go2Children(c, memberDef);
                            }

                            // Second phase, only for overload groups reached through a type
                            // declaration itself, not through a member access, declarator or
                            // property. It widens the candidates along the hierarchy of the
                            // declaring type.
                            if (refDef is OverloadableDefinition && !(tDef.SourceGraph is
                                    MemberAccess) && !(tDef.SourceGraph is Declarator) && !(tDef.SourceGraph is PropertyDecl))
                            {
                                OverloadableDefinition o_refDef = null;
                                if (tDef.SourceGraph is ClassDecl)
                                {
                                    // The cast requires this lookup to return an overload group.
                                    // Any other definition kind throws, and the per-definition
                                    // handler logs it and skips the rest of this symbol.
                                    o_refDef = (OverloadableDefinition)((ClassDecl)tDef.
                                                                      SourceGraph).Scope.Lookup(memberDef.Name);
                                    if (o_refDef != null && ((ClassDecl)tDef.SourceGraph).Scope.
                                            Lookup(memberDef.Name) != null)
                                    {
                                        for (int i = 0; i < o_refDef.Definitions.Count; i++)
                                        {
                                            attr = (int)((MemberDecl)o_refDef.Definitions[i].SourceGraph).
                                                   Attributes;
                                            // Each overload that is not declared with new, and
                                            // whose group belongs to a different class than the
                                            // access, triggers a base-class walk. Definition_Id is
                                            // not cleared first, so whatever Go2Fathers adds joins
                                            // the ids already collected.
                                            if ((attr & (long)MemberAttributes.New) !=
                                                    (long)MemberAttributes.New && this.GetClassDefinition(
                                                        o_refDef).Id != this.GetClassDefinition(memberDef).Id)
                                            {
                                                this.Go2Fathers((TypeDecl)tDef.SourceGraph, memberDef);
                                            }
                                        }
                                    }
                                }
                                else if (tDef.SourceGraph is StructDecl)
                                {
                                    o_refDef = (OverloadableDefinition)((StructDecl)tDef.
                                                                      SourceGraph).Scope.Lookup(memberDef.Name);
                                    if (o_refDef != null && ((StructDecl)tDef.SourceGraph).Scope.
                                            Lookup(memberDef.Name) != null)
                                    {
                                        for (int i = 0; i < o_refDef.Definitions.Count; i++)
                                        {
                                            attr = (int)((MemberDecl)o_refDef.Definitions[i].SourceGraph).
                                                   Attributes;
                                            if ((attr & (long)MemberAttributes.New) !=
                                                    (long)MemberAttributes.New && this.GetClassDefinition(
                                                        o_refDef).Id != this.GetClassDefinition(memberDef).Id)
                                            {
                                                this.Go2Fathers((TypeDecl)tDef.SourceGraph, memberDef);
                                            }
                                        }
                                    }
                                }
                                else if (tDef.SourceGraph is InterfaceDecl)
                                {
                                    // For an interface target, every implementing or extending
                                    // type is visited so that their same-named members become
                                    // candidates as well.
                                    o_refDef = (OverloadableDefinition)((InterfaceDecl)tDef
                                                                      .SourceGraph).Scope.Lookup(memberDef.Name);
                                    if (((InterfaceDecl)tDef.SourceGraph).Scope.Lookup(memberDef.Name) != null)
                                    {
                                        for (int i = 0; i < o_refDef.Definitions.Count; i++)
                                        {
                                            // The interface is wrapped in a temporary ClassDecl,
                                            // as above, so that GetChildrenList can be asked for
                                            // its derived types.
                                            ClassDecl cla = new ClassDecl();
                                            cla._father = ((InterfaceDecl)tDef.SourceGraph)._father;
                                            cla.Definition.Id = ((InterfaceDecl)tDef.SourceGraph).Definition.Id;
                                            cla.Definition.SourceGraph = ((InterfaceDecl)tDef.SourceGraph).
                                                                         Definition.SourceGraph;
                                            cla.Name = ((InterfaceDecl)tDef.SourceGraph).Name;
                                            cla.Definition.Scope = ((InterfaceDecl)tDef.SourceGraph).
                                                                   Definition.Scope;
                                            cla.Scope = ((InterfaceDecl)tDef.SourceGraph).Scope;

                                            string fullName = cla.FullName;

                                            // Each entry in the returned list is cast to TypeDecl.
                                            // Entries may themselves be interfaces, and those are
                                            // wrapped again below.
                                            ArrayList classList = this.GetChildrenList(cla);
                                            for (int j = 0; j < classList.Count; j++)
                                            {
                                                // The accessing member's own class is skipped, so
                                                // its members are not added back through the
                                                // hierarchy.
                                                if (this.GetClassDefinition(memberDef).Id !=
                                                        ((TypeDecl)classList[j]).Definition.Id)
                                                {
                                                    ClassDecl c = null;
                                                    if (classList[j] is InterfaceDecl)
                                                    {
                                                        c = new ClassDecl();
                                                        c._father = ((InterfaceDecl)((TypeDecl)classList[j]).
                                                                     Definition.SourceGraph)._father;
                                                        c.Definition.Id = ((InterfaceDecl)((TypeDecl)classList[j]).
                                                                           Definition.SourceGraph).Definition.Id;
                                                        c.Definition.SourceGraph =
                                                            ((InterfaceDecl)((TypeDecl)classList[j]).Definition.SourceGraph).
                                                            Definition.SourceGraph;
                                                        c.Name = ((InterfaceDecl)((TypeDecl)classList[j]).Definition.
                                                                  SourceGraph).Name;
                                                        c.Definition.Scope = ((InterfaceDecl)((TypeDecl)classList[j]).
                                                                              Definition.SourceGraph).Definition.Scope;
                                                        c.Scope = ((InterfaceDecl)((TypeDecl)classList[j]).Definition.
                                                                   SourceGraph).Scope;
                                                    }
                                                    else
                                                    {
                                                        c = (ClassDecl)classList[j];
                                                    }

                                                    // The member name is looked up in the derived type's
                                                    // scope. Types that do not declare the member
                                                    // contribute nothing and are not descended into
                                                    // further.
                                                    Definition d = c.Definition.Scope.Lookup(memberDef.Name);
                                                    if (d != null)
                                                    {
                                                        if (d is OverloadableDefinition)
                                                        {
                                                            for (int k = 0; k < ((OverloadableDefinition)d).
                                                                    Definitions.Count; k++)
                                                            {
                                                                // This is a linear duplicate check before adding an
                                                                // id. For example, with Definition_Id = [5, 7] and
                                                                // child overloads 7 and 9, only 9 is added, giving
                                                                // [5, 7, 9].
                                                                bool refIshere = false;
                                                                for (int l = 0; l < memberDef.Definition_Id.Count; l++)
                                                                {
                                                                    if (((OverloadableDefinition)d).Definitions[k].Id == (int)
                                                                            memberDef.Definition_Id[l])
                                                                    {
                                                                        refIshere = true;
                                                                    }
                                                                }

                                                                if (!refIshere)
                                                                {
                                                                    memberDef.AddNewDefinitionID(((OverloadableDefinition)d).Definitions[k].Id);
                                                                }
                                                            }
                                                        }

                                                        // Continues the same expansion into the descendants
                                                        // of this derived type.
                                                        this.Go2Children(c, memberDef);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    o_refDef = null;
                                }

                                // Third phase for class targets. It is skipped when the access
                                // goes through base, because a base access binds to the base
                                // member and not to overrides in subclasses.
                                if (tDef.SourceGraph is ClassDecl)
                                {
                                    if (memberDef == null || memberDef.SourceGraph == null || !(memberDef.
                                            SourceGraph is MemberAccess) || !(((MemberAccess)memberDef.SourceGraph).Target is
                                                                              BaseRef))
                                    {
                                        o_refDef = (OverloadableDefinition)((ClassDecl)tDef.
                                                                          SourceGraph).Scope.Lookup(memberDef.Name);
                                        if (((ClassDecl)tDef.SourceGraph).Scope.Lookup(memberDef.Name) != null)
                                        {
                                            for (int i = 0; i < o_refDef.Definitions.Count; i++)
                                            {
                                                attr = (int)((MemberDecl)o_refDef.Definitions[i].SourceGraph).Attributes;
                                                // Each overload that is static, internal, protected
                                                // or private adds the derived classes' members
                                                // through Go2Children. A group with several such
                                                // overloads runs the walk once per matching
                                                // overload.
                                                if ((attr & (long)MemberAttributes.Static) ==
                                                        (long)MemberAttributes.Static || (attr & (long)
                                                                                          MemberAttributes.Internal) == (long)MemberAttributes.Internal
                                                        || (attr & (long)MemberAttributes.Protected) == (long)
                                                        MemberAttributes.Protected || (attr & (long)MemberAttributes.Private) ==
                                                        (long)MemberAttributes.Private)
                                                {
                                                    this.Go2Children((ClassDecl)tDef.SourceGraph, memberDef);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (tDef.SourceGraph is StructDecl)
                                {
                                    o_refDef = (OverloadableDefinition)((StructDecl)tDef.
                                                                      SourceGraph).Scope.Lookup(memberDef.Name);
                                    if (((StructDecl)tDef.SourceGraph).Scope.Lookup(memberDef.Name) != null)
                                    {
                                        for (int i = 0; i < o_refDef.Definitions.Count; i++)
                                        {
                                            attr = (int)((MemberDecl)o_refDef.Definitions[i].SourceGraph).
                                                   Attributes;
                                        }
                                    }
                                }
                                else if (tDef.SourceGraph is InterfaceDecl)
                                {
                                    // The interface case repeats the implementor walk of the
                                    // second phase, with the same wrapping, skip and duplicate
                                    // rules. Duplicates are suppressed by the membership check, so
                                    // a second pass adds no repeated ids.
                                    o_refDef = (OverloadableDefinition)((InterfaceDecl)tDef.
                                                                      SourceGraph).Scope.Lookup(memberDef.Name);
                                    if (((InterfaceDecl)tDef.SourceGraph).Scope.Lookup(memberDef.Name) != null)
                                    {
                                        for (int i = 0; i < o_refDef.Definitions.Count; i++)
                                        {
                                            ClassDecl cla = new ClassDecl();
                                            cla._father = ((InterfaceDecl)tDef.SourceGraph)._father;
                                            cla.Definition.Id = ((InterfaceDecl)tDef.SourceGraph).Definition.Id;
                                            cla.Definition.SourceGraph = ((InterfaceDecl)tDef.SourceGraph).
                                                                         Definition.SourceGraph;
                                            cla.Name = ((InterfaceDecl)tDef.SourceGraph).Name;
                                            cla.Definition.Scope = ((InterfaceDecl)tDef.SourceGraph).
                                                                   Definition.Scope;
                                            cla.Scope = ((InterfaceDecl)tDef.SourceGraph).Scope;

                                            string fullName = cla.FullName;

                                            ArrayList classList = this.GetChildrenList(cla);
                                            for (int j = 0; j < classList.Count; j++)
                                            {
                                                // As in the second phase, the accessing member's own
                                                // class is excluded from the walk.
                                                if (this.GetClassDefinition(memberDef).Id !=
                                                        ((TypeDecl)classList[j]).Definition.Id)
                                                {
                                                    ClassDecl c = null;
                                                    if (classList[j] is InterfaceDecl)
                                                    {
                                                        c = new ClassDecl();
                                                        c._father = ((InterfaceDecl)((TypeDecl)classList[j]).
                                                                     Definition.SourceGraph)._father;
                                                        c.Definition.Id = ((InterfaceDecl)((TypeDecl)classList[j]).
                                                                           Definition.SourceGraph).Definition.Id;
                                                        c.Definition.SourceGraph =
                                                            ((InterfaceDecl)((TypeDecl)classList[j]).Definition.SourceGraph).
                                                            Definition.SourceGraph;
                                                        c.Name = ((InterfaceDecl)((TypeDecl)classList[j]).Definition.
                                                                  SourceGraph).Name;
                                                        c.Definition.Scope = ((InterfaceDecl)((TypeDecl)classList[j]).
                                                                              Definition.SourceGraph).Definition.Scope;
                                                        c.Scope = ((InterfaceDecl)((TypeDecl)classList[j]).Definition.
                                                                   SourceGraph).Scope;
                                                    }
                                                    else
                                                    {
                                                        c = (ClassDecl)classList[j];
                                                    }

                                                    Definition d = c.Definition.Scope.Lookup(memberDef.Name);
                                                    if (d != null)
                                                    {
                                                        if (d is OverloadableDefinition)
                                                        {
                                                            for (int k = 0; k < ((OverloadableDefinition)d).
                                                                    Definitions.Count; k++)
                                                            {
                                                                bool refIshere = false;
                                                                for (int l = 0; l < memberDef.Definition_Id.Count; l++)
                                                                {
                                                                    // The same duplicate test as above: an overload id
                                                                    // is appended only if Definition_Id does not already
                                                                    // contain it.
                                                                    if (((OverloadableDefinition)d).Definitions[k].Id == (int)
                                                                            memberDef.Definition_Id[l])
                                                                    {
                                                                        refIshere = true;
                                                                    }
                                                                }

                                                                if (!refIshere)
                                                                {
                                                                    memberDef.AddNewDefinitionID(((OverloadableDefinition)d).Definitions[k].Id);
                                                                }
                                                            }
                                                        }

                                                        this.Go2Children(c, memberDef);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    o_refDef = null;
                                }
                            }
                            else if (refDef == null && memberDef.SourceGraph != null)
                            {
                                refDef = tDef.Scope.Lookup(((CSharpGraph)memberDef.SourceGraph).FullName);
                                if (refDef != null && refDef.Definition_Id != null)
                                {
                                    // This assigns the list reference, not a copy. memberDef and
                                    // refDef then share one ArrayList, and a later change to
                                    // either one is seen by both.
                                    memberDef.Definition_Id = refDef.Definition_Id;
                                }
                                else if (refDef == null && tDef != null)
                                {
                                    // Otherwise, other symbols with the same short name are
                                    // searched for. AllSymbolsIDByFirstName maps a name to an
                                    // ArrayList of definition ids, or to null when the name is
                                    // unknown.
                                    ArrayList ids = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[memberDef.Name];
                                    if (ids != null)
                                    {
                                        for (int i = 0; i < ids.Count; i++)
                                        {
                                            int id = (int)ids[i];
                                            // Only symbols with a larger id are considered. A
                                            // candidate is used when it is also a member access
                                            // whose target declaration has the same definition id
                                            // as this access's target. Every match overwrites the
                                            // previous one, so the last match in list order wins.
                                            // For example, with ids [3, 12, 20] and memberDef.Id =
                                            // 10, symbols 12 and 20 are checked, and if both
                                            // match, 20's lists remain.
                                            if (memberDef.Id < id)
                                            {
                                                Definition defTemplate = (Definition)GeneralAST.
                                                                         AllSymbols[id];
                                                if (defTemplate != null && defTemplate.SourceGraph != null && defTemplate.
                                                        SourceGraph is
                                                        MemberAccess && ((MemberAccess)defTemplate.
                                                                         SourceGraph).Target != null && ((MemberAccess)defTemplate.SourceGraph)
                                                        .Target is IDeclaration)
                                                {
                                                    IDeclaration idecl_target = ((MemberAccess)defTemplate.SourceGraph).Target as IDeclaration;
                                                    if (((MemberAccess)memberDef.SourceGraph).Target is IDeclaration && idecl_target.Definition != null && ((IDeclaration)((MemberAccess)memberDef.SourceGraph).Target).Definition != null
                                                            && idecl_target.Definition.Id == ((IDeclaration)
                                                                                              ((MemberAccess)
                                                                                               memberDef.SourceGraph)
                                                                                              .Target).Definition.Id)
                                                    {
                                                        // Both lists are shared by reference with the
                                                        // matching symbol rather than cloned.
                                                        memberDef.Definition_Id = defTemplate.Definition_Id;
                                                        memberDef.Instance_Id = defTemplate.Instance_Id;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (memberDef.SourceGraph is UnknownReference)
                        {
                            // An unknown reference is resolved relative to the class that encloses
                            // the definition it points at.
                            UnknownReference ud = (UnknownReference)memberDef.SourceGraph;
                            Definition classDef = this.GetClassDefinition((Definition)ud.Definition);
                            if (classDef != null)
                            {
                                Definition def = classDef.Scope.Lookup(memberDef.Name);
                                // Instance ids are copied only when the class member with this
                                // name agrees with the reference on its first candidate id. If
                                // either Definition_Id list is empty, the indexing throws, and the
                                // per-definition handler logs it.
                                if (def != null && (int)def.Definition_Id[0] == (int)memberDef.Definition_Id[0])
                                {
                                    {
                                        memberDef.Instance_Id = (ArrayList)def.Instance_Id.Clone();
                                    }
                                }
                            }

                            if (memberDef.SourceGraph != null)
                            {
                                UnknownReference ur = memberDef.SourceGraph as UnknownReference;
                                // An unknown reference used as the method part of a call inside a
                                // class may be bound to an override in a subclass, so matching
                                // members of derived classes are added through Go2Children.
                                if (ur != null && ur._father != null && ur._father is MethodRef &&
                                        ur._father._father != null && ur._father._father is MethodInvokeExpr &&
                                        ur.Class != null && ur.Class is ClassDecl)
                                {
                                    this.Go2Children((ClassDecl)((CSharpGraph)memberDef.SourceGraph).Class, memberDef);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log line carries the module and method name plus the full exception
                        // text. The loop then continues with the next definition.
                        Log.Write(MethodInfo.
                                      GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-definition handler, such as in the
                // progress setup or in the enumeration of the symbol table itself.
                Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + ex);
            }
            finally
            {
                // Runs on both normal and failed exits, so each entry log line is matched by an
                // exit log line.
                Log.Write("Wxit PostResolve1");
            }
        }
    }
}
