using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PhpParserToDom
{
    public partial class PhpAST : IAST
    {
        /// <summary>
        /// Adds the accessed member's definition ids to the target's definition, then repeats for
        /// the target's own target. For $a-&gt;b-&gt;c this covers $a-&gt;b and then $a.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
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
                        // Only parentheses and casts are unwrapped. Any other expression kind ends
                        // the search without linking anything.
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

                    // Without both definitions nothing is recorded and the walk up the access
                    // chain stops here.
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
                // Exceptions are logged and swallowed; the caller sees no failure.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void PostResolveSymbols()
        {
            // Each phase has its own try, so a failure in one is logged and the later phases still
            // run, ResolveAnonymousBody last.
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
                // In finally, so the exit line is logged even after a failure.
                Log.Write("Exit PostResolveSymbols");
            }
        }

        /// <summary>
        /// Moves each method of an anonymous object body into the created object's class and leaves
        /// a placeholder in the body. Expressions without a class or a body are left alone.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ResolveAnonymousBody()
        {
            try
            {
                // Keyed by NodeId, so each ObjectCreateExpr is moved once even when several symbol
                // table entries point to TypeRefs under it.
                Hashtable hash = new Hashtable();
                foreach (Definition curDef in SymbolTable)
                {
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
                                    // The loop enumerates a clone so that AnonymousBody can be
                                    // removed from and added to while it runs.
                                    if (curMemberDeclCollection != null)
                                    {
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
                                                // The placeholder left in the anonymous body carries
                                                // the moved method's definition ids, so the object
                                                // creation still resolves to that method.
                                                curMethodDecl.Definition.Definition_Id = ((MethodDecl)curMemberDecl).Definition.Definition_Id;
                                                curObjectCreateExpr.AnonymousBody.Add(curMethodDecl);
                                                curMethodDecl._father = curObjectCreateExpr.AnonymousBody;
                                            }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one definition is logged and the scan goes on with the
                        // next.
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
        }

        /// <summary>
        /// Walks up the first base type only, from leafClass, adding to d the ids of ancestor
        /// definitions named d.Name. Other entries in BaseTypes are not followed here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void Go2Fathers(TypeDecl leafClass, Definition d)
        {
            try
            {
                long attribute = 0;
                bool doesntExists = true;
                bool alreadyInTheList = false;
                // NodeIds already visited in this walk. A hierarchy that loops back on itself ends
                // at the repeated node.
                Hashtable fathers = new Hashtable();

                if (leafClass.BaseTypes.Count > 0)
                {
                    // get base class id
                    int bigFatherId = leafClass.BaseTypes[0].Definition.Id;

                    // Only a positive id that maps to a class or interface starts the walk.
                    if (bigFatherId > 0 && (((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is ClassDecl || ((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is InterfaceDecl))
                    {
                        // get base class node
                        TypeDecl theFather = (TypeDecl)((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph;

                        // go over all class hierarchy tree and updating all classes that their members where invoked with this class defintion as part of invocation
                        while (theFather != null)
                        {
                            if (fathers.ContainsKey(theFather.NodeId))
                                break;
                            fathers[theFather.NodeId] = 1;

                            int i;
                            // The name is looked up in the ancestor's scope; a miss just moves on
                            // to the next ancestor.
                            Definition fatherDefinition = theFather.Definition.Scope.Lookup(d.Name);
                            if (fatherDefinition != null && fatherDefinition is OverloadableDefinition)
                            {
                                for (i = 0; i < ((OverloadableDefinition)fatherDefinition).Definitions.Count; i++)
                                {
                                    attribute = (int)((MemberDecl)((OverloadableDefinition)fatherDefinition).Definitions[i].SourceGraph).Attributes;

                                    // Overloads with bit 16 set are skipped. Every other overload
                                    // is added once and marks the name as found.
                                    if ((attribute & 16) != 16)
                                    {
                                        alreadyInTheList = false;
                                        // A linear scan keeps d's id list free of duplicates.
                                        for (int y = 0; y < d.Definition_Id.Count; y++)
                                            if (((OverloadableDefinition)fatherDefinition).Definitions[i].Id == (int)d.Definition_Id[y])
                                            {
                                                alreadyInTheList = true;
                                                break;
                                            }

                                        // add the new answer to the definition id list
                                        if (!alreadyInTheList)
                                            d.AddNewDefinitionID(((OverloadableDefinition)fatherDefinition).Definitions[i].Id);
                                        doesntExists = false;
                                    }
                                }
                            }
                            else if (fatherDefinition != null)
                            {
                                if (fatherDefinition.SourceGraph is MemberDecl)
                                {
                                    MemberDecl md = (MemberDecl)fatherDefinition.SourceGraph;
                                    attribute = (int)md.Attributes;
                                }
                                else if (fatherDefinition.SourceGraph is Declarator)
                                {
                                    // For a Declarator, the attributes come from the nearest
                                    // enclosing class, or failing that the nearest interface.
                                    Declarator td = (Declarator)fatherDefinition.SourceGraph;
                                    CSharpGraph cg = td.GetAncOfType(typeof(ClassDecl));
                                    if (cg == null)
                                        cg = td.GetAncOfType(typeof(InterfaceDecl));
                                    if (cg == null)
                                        attribute = 0;
                                    else
                                        attribute = (int)((MemberDecl)cg).Attributes;
                                }

                                // Only a definition whose attribute has bit 2 or bit 4 is added. A
                                // Declarator outside any class or interface gets 0 and is never
                                // added.
                                if ((attribute & 2) == 2 || (attribute & 4) == 4)
                                {
                                    alreadyInTheList = false;
                                    for (i = 0; i < d.Definition_Id.Count; i++)
                                        if (fatherDefinition.Id == (int)d.Definition_Id[i])
                                        {
                                            alreadyInTheList = true;
                                            break;
                                        }

                                    // add the new answer to the definition id list
                                    if (!alreadyInTheList)
                                        d.AddNewDefinitionID(fatherDefinition.Id);
                                    // Bug: if base class has the same property/method and accesses it via "base." the result is base property value, not derived value
                                    if (GetBaseClassDefinition(d) == GetClassDefinition(fatherDefinition))
                                    {
                                        // If we arrived here through an instance of base class, replace the instance (which is the base class reference)
                                        // When resolve member access to new definition it should look for method in derived class first
                                        d.Instance_Id.Clear();
                                        // The list is replaced by a shallow copy of the ancestor's
                                        // Instance_Id, so later edits to d's list do not reach the
                                        // ancestor's.
                                        d.Instance_Id = (ArrayList)fatherDefinition.Instance_Id.Clone();
                                    }

                                    doesntExists = false;
                                }
                            }

                            // The walk goes up only while no ancestor has supplied a match and the
                            // current ancestor has a base type. The first matching ancestor ends
                            // it.
                            if (!(doesntExists && theFather.BaseTypes.Count > 0))
                                break;

                            //get base class and go up hierarchy tree
                            bigFatherId = theFather.BaseTypes[0].Definition.Id;
                            if (bigFatherId > 0 && GeneralAST.AllSymbols[bigFatherId] != null && (((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is ClassDecl || ((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is InterfaceDecl))
                            {
                                //deep copy of definition ids, if after classDecl found all definition ids are the same, then stop this invalid loop loop(found recursive class hieararchy)
                                ArrayList depCollectionCopy = (ArrayList)theFather.Definition.Definition_Id.Clone();

                                theFather = (TypeDecl)((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph;

                                // Loop guard for cyclic hierarchies: the walk stops when the next
                                // ancestor's definition id list has the same count and the same
                                // first id as the one just left. Only those two are compared, so
                                // [7, 9] followed by [7, 12] also stops it.
                                if (depCollectionCopy.Count == theFather.Definition.Definition_Id.Count && depCollectionCopy.Count > 0 && (int)depCollectionCopy[0] == (int)theFather.Definition.Definition_Id[0])
                                    break;
                            }
                            else
                                break;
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
        /// Adds to d the qualifying definitions named d.Name from every class or interface that
        /// derives from rootClass, depth first. Returns false only when the depth limit was reached
        /// somewhere below.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool Go2Children(ClassDecl rootClass, Definition d)
        {
            try
            {
                try
                {
                    bool doesntExists = false;
                    bool alreadyInTheList = false;
                    long attribute = 0;
                    ClassDecl theChild = rootClass;
                    ArrayList children = GetChildrenList(theChild);
                    for (int j = 0; j < children.Count; j++)
                    {
                        // A child that is d's own class is skipped, so the walk never adds ids
                        // from the class the access started in.
                        if (GetClassDefinition(d).Id != ((TypeDecl)children[j]).Definition.Id)
                        {
                            doesntExists = false;
                            // CLASSHIEARCHY: Try to implement multiple inheritance. Here we are using one base class and interface implementations as base classes
                            ClassDecl retClass = null;
                            // Go2Children takes a ClassDecl, so an interface child is wrapped in a
                            // new ClassDecl. The wrapper copies the interface's father, id, source
                            // graph, name and both scopes, which is all the recursion and the
                            // scope lookup read.
                            if (children[j] is InterfaceDecl)
                            {
                                retClass = new ClassDecl();
                                retClass._father = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph)._father;
                                retClass.Definition.Id = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Id;
                                retClass.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.SourceGraph;
                                retClass.Name = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Name;
                                retClass.Definition.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Scope;
                                retClass.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Scope;
                            }
                            else
                                retClass = (ClassDecl)children[j];

                            Definition retClassDefinition = retClass.Definition.Scope.Lookup(d.Name);
                            if (retClassDefinition != null)
                            {
                                if (retClassDefinition is OverloadableDefinition)
                                {
                                    for (int f = 0; f < ((OverloadableDefinition)retClassDefinition).Definitions.Count; f++)
                                    {
                                        attribute = (int)((MemberDecl)((OverloadableDefinition)retClassDefinition).Definitions[f].SourceGraph).Attributes;
                                        // Overloads with bit 1 set are ignored entirely. Bit 16
                                        // clear with bit 256 set adds the id.
                                        if ((attribute & 1) != 1)
                                        {
                                            if ((attribute & 16) != 16
                                                && (attribute & 256) == 256)
                                            {
                                                alreadyInTheList = false;
                                                for (int y = 0; y < d.Definition_Id.Count; y++)
                                                    if (((OverloadableDefinition)retClassDefinition).Definitions[f].Id == (int)d.Definition_Id[y])
                                                    {
                                                        alreadyInTheList = true;
                                                        break;
                                                    }

                                                //add the new answer to the definition id list
                                                if (!alreadyInTheList)
                                                    d.AddNewDefinitionID(((OverloadableDefinition)retClassDefinition).Definitions[f].Id);
                                                doesntExists = true;
                                            }

                                            // Any overload without bit 1 sets doesntExists, even
                                            // when bits 16 and 256 kept its id out of d. Here the
                                            // flag means "recurse into this child", not "nothing
                                            // found".
                                            if ((attribute & 1) != 1)
                                                doesntExists = true;
                                        }
                                    }
                                }
                                else if (retClassDefinition.SourceGraph is MemberDecl)
                                {
                                    attribute = (int)((MemberDecl)retClassDefinition.SourceGraph).Attributes;
                                    if ((attribute & 1) != 1)
                                    {
                                        if ((attribute & 16) != 16
                                            && (attribute & 256) == 256)
                                        {
                                            alreadyInTheList = false;
                                            for (int y = 0; y < d.Definition_Id.Count; y++)
                                                if (retClassDefinition.Id == (int)d.Definition_Id[y])
                                                {
                                                    alreadyInTheList = true;
                                                    break;
                                                }

                                            //add the new answer to the definition id list
                                            if (!alreadyInTheList)
                                                d.AddNewDefinitionID(retClassDefinition.Id);
                                            doesntExists = true;
                                        }

                                        if ((attribute & 1) != 1)
                                            doesntExists = true;
                                    }
                                }
                            }


                            //search for possible new projections to base class that were not in the pool (not in the old variable's instances)
                            if (doesntExists || retClassDefinition == null)
                            {
                                //CRASH PROTECTION
                                Go2ChildrenLevelCounter++;
                                // Go2ChildrenLevelCounter is a field, so the depth limit of 10
                                // spans the whole recursion rather than one call. At the limit
                                // this call returns false, and each caller at the next line resets
                                // the counter and passes false upward.
                                if (Go2ChildrenLevelCounter < 10)
                                {
                                    if (!Go2Children(retClass, d)) //if Go2Children returned reason-fail in the try
                                    {
                                        Go2ChildrenLevelCounter = 0;
                                        return false; // exit entire function and clear counter
                                    }
                                }
                                else            //if counter over 10 return in the middle by reason-exception
                                    return false;

                                //CRASH PROTECTION
                                Go2ChildrenLevelCounter--;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
            }
            finally
            {
                // moved Go2Fathers here due to take care of the case when we have set(get) implemented in the child and try to call it from the main!
                // in this case we start from child and stop at first. we should start from the the most father!!!!
                try
                {
                    // This sits in finally, so Go2Fathers runs for rootClass on every exit: normal
                    // completion, a caught exception, or an early return false at the depth limit.
                    Go2Fathers(rootClass, d);
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
            }

            // Also true when an exception was caught and logged above.
            return true;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private ArrayList GetChildrenList(ClassDecl curClass)
        {
            try
            {
                // The map from base type name to derived types is built on the first call only.
                // Later calls reuse it, so symbols added after that are not seen.
                if (cached == null)
                {
                    cached = new SortedList();

                    // Only symbols from startDefId onward are scanned.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        Definition curDefnition = (Definition)GeneralAST.AllSymbols[i];
                        if (curDefnition.SourceGraph is ClassDecl || curDefnition.SourceGraph is InterfaceDecl)
                        {
                            TypeDecl curTypeDecl = (TypeDecl)curDefnition.SourceGraph;
                            if (curTypeDecl.BaseTypes.Count > 0)
                            {
                                for (int j = 0; j < curTypeDecl.BaseTypes.Count; j++)
                                {
                                    string baseTypeName = curTypeDecl.BaseTypes[j].FullName;
                                    // Every occurrence of the type's own short name plus a dot is
                                    // removed from the base name. For class Foo, a base written
                                    // "Foo.Bar" is filed under "Bar".
                                    baseTypeName = baseTypeName.Replace(curTypeDecl.ShortName + ".", "");

                                    if (cached[baseTypeName] == null)
                                        cached[baseTypeName] = new ArrayList();

                                    ((ArrayList)cached[baseTypeName]).Add(curTypeDecl);
                                }
                            }
                        }
                    }
                }

                // The key must match the class FullName exactly; a class with no derived types
                // gets a new empty list.
                ArrayList childrenClasses = (ArrayList)cached[curClass.FullName];
                if (childrenClasses != null)
                    return childrenClasses;
                else
                    return new ArrayList();
            }
            catch (Exception ex)
            {
                // If the build fails partway, cached stays non-null and the partial map is reused
                // by every later call.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
			return new ArrayList();
        }
    }
}
