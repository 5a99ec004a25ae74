/*
 * Records which member ids each symbol definition reaches, so that member accesses, classes and
 * fields carry the instance and definition ids of their members. ResolveOneMemberInstance and
 * ResolveOneMemberDefinition unwrap the target of a member access through parentheses and casts to
 * a declaration. They add the accessed member's ids to that declaration's definition, then recurse
 * outward along chains such as a.b.c. UpdateClassMemberInsts and UpdateClassMemberDefs gather ids
 * from a class's first base class and its fields, using the VisitedClassesInst and
 * VisitedClassesDefs tables to avoid expanding a class twice. PostResolveSymbols runs
 * PostResolve1, PostResolve2 and PostResolve3, then ResolveAnonymousBody, which moves methods from
 * anonymous creation bodies into the created class.
 */
using System;
using System.Collections;
using System.Reflection;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// The resolve passes of the C# walker; the resolve helpers they share with the other languages come
	/// from ParserToDomAST.
	/// </summary>
	public partial class CSAST
	{
        /// <summary>
        /// Adds the accessed member's Instance_Id (and, under AllMembers, its MembersInstance_id)
        /// to the definition of the expression it is accessed on, then repeats one level outward.
        /// For a.b.c, the access c has target a.b, so a.b's definition receives c's ids; then the
        /// access b is processed and a's definition receives b's ids. Exceptions are logged and
        /// swallowed.
        /// </summary>
        private void ResolveOneMemberInstance(MemberAccess curMemberAccess)
        {
            try
            {
                if (curMemberAccess != null && curMemberAccess.Target != null)
                {
                    IDeclaration targetDeclaration = null;
                    // A target that is itself a declaration is used directly, and a parenthesised
                    // or cast target is unwrapped below; any other kind of target ends the method
                    // with nothing recorded.
                    if (curMemberAccess.Target is IDeclaration)
                    {
                        targetDeclaration = (IDeclaration)curMemberAccess.Target;
                    }
                    else if (curMemberAccess.Target is SubExpr || curMemberAccess.Target is CastExpr)
                    {
                        Expression target = curMemberAccess.Target;
                        // Peels nested SubExpr and CastExpr layers, so ((T)(x)).m reaches x; the
                        // first node that is neither a declaration nor one of these wrappers ends
                        // the method.
                        while (target != null && !(target is IDeclaration))
                        {
                            if (target is SubExpr)
                            {
                                target = ((SubExpr)target).Expression;
                            }
                            else if (target is CastExpr)
                            {
                                target = ((CastExpr)target).Expression;
                            }
                            else
                            {
                                return;
                            }
                        }
                        // After the loop, target is null only when a wrapper's inner Expression
                        // was null; that case also records nothing.
                        if (target != null && target is IDeclaration)
                        {
                            targetDeclaration = (IDeclaration)target;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    // Both sides need a symbol definition; if either is missing, nothing is added
                    // and the outward recursion stops at this level.
                    if (targetDeclaration.Definition != null && curMemberAccess.Definition != null)
                    {
                        ((GARVILIO.CSharp.SymbolTable.Definition)targetDeclaration.Definition).AddMemberInstanceRange(((GARVILIO.CSharp.SymbolTable.Definition)curMemberAccess.Definition).Instance_Id);
                        // AllMembers also carries over the ids of the member's own members, so an
                        // outer target collects ids transitively along the chain.
                        if (AllMembers)
                        {
                            ((GARVILIO.CSharp.SymbolTable.Definition)targetDeclaration.Definition).AddMemberInstanceRange(((GARVILIO.CSharp.SymbolTable.Definition)curMemberAccess.Definition).MembersInstance_id);
                        }
                        // Continues outward through the chain. For a[i].m, the walk continues with
                        // a when the indexer's target is a member access; it ends at a plain
                        // declaration such as a local or a parameter.
                        if (targetDeclaration is MemberAccess)
                        {
                            ResolveOneMemberInstance((MemberAccess)targetDeclaration);
                        }
                        else if (targetDeclaration is IndexerRef && ((IndexerRef)targetDeclaration).Target is MemberAccess)
                        {
                            ResolveOneMemberInstance((MemberAccess)((IndexerRef)targetDeclaration).Target);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }

        /// <summary>
        /// Same walk as ResolveOneMemberInstance, but it propagates Definition_Id and
        /// MembersDefinition_id through the Definition property directly. The two methods mirror
        /// each other, so a change to one usually belongs in both.
        /// </summary>
        private void ResolveOneMemberDefinition(MemberAccess curMemberAccess)
        {
            try
            {
                if (curMemberAccess != null && curMemberAccess.Target != null)
                {
                    IDeclaration td = null;

                    if (curMemberAccess.Target is IDeclaration)
                    {
                        td = (IDeclaration)curMemberAccess.Target;
                    }
                    else if (curMemberAccess.Target is SubExpr || curMemberAccess.Target is CastExpr)
                    {
                        //Find deep down IDeclarator
                        //Go to find a valid identifier from the source target
                        Expression ex = curMemberAccess.Target;
                        // The same unwrapping of parentheses and casts as the instance pass,
                        // written without braces; the loop body is the single if/else chain below.
                        while (ex != null && !(ex is IDeclaration))
                            if (ex is SubExpr)
                                ex = ((SubExpr)ex).Expression;
                            else if (ex is CastExpr)
                                ex = ((CastExpr)ex).Expression;
                            else
                                return;

                        if (ex != null && ex is IDeclaration)
                            td = (IDeclaration)ex;
                        else
                            return;
                    }
                    else
                        return;

                    // As in the instance pass, both definitions must exist before any id is added
                    // or the walk moves outward.
                    if (td.Definition != null && curMemberAccess.Definition != null)
                    {
                        td.Definition.AddMemberDefinitionRange(curMemberAccess.Definition.Definition_Id);
                        if (AllMembers)
                            td.Definition.AddMemberDefinitionRange(curMemberAccess.Definition.MembersDefinition_id);

                        if (td is MemberAccess)
                            ResolveOneMemberDefinition((MemberAccess)td);
                        else if (td is IndexerRef && ((IndexerRef)td).Target is MemberAccess)
                            ResolveOneMemberDefinition((MemberAccess)((IndexerRef)td).Target);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }

        /// <summary>
        /// Each pass sits in its own try, so an exception in one pass is logged and the later
        /// passes still run. The order is fixed: PostResolve1, PostResolve2, PostResolve3, then
        /// ResolveAnonymousBody.
        /// </summary>
        private void PostResolveSymbols()
        {
            try
            {
                Log.Write("Enter PostResolveSymbols");
                try
                {
                    PostResolve1();
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }

                try
                {
                    PostResolve2();
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }

                try
                {
                    PostResolve3();
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }

                try
                {
                    ResolveAnonymousBody();
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            finally
            {
                // Written from finally, so the exit line is logged whether or not a pass failed.
                Log.Write("Exit PostResolveSymbols");
            }
        }

        /// <summary>
        /// Returns the class definition's MembersInstance_id after adding the ids it inherits from
        /// its first base class and from its fields. The class is marked in VisitedClassesInst
        /// before its base class and field types are visited. A cycle, such as a class with a field
        /// of its own type, therefore returns the list as filled so far instead of recursing
        /// forever.
        /// </summary>
        private ArrayList UpdateClassMemberInsts(ClassDecl currDef)
        {
            ArrayList retval = new ArrayList();
            try
            {
                if (currDef == null || currDef.Definition == null)
                {
                    // A null class, or one without a definition, yields a new empty list that is
                    // not connected to any definition.
                    return retval;
                }
                else
                {
                    // The key is the class's first Definition_Id. An empty id list throws here;
                    // the catch logs it, and the class's current list is still returned after the
                    // catch.
                    if (VisitedClassesInst[((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).Definition_Id[0]] != null)
                    {
                        return ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id;
                    }
                    VisitedClassesInst[((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).Definition_Id[0]] = 1;
                    if (currDef != null && currDef.BaseTypes != null && currDef.BaseTypes.Count > 0)
                    {
                        // Only the first entry of BaseTypes is followed. It is looked up in
                        // GeneralAST.AllSymbols by its first definition id and used only when that
                        // symbol's SourceGraph is a ClassDecl; any other base entry contributes
                        // nothing.
                        TypeRef baseTypeRef = currDef.BaseTypes[0];
                        if (baseTypeRef != null && baseTypeRef.Definition != null && ((GARVILIO.CSharp.SymbolTable.Definition)baseTypeRef.Definition).Definition_Id.Count > 0)
                        {
                            int id = (int)((GARVILIO.CSharp.SymbolTable.Definition)baseTypeRef.Definition).Definition_Id[0];
                            if (GeneralAST.AllSymbols[id] != null)
                            {
                                ClassDecl baseClassDef = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[id]).SourceGraph as ClassDecl;
                                if (baseClassDef != null)
                                {
                                    // The base class is expanded first, so its collected ids,
                                    // including those from its own bases, are added before this
                                    // class's fields.
                                    retval = UpdateClassMemberInsts(baseClassDef);
                                    ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberInstanceRange(retval);
                                }
                            }
                        }
                    }
                    // Only FieldDecl members whose first declarator has a definition count, and
                    // only that first declarator is used: in "Foo a, b;" just a's ids are added.
                    foreach (MemberDecl member in currDef.Members)
                    {
                        if (member is FieldDecl && ((FieldDecl)member).Delcarators.Count > 0 && ((FieldDecl)member).Delcarators[0].Definition != null)
                        {
                            ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberInstanceRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).Instance_Id);
                            if (AllMembers)
                            {
                                ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberInstanceRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersInstance_id);
                                // The field's type is expanded only when the field's attributes,
                                // masked with Final, differ from MemberAttributes.New.
                                if ((member.Attributes & MemberAttributes.Final) != MemberAttributes.New)
                                {
                                    // When the field has no member instance ids yet, its class
                                    // type is expanded recursively. Each id of that class not
                                    // already in this class's list triggers a fresh number from
                                    // GeneralAST.defCount, added to both the class and the field.
                                    // Example: type ids 40 and 41, both absent, with defCount at
                                    // 500, give the class and the field the ids 500 and 501, and
                                    // defCount ends at 502.
                                    if (((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersInstance_id.Count == 0)
                                    {
                                        FieldDecl fieldDecl = member as FieldDecl;
                                        if (fieldDecl != null && fieldDecl.Type != null && fieldDecl.Type.Definition != null && fieldDecl.Type.Definition.SourceGraph is ClassDecl)
                                        {
                                            ArrayList clone = UpdateClassMemberInsts((ClassDecl)fieldDecl.Type.Definition.SourceGraph);
                                            for (int i = 0; i < clone.Count; i++)
                                            {
                                                if (!((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id.Contains(clone[i]))
                                                {
                                                    ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id.Add(GeneralAST.defCount);
                                                    ((GARVILIO.CSharp.SymbolTable.Definition)fieldDecl.Delcarators[0].Definition).MembersInstance_id.Add(GeneralAST.defCount++);
                                                }
                                            }
                                        }
                                    }
                                    // AddRange appends every id of the field's list, including
                                    // ones this class's list already holds.
                                    if (AllMembers)
                                    {
                                        ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id.AddRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersInstance_id);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            // Reached after a logged exception too, so callers get whatever ids were collected
            // before the failure.
            return ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersInstance_id;
        }

        /// <summary>
        /// Definition-id counterpart of UpdateClassMemberInsts, using VisitedClassesDefs and
        /// MembersDefinition_id. When a field's class type is expanded, that type's ids are added
        /// unchanged to both the class and the field. The instance pass instead numbers fresh ids.
        /// </summary>
        private ArrayList UpdateClassMemberDefs(ClassDecl currDef)
        {
            ArrayList retval = new ArrayList();
            try
            {
                if (currDef == null || currDef.Definition == null)
                {
                    return retval;
                }
                else
                {
                    if (VisitedClassesDefs[((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).Definition_Id[0]] != null)
                    {
                        return ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersDefinition_id;
                    }
                    VisitedClassesDefs[((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).Definition_Id[0]] = 1;
                    if (currDef != null && currDef.BaseTypes != null && currDef.BaseTypes.Count > 0)
                    {
                        TypeRef baseTypeRef = currDef.BaseTypes[0];
                        // Same rule as the instance pass: only the first base type, found in
                        // GeneralAST.AllSymbols by its first definition id, and only when its
                        // SourceGraph is a ClassDecl.
                        if (baseTypeRef != null && baseTypeRef.Definition != null && ((GARVILIO.CSharp.SymbolTable.Definition)baseTypeRef.Definition).Definition_Id.Count > 0)
                        {
                            int id = (int)((GARVILIO.CSharp.SymbolTable.Definition)baseTypeRef.Definition).Definition_Id[0];
                            if (GeneralAST.AllSymbols[id] != null)
                            {
                                ClassDecl baseClassDef = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[id]).SourceGraph as ClassDecl;
                                if (baseClassDef != null)
                                {
                                    retval = UpdateClassMemberDefs(baseClassDef);
                                    ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberDefinitionRange(retval);
                                }
                            }
                        }
                    }
                    foreach (MemberDecl member in currDef.Members)
                    {
                        // Only the first declarator of each field with a definition is used, as in
                        // the instance pass.
                        if (member is FieldDecl && ((FieldDecl)member).Delcarators.Count > 0 && ((FieldDecl)member).Delcarators[0].Definition != null)
                        {
                            ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberDefinitionRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).Definition_Id);
                            // Under AllMembers, the field's current definition ids are appended
                            // before its type is expanded below.
                            if (AllMembers)
                            {
                                ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersDefinition_id.AddRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersDefinition_id);
                                if ((member.Attributes & MemberAttributes.Final) != MemberAttributes.New)
                                {
                                    if (((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersDefinition_id.Count == 0)
                                    {
                                        FieldDecl fieldDecl = member as FieldDecl;
                                        if (fieldDecl != null && fieldDecl.Type != null && fieldDecl.Type.Definition != null && fieldDecl.Type.Definition.SourceGraph is ClassDecl)
                                        {
                                            // The field type's collected definition ids go to both
                                            // the class and the field, so the field refers to the
                                            // same ids as its type's members.
                                            ArrayList clone = UpdateClassMemberDefs((ClassDecl)fieldDecl.Type.Definition.SourceGraph);
                                            ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).AddMemberDefinitionRange(clone);
                                            ((GARVILIO.CSharp.SymbolTable.Definition)fieldDecl.Delcarators[0].Definition).AddMemberDefinitionRange(clone);
                                        }
                                    }
                                    if (AllMembers)
                                    {
                                        ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersDefinition_id.AddRange(((GARVILIO.CSharp.SymbolTable.Definition)((FieldDecl)member).Delcarators[0].Definition).MembersDefinition_id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            return ((GARVILIO.CSharp.SymbolTable.Definition)currDef.Definition).MembersDefinition_id;
        }

        /// <summary>
        /// Scans SymbolTable for type references whose parent is an ObjectCreateExpr with both an
        /// AnonymousBody and a Class. Each method in the body is added to the class's Members with
        /// the class as _father and removed from the body. A new MethodDecl carrying the same
        /// Definition_Id replaces it in the body, so the creation site still refers to the moved
        /// method.
        /// </summary>
        private void ResolveAnonymousBody()
        {
            try
            {
                // Keyed by the creation expression's NodeId, so each expression is processed once
                // even when several definitions lead to it.
                Hashtable hash = new Hashtable();
                foreach (Definition curDef in SymbolTable)
                {
                    // A failure on one definition is logged, and the scan continues with the next.
                    try
                    {
                        if (curDef.SourceGraph is TypeRef)
                        {
                            TypeRef curTypeRef = curDef.SourceGraph as TypeRef;
                            if (curTypeRef != null && curTypeRef._father is ObjectCreateExpr)
                            {
                                ObjectCreateExpr curObjectCreateExpr = curTypeRef._father as ObjectCreateExpr;

                                // code for ObjectCreation with AnonymousBody
                                if (curObjectCreateExpr != null && curObjectCreateExpr.AnonymousBody != null && curObjectCreateExpr.Class != null && hash[curObjectCreateExpr.NodeId] == null)
                                {
                                    hash[curObjectCreateExpr.NodeId] = 1;

                                    // create clone of MethodDeclarations from anonymous body 
                                    MemberDeclCollection curMemberDeclCollection = curObjectCreateExpr.AnonymousBody.Clone() as MemberDeclCollection;
                                    if (curMemberDeclCollection != null)
                                    {
                                        // Enumerates the cloned collection while Remove and Add
                                        // change AnonymousBody itself, so the loop does not walk
                                        // the collection it modifies. Only MethodDecl members are
                                        // moved; other members stay in the body.
                                        foreach (MemberDecl curMemberDecl in curMemberDeclCollection)
                                            if (curMemberDecl is MethodDecl)
                                            {
                                                // add MethodDecl to ClassDef
                                                curMemberDecl._father = curObjectCreateExpr.Class;
                                                curObjectCreateExpr.Class.Members.Add(curMemberDecl);

                                                // UnDefine clone from anonymous body
                                                curObjectCreateExpr.AnonymousBody.Remove(curMemberDecl);

                                                // add dumpy MethodDecl to anonymous body (as part of object creation)
                                                MethodDecl curMethodDecl = new MethodDecl();
                                                // The placeholder takes the moved method's
                                                // Definition_Id, so lookups through the anonymous
                                                // body reach the same definition ids as the method
                                                // now in the class.
                                                curMethodDecl.Definition.Definition_Id = ((MethodDecl)curMemberDecl).Definition.Definition_Id;
                                                curObjectCreateExpr.AnonymousBody.Add(curMethodDecl);
                                                // The placeholder is parented to the body it was
                                                // added to, matching how the moved method is
                                                // parented to the class.
                                                curMethodDecl._father = curObjectCreateExpr.AnonymousBody;
                                            }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }
	}
}
