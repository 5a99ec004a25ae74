/*
 * Runs late passes over the symbol table that bring each definition's two parallel lists into
 * line: the member definition ids and the member instance ids. It also rewrites some
 * single-argument method calls in the syntax tree as indexer accesses. PostResolve3 first runs
 * SolveAll and groups symbols by full name plus first ids so members can be copied within a group.
 * It then resolves member accesses and class members, collects state-store names into
 * GlobalSymbols, and pushes members down from types and up onto assembly-scoped types.
 * PostResolve4 passes candidate references to ReplaceMethodWithIndexer, and
 * CorrelateMemberInstancesAndDefinitions pads or trims instance lists using fresh ids from
 * GeneralAST.defCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using QWhale.Syntax;
using antlr;
using QWhale.Common;
using Belvelio.ParserToDom;
using Belvelio.CSParserToDom;
using Belvelio.Dom;
using Belvelio.Strategies;
using GARVILIO.CSharp.SymbolTable;
using System.Runtime.CompilerServices;

namespace Belvelio.CSParserToDom
{
    public partial class CSAST : IAST
    {
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so MethodInfo.GetCurrentMethod() in
        /// the log lines below reports this method's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve3()
        {
            Log.Write("Enter PostResolve3");

            try
            {
                try
                {
                    // SolveAll runs before everything else here; if it throws, the exception is
                    // logged and the later passes still run on whatever state it left behind.
                    SolveAll();
                }
		        catch (Exception e)
		        {
		            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
		        }

                try
                {
                    // Walks the symbol range from startDefId up to and including AllSymbols.Count,
                    // treating each entry as a Definition; a failure on one symbol is logged and
                    // the loop moves on to the next.
                    for (int i = startDefId; i <=  GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            string fullname;
                            // The grouping name comes from the source graph when the definition
                            // has one, otherwise from the definition's own FullName.
                            if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph != null)
                            {
                                fullname = ((Belvelio.Dom.CSharpGraph)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).FullName;
                            }
                            else
                            {
                                fullname = ((Definition)GeneralAST.AllSymbols[i]).FullName;
                            }
                            Definition def = (Definition)GeneralAST.AllSymbols[i];
                            // The key suffix is the first definition id, then a comma, then the
                            // first instance id, e.g. ids 12 and 40 give "12,40". A definition
                            // with no definition id but instance id 40 gives ",40". Symbols are
                            // grouped only when the name and both ids match.
                            string key = "";
                            if ((def != null) && (def.Definition_Id.Count > 0))
                            {
                                key = def.Definition_Id[0].ToString();
                            }

                            if ((def != null) && (def.Instance_Id.Count > 0))
                            {
                                key += "," + def.Instance_Id[0].ToString();
                            }

                            // A missing key reads back as null, so the first symbol seen for a key
                            // creates that key's list; later symbols append their index in
                            // ascending symbol order.
                            if (FullNamesArray[fullname + key] == null)
                            {
                                FullNamesArray[fullname + key] = new ArrayList();
                            }
                            ((ArrayList)FullNamesArray[fullname + key]).Add(i);
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                }

                try
                {
                    foreach (DictionaryEntry de in FullNamesArray)
                    {
                        try
                        {
                            // Each list holds symbol indexes in the order the previous loop added
                            // them, so the pairs below walk a group from lowest to highest index.
                            ArrayList defIds = (ArrayList)de.Value;
                            // Each symbol receives the member lists of the symbol just before it,
                            // but only when neither of the two is a method call or a method
                            // declaration. For group [5,9,14] with no methods, 9 takes 5's lists
                            // and 14 takes 9's. If 9 is a MethodDecl, no copy happens in either
                            // pair.
                            for (int i = 1; i < defIds.Count; i++)
                            {
                                if (!(((Definition)GeneralAST.AllSymbols[defIds[i - 1]]).SourceGraph is MethodInvokeExpr) &&
                                    !(((Definition)GeneralAST.AllSymbols[defIds[i - 1]]).SourceGraph is MethodDecl) &&
                                    !(((Definition)GeneralAST.AllSymbols[defIds[i]]).SourceGraph is MethodInvokeExpr) &&
                                    !(((Definition)GeneralAST.AllSymbols[defIds[i]]).SourceGraph is MethodDecl))
                                {
                                    ((Definition)GeneralAST.AllSymbols[defIds[i]]).MembersInstance_id = ((Definition)GeneralAST.AllSymbols[defIds[i - 1]]).MembersInstance_id;
                                    ((Definition)GeneralAST.AllSymbols[defIds[i]]).MembersDefinition_id = ((Definition)GeneralAST.AllSymbols[defIds[i - 1]]).MembersDefinition_id;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }                 
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                }
                       

                // names records every name already added to GlobalSymbols, so only the first
                // symbol with a given name is registered.
                SortedList names = new SortedList();
                // The progress stage is sized to the symbol count and advanced once per symbol by
                // NextStep inside the loop.
                Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
                try
                {
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            Configuration.System_Phase.NextStep();
                            CSharpGraph sourceGraph = (CSharpGraph)((Definition)GeneralAST.AllSymbols[i]).SourceGraph;
                            // A member access gets instance resolution and then definition
                            // resolution, unless it is the name part of a MethodRef.
                            if (sourceGraph is MemberAccess && !(sourceGraph._father is MethodRef))
                            {
                                ResolveOneMemberInstance((MemberAccess)sourceGraph);
                                ResolveOneMemberDefinition((MemberAccess)sourceGraph);
                            }
                            else if (sourceGraph is ClassDecl)
                            {
                                // A class is processed only if it declares at least one member.
                                // Its member instances are updated first, then its member
                                // definitions, and only then are the two lists compared.
                                if ((((ClassDecl)sourceGraph).Members != null) && (((ClassDecl)sourceGraph).Members.Count > 0))
                                {
                                    UpdateClassMemberInsts((ClassDecl)sourceGraph);
                                    UpdateClassMemberDefs((ClassDecl)sourceGraph);
                                    // Correlation runs only when the class has a Definition, both
                                    // member lists exist, and their lengths differ.
                                    if ((((ClassDecl)sourceGraph).Definition != null) && (((Definition)((ClassDecl)sourceGraph).Definition).MembersDefinition_id != null) && (((Definition)((ClassDecl)sourceGraph).Definition).MembersInstance_id != null) && (((Definition)((ClassDecl)sourceGraph).Definition).MembersDefinition_id.Count != ((Definition)((ClassDecl)sourceGraph).Definition).MembersInstance_id.Count))
                                    {
                                        CorrelateMemberInstancesAndDefinitions(((Definition)((ClassDecl)sourceGraph).Definition).MembersDefinition_id, ((Definition)((ClassDecl)sourceGraph).Definition).MembersInstance_id);
                                    }
                                }
                            }

                            // Names starting with one of these five state-store prefixes are added
                            // to GlobalSymbols, keyed by symbol index. This happens only while
                            // Configuration.GLOBAL_VARIABLES is set. The braceless inner if
                            // belongs to this condition.
                            if (((Definition)GeneralAST.AllSymbols[i]).Name.StartsWith("Session_") ||
                                ((Definition)GeneralAST.AllSymbols[i]).Name.StartsWith("Application_") ||
                                ((Definition)GeneralAST.AllSymbols[i]).Name.StartsWith("ViewState_") ||
                                ((Definition)GeneralAST.AllSymbols[i]).Name.StartsWith("Cache_") ||
                                ((Definition)GeneralAST.AllSymbols[i]).Name.StartsWith("Cookies_"))
                                if (!names.ContainsKey(((Definition)GeneralAST.AllSymbols[i]).Name) && Configuration.GLOBAL_VARIABLES)
                                {
                                    GeneralAST.GlobalSymbols.Add(i, GeneralAST.AllSymbols[i]);
                                    names.Add(((Definition)GeneralAST.AllSymbols[i]).Name, 1);
                                }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                }
                // The name set is used only by the loop above and is released once that loop
                // finishes.
                names.Clear();
                names = null;

                try
                {
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            CSharpGraph sourceGraph = (CSharpGraph)((Definition)GeneralAST.AllSymbols[i]).SourceGraph;
                            // An unknown reference takes members from its declarator type, but
                            // only when the type's two member lists have equal length so that
                            // their positions line up. Each definition id the reference lacks is
                            // added with a brand-new instance id taken from defCount.
                            if (sourceGraph is UnknownReference)
                            {//This should only apply to reference to unknown elements
                                Reference reference = sourceGraph as UnknownReference;
                                if (reference != null)
                                {
                                    TypeRef declaratorType = ((UnknownReference)reference).DeclaratorType;
                                    if ((declaratorType != null) && (((Definition)declaratorType.Definition).MembersDefinition_id.Count == ((Definition)declaratorType.Definition).MembersInstance_id.Count))
                                    {
                                        for (int j = 0; j < ((Definition)declaratorType.Definition).MembersDefinition_id.Count; j++)
                                        {
                                            int id = (int)((Definition)declaratorType.Definition).MembersDefinition_id[j];
                                            if (!((Definition)reference.Definition).MembersDefinition_id.Contains(id))
                                            {
                                                ((Definition)reference.Definition).MembersInstance_id.Add(GeneralAST.defCount++);
                                                ((Definition)reference.Definition).MembersDefinition_id.Add(((Definition)declaratorType.Definition).MembersDefinition_id[j]);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (sourceGraph is MemberAccess)
                            {//This should only apply to reference to unknown elements
                                Reference reference = sourceGraph as MemberAccess;
                                if (reference != null)
                                {
                                    TypeRef declaratorType = ((MemberAccess)reference).DeclaratorType;
                                    if ((declaratorType != null) && (((Definition)declaratorType.Definition).MembersDefinition_id.Count == ((Definition)declaratorType.Definition).MembersInstance_id.Count))
                                    {
                                        for (int j = 0; j < ((Definition)declaratorType.Definition).MembersDefinition_id.Count; j++)
                                        {
                                            int id = (int)((Definition)declaratorType.Definition).MembersDefinition_id[j];
                                            if (!((Definition)reference.Definition).MembersDefinition_id.Contains(id))
                                            {
                                                ((Definition)reference.Definition).MembersInstance_id.Add(((Definition)declaratorType.Definition).MembersInstance_id[j]);
                                                ((Definition)reference.Definition).MembersDefinition_id.Add(((Definition)declaratorType.Definition).MembersDefinition_id[j]);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (sourceGraph is ParamDecl)
                            {//we need to tranfer the properties from the type
                                ParamDecl param = (ParamDecl)sourceGraph;
                                if (param.Type != null)
                                {
                                    Definition paramType = (Definition)param.Type.Definition;
                                    foreach (int id in paramType.MembersDefinition_id)
                                    {
                                        if (!((Definition)param.Definition).MembersDefinition_id.Contains(id))
                                        {
                                            ((Definition)param.Definition).MembersDefinition_id.Add(id);
                                            ((Definition)param.Definition).MembersInstance_id.Add(GeneralAST.defCount++);
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                }


                VisitedClassesInst.Clear();
                VisitedClassesDefs.Clear();
                try
                {
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            CSharpGraph sourceGraph = (CSharpGraph)((Definition)GeneralAST.AllSymbols[i]).SourceGraph;
                            // Method calls and method declarations are excluded, so only other
                            // declarations push their members up onto their declared type.
                            if (sourceGraph != null &&
                                sourceGraph is IDeclaration &&
                                !(sourceGraph is MethodInvokeExpr) &&
                                !(sourceGraph is MethodDecl))
                            {
                                if ((((IDeclaration)sourceGraph).Definition as Definition) != null)
                                {
                                    Definition currDef = (Definition)((IDeclaration)sourceGraph).Definition;
                                    if ((currDef != null) && currDef.MembersDefinition_id != null && currDef.MembersDefinition_id.Count > 0)
                                    {
                                        IDeclaration decl = currDef.Type;
                                        if (decl != null)
                                        {
                                            Definition def = decl.Definition as Definition;
                                            // The push only happens when the type's definition
                                            // lives in an AssemblyScope. For example, a variable
                                            // with members [7,8] whose type has [7] gives the type
                                            // member 8, paired with the next defCount value.
                                            if ((def != null) && (def.Scope != null) && (def.Scope is AssemblyScope) && (def.MembersDefinition_id != null))
                                            {
                                                for (int c = 0; c < currDef.MembersDefinition_id.Count; c++)
                                                {
                                                    if (!def.MembersDefinition_id.Contains(currDef.MembersDefinition_id[c]))
                                                    {
                                                        def.MembersDefinition_id.Add(currDef.MembersDefinition_id[c]);
                                                        def.MembersInstance_id.Add(GeneralAST.defCount++);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                }
                
            }
            catch (Exception e)
            {
                Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
            }
            Log.Write("Exit PostResolve3");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyExpressionProperties(Expression source, Expression target)
        {
            try
            {
                // Reflection reads the instance fields, public and non-public, that it reports for
                // Expression itself. Fields added by the concrete subclasses of source and target
                // are not part of this array, so they are not copied.
                FieldInfo[] fields = typeof(Expression).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo field in fields)
                {
                    // Each field value is assigned straight from source to target. Because any
                    // exception is swallowed, a failure part-way leaves target with only the
                    // fields copied up to that point.
                    field.SetValue(target, field.GetValue(source));
                }
            }
            catch (Exception) { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve4()
        {
            // PostResolve4 does nothing when SolveAllReferences is 0, and ReplaceMethodWithIndexer
            // returns at once when it is 1. The tree is therefore rewritten only for other values
            // of the flag.
            if (Belvelio.Dom.CSharpGraph._efficiencyFlags.SolveAllReferences == 0)
            {
                return;
            }

            Log.Write("Enter PostResolve4");

            // A CSSolution returns here, after the enter line is logged but before the exit line.
            if (this is CSSolution)
            {
                return;
            }

            Definition def = null;
            for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
            {
                try
                {
                    def = (Definition)GeneralAST.AllSymbols[i];
                    // Unknown references are passed on without a name check;
                    // ReplaceMethodWithIndexer's own shape checks decide whether anything changes.
                    UnknownReference uref = def.SourceGraph as UnknownReference;
                    if (uref != null)
                    {
                        ReplaceMethodWithIndexer(def, uref);
                    }

                    MemberAccess mref = def.SourceGraph as MemberAccess;
                    // Member accesses qualify only when their full name ends in ".item", compared
                    // case-insensitively, so "rows.Item" matches.
                    if ((mref != null) && (mref.FullName.ToLower().EndsWith(".item")))
                    {
                        ReplaceMethodWithIndexer(def, mref);
                    }

                }
                catch (Exception e)
                {
                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
                }
            }
            Log.Write("Exit PostResolve4");


        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceMethodWithIndexer(GARVILIO.CSharp.SymbolTable.Definition myself, Belvelio.Dom.Reference inputRef)
        {
            // Taken together with the check in PostResolve4, this guard limits rewriting to flag
            // values other than 0 and 1.
            if (CSharpGraph._efficiencyFlags.SolveAllReferences == 1)
            {
                return;
            }

            // The guards below require the shape reference, then MethodRef parent, then
            // MethodInvokeExpr grandparent, then some node above that. Any other shape leaves the
            // tree untouched.
            if (inputRef._father == null)
            {
                return;
            }

            if (!(inputRef._father is MethodRef))
            {
                return;
            }

            if (inputRef._father._father == null)
            {
                return;
            }

            if (!(inputRef._father._father is MethodInvokeExpr))
            {
                return;
            }

            if (inputRef._father._father._father == null)
            {
                return;
            }

            MethodInvokeExpr myMethodInvokeExpr = (MethodInvokeExpr)inputRef._father._father;
            // The call's target is cast back to the same kind as inputRef, MemberAccess or
            // UnknownReference, to find out whether that reference has a Declarator.
            Reference r = (Reference)myMethodInvokeExpr.Target.Target;
            bool declaratorExists = false;

            if (inputRef is MemberAccess)
            {
                declaratorExists = (((MemberAccess)r).Declarator as Declarator != null);
            }
            else if (inputRef is UnknownReference)
            {
                declaratorExists = (((UnknownReference)r).Declarator as Declarator != null);
            }

            bool isAssignment = false;
            // Without a declarator, the rewrite goes ahead only when the call sits directly inside
            // an assignment and inputRef lies within its left side; that case is marked as an
            // assignment. With a declarator, the rewrite always proceeds and isAssignment only
            // records whether the call is on the left.
            if (!declaratorExists)
            {
                if (myMethodInvokeExpr._father is AssignExpr)
                {
                    AssignExpr ae = (AssignExpr)myMethodInvokeExpr.GetAncOfType(typeof(AssignExpr));
                    if ((ae == null) || (ae.Left == null) || !ae.Left.IsAncOf(inputRef))
                    {
                        return;
                    }
                    isAssignment = true;
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (myMethodInvokeExpr._father is AssignExpr)
                {
                    AssignExpr ae = (AssignExpr)myMethodInvokeExpr.GetAncOfType(typeof(AssignExpr));
                    if ((ae != null) && (ae.Left != null) && ae.Left.IsAncOf(inputRef))
                    {
                        isAssignment = true;
                    }
                }
            }


            IndexerRef replacingIndexer = new IndexerRef();
            // From here on, the node hung under the new indexer is the definition's own source
            // graph, not the reference that was passed in.
            inputRef = myself.SourceGraph as Reference;

            // Only a call with exactly one argument is rewritten in place, with that argument
            // becoming the sole index. For example, x.Item(k) becomes an indexer on x with index
            // k.
            if (myMethodInvokeExpr.Parameters.Count == 1)
            {
                CopyExpressionProperties(myMethodInvokeExpr, replacingIndexer);
                replacingIndexer.FullName = myMethodInvokeExpr.FullName;
                replacingIndexer.LinePragma = myMethodInvokeExpr.LinePragma;
                Param p = myMethodInvokeExpr.Parameters[0];
                replacingIndexer.Indices.Add(p.Value);

                //fixing the father
                IGraph newFather = myMethodInvokeExpr._father;
                // The parent's slot that held the call now holds the indexer. For an assignment,
                // isAssignment picks the left or right side; for a Param, its value is replaced;
                // for a binary expression, the side whose NodeId matches the call is replaced.
                if (myMethodInvokeExpr._father is AssignExpr)
                {
                    AssignExpr ae = (AssignExpr)myMethodInvokeExpr._father;
                    if (isAssignment)
                    {
                        ae.Left = replacingIndexer;
                    }
                    else
                    {
                        ae.Right = replacingIndexer;
                    }
                    newFather = ae;
                }
                else if (myMethodInvokeExpr._father is Param)
                {
                    Param ep = (Param)myMethodInvokeExpr._father;
                    ep.Value = replacingIndexer;
                    newFather = ep;
                }
                else if (myMethodInvokeExpr._father is BinaryExpr)
                {
                    BinaryExpr be = (BinaryExpr)myMethodInvokeExpr._father;
                    int nodeIdOfExpriringExpression = myMethodInvokeExpr.NodeId;
                    if (be.Left.NodeId == nodeIdOfExpriringExpression)
                    {
                        be.Left = replacingIndexer;
                    }
                    else
                    {
                        be.Right = replacingIndexer;
                    }
                    newFather = be;
                }
                else
                {
                    // For any other parent type, only a log line is written; the indexer still
                    // records that parent as its father, but the parent itself still points at the
                    // call.
                    Log.Write("tested parsing in " + myMethodInvokeExpr.LinePragma + ": no need to parse " + myMethodInvokeExpr._father.GetType().Name);
                }
                replacingIndexer._father = (CSharpGraph)newFather;

                //fixing the child
                replacingIndexer.Target = inputRef;
                // The target link and the back-pointer are set together, so the reference and the
                // indexer point at each other.
                inputRef._father = replacingIndexer;
            }

            // This second pass covers every symbol whose first instance id equals myself's, myself
            // included. Each one that is in the MethodRef-in-MethodInvokeExpr shape is replaced
            // through reflection instead of the typed branches above.
            for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
            {
                IDefinition currDef = (Definition)GeneralAST.AllSymbols[i];
                if ((int)((Definition)currDef).Instance_Id[0] == (int)myself.Instance_Id[0])
                {
                    Reference currRef = currDef.SourceGraph as Reference;
                    if ((currRef != null) && (currRef._father != null) && (currRef._father is MethodRef))
                    {
                        if ((currRef._father._father != null) && (currRef._father._father is MethodInvokeExpr))
                        {
                            if (currRef._father._father._father != null)
                            {
                                CSharpGraph containingGraph = (CSharpGraph)currRef._father._father._father;
                                CSharpGraph methodInvokeGraph = (CSharpGraph)currRef._father._father;
                                // The containing node's public instance properties are scanned,
                                // and the one whose Expression value has the call's NodeId is the
                                // slot that receives the new indexer.
                                PropertyInfo[] members = containingGraph.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

                                foreach (PropertyInfo property in members)
                                {
                                    Expression exp = property.GetValue(containingGraph, null) as Expression;
                                    if ((exp != null) && (exp.NodeId == methodInvokeGraph.NodeId))
                                    {
                                        IndexerRef replacingMemberIndexer = new IndexerRef();
                                        CopyExpressionProperties((Expression)currRef._father._father, replacingMemberIndexer);
                                        replacingMemberIndexer.FullName = ((Expression)currRef._father._father).FullName;
                                        replacingMemberIndexer.LinePragma = currRef._father._father.LinePragma;
                                        Param p = ((MethodInvokeExpr)currRef._father._father).Parameters[0];
                                        // As in the first rewrite, the first argument of the call
                                        // becomes the indexer's single index.
                                        replacingMemberIndexer.Indices.Add(p.Value);

                                        //fixing the father
                                        IGraph newFather = currRef._father._father._father;
                                        // These branches only recast the node, so the new father
                                        // is always the call's parent; unrecognised parent types
                                        // are additionally logged.
                                        if (newFather is AssignExpr)
                                        {
                                            AssignExpr ae = (AssignExpr)newFather;
                                            newFather = ae;
                                        }
                                        else if (newFather is Param)
                                        {
                                            Param ep = (Param)newFather;
                                            newFather = ep;
                                        }
                                        else if (newFather is BinaryExpr)
                                        {
                                            BinaryExpr be = (BinaryExpr)newFather;
                                            newFather = be;
                                        }
                                        else
                                        {
                                            Log.Write("tested parsing in " + currRef._father._father.LinePragma + ": no need to parse " + newFather.GetType().Name);
                                        }
                                        replacingMemberIndexer._father = (CSharpGraph)newFather;

                                        //fixing the child
                                        replacingMemberIndexer.Target = currRef;
                                        currRef._father = replacingMemberIndexer;

                                        // Writing the property back swaps the call for the indexer
                                        // inside the containing node; every matching property is
                                        // replaced.
                                        property.SetValue(containingGraph, replacingMemberIndexer, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CorrelateMemberInstancesAndDefinitions(ArrayList definitions, ArrayList instances)
        {
            // With SolveAllReferences at 0, both lists are left exactly as they are.
            if (Belvelio.Dom.CSharpGraph._efficiencyFlags.SolveAllReferences == 0)
            {
                return;
            }

            // The padding path runs only when there are more definitions than instances. Every
            // other case, including equal lengths, goes to the trimming branch at the end.
            if ((definitions != null) && (instances != null) && (definitions.Count > instances.Count))
            {
                // An empty instance list receives one fresh id per definition, giving both lists
                // the same length.
                if (instances.Count == 0)
                {
                    foreach (int e in definitions)
                    {
                        instances.Add(GeneralAST.defCount++);
                    }
                    return;
                }

                // Instance values are looked up among the definition values. If any instance value
                // is missing from the definitions, the method returns without changing anything.
                foreach (int i in instances)
                {
                    if (!definitions.Contains(i))
                    {
                        return;
                    }
                }

                // currInstanceLoc walks through the definitions. For each original instance value,
                // a fresh id is inserted at each position until the definition at that position
                // equals the instance value. Iterating a clone lets inserts happen on the real
                // list during the walk.
                int currInstanceLoc = 0;
                ArrayList copyOfInstances = (ArrayList)instances.Clone();
                foreach (int i in copyOfInstances)
                {
                    for (; currInstanceLoc < definitions.Count; currInstanceLoc++)
                    {
                        if ((int)definitions[currInstanceLoc] == i)
                        {
                            break;
                        }
                        else
                        {
                            instances.Insert(currInstanceLoc, GeneralAST.defCount++);
                        }
                    }
                    // Once the definitions are exhausted, the remaining original instances are not
                    // looked at.
                    if (currInstanceLoc == definitions.Count)
                    {
                        break;
                    }
                    currInstanceLoc++;
                }

                // Any shortfall is filled at the end. Trace: definitions [3,5,7] and instances [5]
                // first become [n,5], with n inserted before the match. Here 2 < 3, so n+1 is
                // appended, giving [n,5,n+1].
                if (instances.Count < definitions.Count)
                {
                    for (int i = instances.Count; i < definitions.Count; i++)
                    {
                        instances.Insert(i, GeneralAST.defCount++);
                    }
                    return;
                }
            }
            else
            {
                // Any instance value not found among the definitions is removed, first occurrence
                // first. For example, definitions [3,5] and instances [3,9,5] leave [3,5]. The
                // clone keeps removals from disturbing the enumeration.
                ArrayList copyOfInstances = (ArrayList)instances.Clone();
                foreach (int i in copyOfInstances)
                {
                    if (!definitions.Contains(i))
                    {
                        instances.Remove(i);
                    }
                }
            }
        }
    }
}
