/*
 * Runs the final passes over the PHP AST's symbol table after symbol resolution.
 * PostResolveSymbols calls PostResolve1, PostResolve2, PostResolve3 and then ResolveAnonymousBody,
 * always in that order. Each pass has its own try, so an exception in one is logged and the later
 * passes still run. ResolveOneMemberDefinition records a member access's definition id on the
 * definition of the declaration it is accessed on. ResolveAnonymousBody moves method declarations
 * out of an object creation's anonymous body into the created class.
 */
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
        /// Registers the accessed member under its target's definition, then climbs one level per
        /// call along a chain of accesses. For a.b.c, the call with c (target a.b) adds c's
        /// Definition_Id to a.b's definition, then recurses on a.b, which adds b's id to a's
        /// definition. Exceptions are logged and not rethrown.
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
                        // Unwraps nested SubExpr and CastExpr layers until a declaration is
                        // reached. Any other expression kind means there is nothing to attach to,
                        // so the method returns without recording anything.
                        while (ex != null && !(ex is IDeclaration))
                            if (ex is SubExpr)
                                ex = ((SubExpr)ex).Expression;
                            else if (ex is CastExpr)
                                ex = ((CastExpr)ex).Expression;
                            else
                                return;

                        // The loop stops either on a declaration or on null. On null there is no
                        // target and the method returns.
                        if (ex != null && ex is IDeclaration)
                            td = (IDeclaration)ex;
                        else
                            return;
                    }
                    else
                        return;

                    // Both definitions are required. If either is missing, nothing is recorded and
                    // the recursion stops here, ending the chain at this level.
                    if (td.Definition != null && curMemberAccess.Definition != null)
                    {
                        td.Definition.AddMemberDefinitionRange(curMemberAccess.Definition.Definition_Id);
                        // With AllMembers set, the ids in the accessed member's
                        // MembersDefinition_id are also added to the target's definition.
                        if (AllMembers)
                            td.Definition.AddMemberDefinitionRange(curMemberAccess.Definition.MembersDefinition_id);

                        // An indexer target such as a[i].b continues the chain through the
                        // indexer's own MemberAccess target.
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
        /// Runs the post-resolution passes in a fixed order. Each pass is isolated by its own
        /// catch, so one failing pass does not skip the ones after it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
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
                // The finally block ensures the exit line is logged even when a pass throws.
                Log.Write("Exit PostResolveSymbols");
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ResolveAnonymousBody()
        {
            try
            {
                // Keyed by NodeId, so each object-creation expression is processed once. This
                // holds even when several symbol-table definitions reach the same expression.
                Hashtable hash = new Hashtable();
                foreach (Definition curDef in SymbolTable)
                {
                    try
                    {
                        // Only definitions whose source node is a TypeRef whose _father is an
                        // ObjectCreateExpr are handled here.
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
                                        // Loops over the clone so that the original AnonymousBody
                                        // can be changed, through Remove and Add, inside the loop.
                                        // Only MethodDecl members are moved, and other member
                                        // kinds stay in the body.
                                        foreach (MemberDecl curMemberDecl in curMemberDeclCollection)
                                            if (curMemberDecl is MethodDecl)
                                            {
                                                // add MethodDecl to ClassDef
                                                curMemberDecl._father = curObjectCreateExpr.Class;
                                                // _father is re-pointed first, so that walking up
                                                // the parents from the moved method reaches the
                                                // class and not the anonymous body.
                                                curObjectCreateExpr.Class.Members.Add(curMemberDecl);

                                                // UnDefine clone from anonymous body
                                                curObjectCreateExpr.AnonymousBody.Remove(curMemberDecl);

                                                // add dumpy MethodDecl to anonymous body (as part of object creation)
                                                MethodDecl curMethodDecl = new MethodDecl();
                                                // The placeholder carries only the moved method's
                                                // Definition_Id. This keeps the anonymous body tied
                                                // to the same definition that now lives in the
                                                // class.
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
                        // The catch is per definition, so one bad entry is logged and the loop
                        // goes on to the next symbol.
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
