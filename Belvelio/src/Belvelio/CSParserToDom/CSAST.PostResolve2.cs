/*
 * Copies resolution results from one symbol to later symbols that share its first name, in one
 * pass over the global symbol list starting at startDefId. For each symbol whose source graph is a
 * member access or an unknown reference, it tests each later symbol listed under the same name in
 * GeneralAST.AllSymbolsIDByFirstName. When the two are judged to denote the same thing, clones of
 * the earlier symbol's Definition_Id and/or Instance_Id lists are put on the later one. The kinds
 * of the two graphs and of their member access targets decide which lists are copied and whether
 * scanning for that symbol stops at the first match. A symbol updated here is visited again later
 * as the source, so copied ids can pass along a chain of same-named symbols. GetTargetDefinition,
 * GetClassDefinition and GetBaseClassDefinition supply the definitions the comparisons rest on,
 * and progress is reported through Configuration.System_Phase.
 */
#region System
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
#endregion
#region Belvelio
using System.Linq;
using Belvelio.CSPayloadShiftable;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Parsers;
using Belvelio.Payload;
using Belvelio.Payload.Error;
using GARVILIO.CSharp.SymbolTable;
using Configuration = Belvelio.Configuration;
#endregion
#region System
#endregion


namespace Belvelio.CSParserToDom
{
    #region summary

    /// <summary>
    /// does AST operations that are specific for CS
    /// </summary>

    #endregion summary

    public partial class CSAST : IAST
    {
        #region PostSymbolTbleResolve

        /// <summary>
        ///  The phase for unresolved references
        /// </summary>
        /// 
        private void PostResolve2()
        {
            // Entry and exit are logged around the whole pass, and the outer catch lets the exit
            // line be written even when an error escapes the per-symbol handler.
            Log.Write("Enter " + MethodBase.GetCurrentMethod().Name);
            try
            {
                // Counts the unknown-reference pairs whose ids are copied.
                int numOfForks = 0;

                // The stage is sized by the symbol count and advanced once per visited symbol, so
                // progress follows the outer loop only.
                Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
                
                // The loop index is used directly as a key into AllSymbols, and the ids stored in
                // the name index are used the same way, so i and id index the same list.
                for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                {
                    // Each symbol is handled in its own try, so an exception while comparing one
                    // symbol is logged and the pass moves on to the next i.
                    try
                    {
                        // Advanced before any filtering, so skipped symbols still count as steps.
                        Configuration.System_Phase.NextStep();
                        // Every branch below needs the receiving symbol to be a member access or
                        // an unknown reference too, so symbols of any other graph kind neither
                        // give nor receive ids in this pass.
                        if ((GeneralAST.AllSymbols[i] as Definition).SourceGraph is MemberAccess ||
                            (GeneralAST.AllSymbols[i] as Definition).SourceGraph is UnknownReference)
                        {
                            // Candidates are all symbol ids stored under this symbol's Name; the
                            // list may hold i itself and earlier ids, which the id > i test
                            // filters out.
                            ArrayList symbols =
                                (ArrayList)
                                    GeneralAST.AllSymbolsIDByFirstName[(GeneralAST.AllSymbols[i] as Definition).Name];
                            // When the lookup gives null the symbol has no candidates and is
                            // skipped.
                            if (symbols != null)
                            {
                                for (int j = 0; j < symbols.Count; j++)
                                {
                                    // Entries are boxed ints, unboxed here and used as indexes
                                    // into AllSymbols.
                                    int id = (int)symbols[j];

                                    // Only later symbols receive data, so each pair is looked at
                                    // once, and copying always runs from the lower id to the
                                    // higher. Example: with i = 3 and candidates [1, 3, 7, 12],
                                    // ids 1 and 3 are skipped and 7 is tested; if a branch breaks
                                    // on 7, then 12 is never tested for this i.
                                    if (id > i)
                                    {
                                        // Two unknown references are merged when the definitions
                                        // their references point to agree on FullName and on the
                                        // first Definition_Id entry.
                                        if ((GeneralAST.AllSymbols[i] as Definition).SourceGraph is UnknownReference &&
                                            (GeneralAST.AllSymbols[id] as Definition).SourceGraph is UnknownReference)
                                        {
                                            // The Count checks come first so that [0] is read only
                                            // on non-empty lists; the entries are compared through
                                            // ToString, so the match is on their text.
                                            if (((GeneralAST.AllSymbols[i] as Definition).SourceGraph as Reference).Definition.Definition_Id.Count > 0 && ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as Reference).Definition.Definition_Id.Count > 0 &&
                                                (((GeneralAST.AllSymbols[i] as Definition).SourceGraph as Reference).Definition.Definition_Id[0].ToString() == ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as Reference).Definition.Definition_Id[0].ToString()) &&
                                                ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as Reference).Definition.FullName == ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as Reference).Definition.FullName)
                                            {
                                                // Both lists are cloned, so the later symbol gets
                                                // its own ArrayList and adding or removing entries
                                                // on one symbol's list does not change the other's.
                                                numOfForks++;
                                                (GeneralAST.AllSymbols[id] as Definition).Instance_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Instance_Id.Clone();
                                                (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                // The first matching later symbol ends the scan for
                                                // i; other same-named symbols can still get the ids
                                                // later, when the matched symbol becomes i.
                                                break;
                                            }
                                        }
                                        else if ((GeneralAST.AllSymbols[i] as Definition).SourceGraph is MemberAccess && (GeneralAST.AllSymbols[id] as Definition).SourceGraph is MemberAccess)
                                        {
                                            // Member accesses with equal FullName are sorted by
                                            // the kind of their Target expression; the tests below
                                            // run in order and the first one that applies decides
                                            // the pair.
                                            if ((GeneralAST.AllSymbols[i] as Definition).FullName == (GeneralAST.AllSymbols[id] as Definition).FullName)
                                            {
                                                // When either target is a SubExpr, only the target
                                                // definitions are compared and only Definition_Id is
                                                // copied; Instance_Id is left as it was.
                                                if (((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target is SubExpr ||
                                                    ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target is SubExpr)
                                                {
                                                    // GetTargetDefinition is asked for the definition
                                                    // behind each side's target, and these are compared
                                                    // by Id.
                                                    Definition tmpDef1 = GetTargetDefinition((GeneralAST.AllSymbols[i] as Definition));
                                                    Definition tmpDef2 = GetTargetDefinition((GeneralAST.AllSymbols[id] as Definition));
                                                    // A null on either side, or different definition
                                                    // ids, means the accesses are on different things,
                                                    // so the pair is skipped.
                                                    if (tmpDef1 == null || tmpDef2 == null || tmpDef1.Id != tmpDef2.Id)
                                                    {
                                                        continue;
                                                    }
                                                    (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                    // This is continue rather than break, so later
                                                    // candidates with the same name are still tested
                                                    // against i.
                                                    continue;
                                                }

                                                // left is the target of the earlier symbol i and
                                                // right that of the later symbol id; the kind tests
                                                // below use both.
                                                CSharpGraph left = ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target;
                                                CSharpGraph right = ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target;
                                                // If either target is a method call, the pair is
                                                // merged only when both targets resolve to the same
                                                // definition; then both lists are copied and the
                                                // scan for i stops.
                                                if (left is MethodInvokeExpr || right is MethodInvokeExpr)
                                                {
                                                    Definition tmpDef1 = GetTargetDefinition((GeneralAST.AllSymbols[i] as Definition));
                                                    Definition tmpDef2 = GetTargetDefinition((GeneralAST.AllSymbols[id] as Definition));
                                                    if (tmpDef1 == null || tmpDef2 == null || tmpDef1.Id != tmpDef2.Id)
                                                    {
                                                        continue;
                                                    }
                                                    (GeneralAST.AllSymbols[id] as Definition).Instance_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Instance_Id.Clone();
                                                    (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                    break;
                                                }
                                                // For chained member accesses, each target must
                                                // resolve to exactly one definition id, and the
                                                // targets' first Definition_Id and Instance_Id
                                                // entries must be equal; only Instance_Id is copied
                                                // and the scan goes on.
                                                if (left is MemberAccess && right is MemberAccess)
                                                {
                                                    Definition tmpDef1 = GetTargetDefinition((GeneralAST.AllSymbols[i] as Definition));
                                                    Definition tmpDef2 = GetTargetDefinition((GeneralAST.AllSymbols[id] as Definition));
                                                    // The short-circuit order matters: the null checks
                                                    // guard the property reads and the Count checks
                                                    // guard Definition_Id[0].
                                                    if (tmpDef1 == null || tmpDef2 == null ||
                                                        tmpDef1.Definition_Id.Count != 1 || tmpDef2.Definition_Id.Count != 1 ||
                                                        !object.Equals(tmpDef1.Definition_Id[0], tmpDef2.Definition_Id[0]) || !object.Equals(tmpDef1.Instance_Id[0], tmpDef2.Instance_Id[0]))
                                                    {
                                                        continue;
                                                    }
                                                    (GeneralAST.AllSymbols[id] as Definition).Instance_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Instance_Id.Clone();
                                                    continue;
                                                }
                                                // Two casts count as the same target when they
                                                // resolve to the same single definition id; only
                                                // Instance_Id is copied and the scan goes on.
                                                if (left is CastExpr && right is CastExpr)
                                                {
                                                    Definition tmpDef1 = GetTargetDefinition((GeneralAST.AllSymbols[i] as Definition));
                                                    Definition tmpDef2 = GetTargetDefinition((GeneralAST.AllSymbols[id] as Definition));
                                                    if (tmpDef1 == null || tmpDef2 == null ||
                                                        tmpDef1.Definition_Id.Count != 1 || tmpDef2.Definition_Id.Count != 1 ||
                                                        !object.Equals(tmpDef1.Definition_Id[0], tmpDef2.Definition_Id[0]))
                                                    {
                                                        continue;
                                                    }
                                                    (GeneralAST.AllSymbols[id] as Definition).Instance_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Instance_Id.Clone();
                                                    continue;
                                                }
                                                // A cast on one side only is never merged.
                                                if (left is CastExpr || right is CastExpr)
                                                {
                                                    continue;
                                                }
                                                // With a literal target on either side, the pair is
                                                // judged by target text alone. Two targets with
                                                // equal Text give the later symbol the earlier
                                                // Definition_Id, and different texts leave it
                                                // unchanged; either way the scan continues.
                                                if (left is PrimitiveExpr || right is PrimitiveExpr)
                                                {
                                                    if (left.Text == right.Text)
                                                    {
                                                        (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                        continue;
                                                    }
                                                    continue;
                                                }
                                                // Targets of any other kind are compared further
                                                // only when both are Reference objects; otherwise
                                                // both stay null and neither branch below copies
                                                // anything.
                                                Reference leftRight, rightRight;
                                                if (((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target is Reference && ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target is Reference)
                                                {
                                                    leftRight = ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target as Reference;
                                                    rightRight = ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target as Reference;
                                                }
                                                else
                                                {
                                                    leftRight = null;
                                                    rightRight = null;
                                                }

                                                // A target that is an indexer, a built-in type, this
                                                // or base is not compared by definition id. Such
                                                // pairs are merged only in the this/this case or the
                                                // this/base case below.
                                                if (leftRight is IndexerRef || leftRight is BuiltInType || leftRight is ThisRef || leftRight is BaseRef ||
                                                    rightRight is IndexerRef || rightRight is BuiltInType || rightRight is ThisRef || rightRight is BaseRef)
                                                {
                                                    // Two this-based accesses with the same FullName are
                                                    // treated as the same member: both lists are copied
                                                    // and the scan stops.
                                                    if((leftRight is ThisRef) && (rightRight is ThisRef))
                                                    {
                                                        (GeneralAST.AllSymbols[id] as Definition).Instance_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Instance_Id.Clone();
                                                        (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                        break;
                                                    }
                                                    // Any other mix of these kinds, such as an indexer
                                                    // against this or two base accesses, is skipped.
                                                    if (!(
                                                        ((leftRight is ThisRef) && rightRight is BaseRef) ||
                                                        ((rightRight is ThisRef) && leftRight is BaseRef)))
                                                    {
                                                        continue;
                                                    }
                                                    // The this side and the base side must lie in the
                                                    // same class, and a null class on either side also
                                                    // skips the pair.
                                                    if (GetClassDefinition((GeneralAST.AllSymbols[i] as Definition)) == null || GetClassDefinition((GeneralAST.AllSymbols[id] as Definition)) == null ||
                                                        GetClassDefinition((GeneralAST.AllSymbols[i] as Definition)).Id != GetClassDefinition((GeneralAST.AllSymbols[id] as Definition)).Id)
                                                    {// typeCheck
                                                        continue;
                                                    }
                                                    // this X
                                                    // base.X
                                                    #region this X, base.X
                                                    Definition ClassDef = null;
                                                    // ClassDef holds the this-side symbol and XDef the
                                                    // base-side symbol, whichever of i and id each one
                                                    // is.
                                                    Definition XDef = null;
                                                    if (leftRight is ThisRef)
                                                    {
                                                        ClassDef = (GeneralAST.AllSymbols[i] as Definition);
                                                        XDef = (GeneralAST.AllSymbols[id] as Definition);
                                                    }
                                                    else
                                                    {
                                                        ClassDef = (GeneralAST.AllSymbols[id] as Definition);
                                                        XDef = (GeneralAST.AllSymbols[i] as Definition);
                                                    }
                                                    // s collects the ids of base classes already
                                                    // visited, so a cycle in the base chain ends the
                                                    // walk instead of looping forever.
                                                    HashSet<int> s = new HashSet<int>();
                                                    Definition def = null;
                                                    // Walks up from XDef's base class and stops at the
                                                    // first base whose scope has a member named
                                                    // XDef.Name, which is kept in def; the walk also
                                                    // ends when there is no further base.
                                                    for (Definition baseDef = GetBaseClassDefinition(XDef); baseDef != null && def == null; baseDef = GetBaseClassDefinition(baseDef))
                                                    {
                                                        if (s.Contains(baseDef.Id))
                                                        {
                                                            break;
                                                        }
                                                        s.Add(baseDef.Id);
                                                        // Lookup is called twice on a hit, and the result of
                                                        // the second call is the one stored.
                                                        if (baseDef.Scope.Lookup(XDef.Name) != null)
                                                        {
                                                            def = baseDef.Scope.Lookup(XDef.Name);
                                                        }
                                                    }
                                                    // If the class's own scope finds ClassDef.Name and
                                                    // the base walk also found a member, but they are
                                                    // different definitions, this.X names another member
                                                    // than base.X and the pair is not merged. If either
                                                    // lookup found nothing, the two are taken as the
                                                    // same member.
                                                    if (GetClassDefinition(ClassDef).Scope.Lookup(ClassDef.Name) != def && (GetClassDefinition(ClassDef).Scope.Lookup(ClassDef.Name) != null) && (def != null))
                                                    {
                                                        continue;
                                                    }
                                                    (GeneralAST.AllSymbols[id] as Definition).Instance_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Instance_Id.Clone();
                                                    (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                    // A this/base merge ends the scan for i, as the
                                                    // other merges that copy both lists do.
                                                    break;
                                                    #endregion
                                                }
                                                else
                                                {
                                                    // Two plain references must resolve to the same
                                                    // definition id; on a match both lists are copied
                                                    // and the scan stops, and otherwise the next
                                                    // candidate is tried.
                                                    if (leftRight != null && rightRight != null && leftRight.Definition.Id == rightRight.Definition.Id)
                                                    {
                                                        (GeneralAST.AllSymbols[id] as Definition).Instance_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Instance_Id.Clone();
                                                        (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                        break;
                                                    }
                                                }
                                            }
                                            else if ((GeneralAST.AllSymbols[i] as Definition).FullName != (GeneralAST.AllSymbols[id] as Definition).FullName
                                                        && (GeneralAST.AllSymbols[i] as Definition).SourceGraph is MemberAccess
                                                        && (GeneralAST.AllSymbols[id] as Definition).SourceGraph is MemberAccess
                                                        && GetClassDefinition((GeneralAST.AllSymbols[i] as Definition)) == GetClassDefinition((GeneralAST.AllSymbols[id] as Definition))
                                                        && ((((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target is SubExpr ||
                                                            ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target is SubExpr
                                                            || ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target is IndexerRef
                                                            || ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target is IndexerRef
                                                            || ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target is MethodInvokeExpr
                                                            || ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target is MethodInvokeExpr
                                                            || ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target is PrimitiveExpr
                                                            || ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target is PrimitiveExpr) == false))
                                            {
                                                // Reached for member accesses with different
                                                // FullName whose class definitions are the same
                                                // object, provided neither target is a SubExpr,
                                                // indexer, method call or literal. Such a pair is
                                                // merged only when both targets are references to
                                                // the same definition.
                                                Reference leftRight, rightRight;
                                                if (((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target is Reference &&
                                                    ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target is Reference)
                                                {
                                                    leftRight = ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as MemberAccess).Target as Reference;
                                                    rightRight = ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as MemberAccess).Target as Reference;
                                                }
                                                else
                                                {
                                                    leftRight = null;
                                                    rightRight = null;
                                                }

                                                // Unlike the equal-FullName branch, this and base
                                                // targets are excluded here, so two this-based
                                                // accesses to differently named members are never
                                                // merged.
                                                if (leftRight != null && rightRight != null
                                                    && ((leftRight is ThisRef) == false)
                                                    && ((rightRight is ThisRef) == false)
                                                    && ((leftRight is BaseRef) == false)
                                                    && ((rightRight is BaseRef) == false))
                                                {
                                                    if (leftRight.Definition.Id == rightRight.Definition.Id)
                                                    {
                                                        (GeneralAST.AllSymbols[id] as Definition).Instance_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Instance_Id.Clone();
                                                        (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else 
                                        {
                                            // In the mixed case, only a member access as i with an
                                            // unknown reference as id is handled, so an unknown
                                            // reference followed by a member access is never
                                            // merged. Both graphs are read as Reference, and their
                                            // definitions must share FullName and the first
                                            // Definition_Id entry, compared as text. Only
                                            // Definition_Id is copied and the scan goes on.
                                            if ((GeneralAST.AllSymbols[i] as Definition).SourceGraph is MemberAccess &&
                                                (GeneralAST.AllSymbols[id] as Definition).SourceGraph is UnknownReference)
                                            {
                                                if (((GeneralAST.AllSymbols[i] as Definition).SourceGraph as Reference).Definition.FullName == ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as Reference).Definition.FullName
                                                    && ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as Reference).Definition.Definition_Id.Count > 0 && ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as Reference).Definition.Definition_Id.Count > 0
                                                    && ((GeneralAST.AllSymbols[i] as Definition).SourceGraph as Reference).Definition.Definition_Id[0].ToString() == ((GeneralAST.AllSymbols[id] as Definition).SourceGraph as Reference).Definition.Definition_Id[0].ToString()
                                                    )
                                                {
                                                    (GeneralAST.AllSymbols[id] as Definition).Definition_Id = (ArrayList)(GeneralAST.AllSymbols[i] as Definition).Definition_Id.Clone();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failing symbol is logged with its FullName and line position. This
                        // can throw too, for example if the entry is not an IDefinition or its
                        // graph is not a CSharpGraph, so it has its own catch.
                        try
                        {
                            IDefinition def = (IDefinition)GeneralAST.AllSymbols[i];

                            string linePragma = (def.SourceGraph as CSharpGraph).LinePragma.ToString();
                            Log.Write("tested PostResolve2 for " + def.FullName + " in " + linePragma);
                        }
                        catch (Exception ex2)
                        {
                            // A failure in that logging is itself logged with the method name and
                            // the exception, and the loop still moves on to the next symbol.
                            Log.Write(MethodBase.GetCurrentMethod().Name + " [double test]: " + ex2);
                        }
                    }
                }
                
            }
            catch (Exception e)
            {
                // Only an exception outside the per-symbol handler, such as one from starting the
                // stage, gets here, and it ends the whole pass early.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            Log.Write("Exit " + MethodBase.GetCurrentMethod().Name);
           
        }
        #endregion PostSymbolTableResolve
    }
}
