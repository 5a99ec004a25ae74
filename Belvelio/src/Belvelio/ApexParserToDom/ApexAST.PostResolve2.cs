/*
 * Links symbols that refer to the same member. For each MemberAccess or UnknownReference symbol,
 * it finds later symbols with the same name through AllSymbolsIDByFirstName, and when a pair
 * passes a check on its targets, it copies the earlier symbol's Instance_Id and/or Definition_Id
 * lists onto the later one. Which check runs depends on the kinds of the two symbols and on the
 * kind of each access target (sub-expression, invocation, member access, cast, primitive,
 * this/base or another reference); GetTargetDefinition, GetClassDefinition and
 * GetBaseClassDefinition supply the definitions being compared. The scan goes by ascending index
 * and updates symbols in place, so a symbol that received ids can pass them on when its own turn
 * comes. Exceptions are logged per symbol so the pass keeps going.
 */
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.ParserToDom;
using Infra;
using Infra.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using static Belvelio.Configuration;
using System.Runtime.CompilerServices;
using Common;

namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// The ApexAST class implements the IAST interface for Apex sources.
    /// </summary>
    public partial class ApexAST : IAST
    {
        /// <summary>
        /// Shares instance and definition ids between symbols that refer to the same member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostResolve2()
        {
            // When this configuration call returns true, the whole pass is skipped: no ids are
            // shared, and neither the enter nor the exit log line is written.
            if (Configuration.GeneralMappingLanguage.GeneralMappingWrapperClass.ConfigurationPostPostResolve())
            {
                return;
            }
            Log.Write("Enter PostResolve2");
            // The outer handler catches failures outside the per-symbol loop body, such as
            // starting the progress stage; the per-symbol handler further down keeps one bad
            // symbol from ending the pass.
            try
            {
                // Counts only the matches found by the unknown-reference pair check below.
                int instanceCounter = 0; 
                // The progress stage is sized to the full symbol count, and NextStep runs once per
                // visited index.
                System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
                // Symbols are read by integer id from startDefId up to and including
                // AllSymbols.Count, so AllSymbols is indexed by these ids here.
                for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                {
                    try
                    {
                        // Progress is advanced before the kind filter, so symbols that are skipped
                        // still count as steps.
                        System_Phase.NextStep();
                        // Only MemberAccess and UnknownReference symbols are checked - otherwise, there is no point in going over all names with Array lookup every single time
                        if (!((GeneralAST.AllSymbols[i].SourceGraph is MemberAccess) || (GeneralAST.AllSymbols[i].SourceGraph is UnknownReference)))
                            continue;
                        // In this version we try to check if this symbol first name appear in another symbol name
                        ArrayList symbolsWithSameFirstName = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[GeneralAST.AllSymbols[i].Name];
                        // The lookup gives null when no symbol is registered under this name, and
                        // then there is nothing to compare.
                        if (symbolsWithSameFirstName != null)
                        {
                            // Each entry is a symbol id cast to int; the list includes symbol i
                            // itself, which the j > i test excludes.
                            for (int k = 0; k < symbolsWithSameFirstName.Count; k++)
                            {
                                int j = (int)symbolsWithSameFirstName[k];
                                // Only later symbols receive ids, so each unordered pair is
                                // checked once and the earlier symbol is always the source. If i
                                // is an UnknownReference and j is a MemberAccess, none of the
                                // branches below applies and the pair is left alone.
                                if (j > i)
                                {
                                    // First case, case by case check
                                    #region case1
                                    if (GeneralAST.AllSymbols[i].SourceGraph is UnknownReference && GeneralAST.AllSymbols[j].SourceGraph is UnknownReference)
                                    {
                                        // Both definitions need at least one definition id before
                                        // index 0 is read, so a definition with an empty id list
                                        // never matches.
                                        if (GeneralAST.AllSymbols[i].SourceGraph.Definition.Definition_Id.Count > 0 && GeneralAST.AllSymbols[j].SourceGraph.Definition.Definition_Id.Count > 0)
                                        {
                                            // A match needs both the same first definition id and
                                            // the same definition FullName; two definitions with
                                            // id 12 but different full names are not linked.
                                            if ((int)GeneralAST.AllSymbols[i].SourceGraph.Definition.Definition_Id[0] == (int)GeneralAST.AllSymbols[j].SourceGraph.Definition.Definition_Id[0]
                                                && GeneralAST.AllSymbols[i].SourceGraph.Definition.FullName == GeneralAST.AllSymbols[j].SourceGraph.Definition.FullName)
                                            {
                                                // The ids are cloned, so j gets its own ArrayList
                                                // holding the same elements, and later changes to
                                                // one list do not show in the other.
                                                instanceCounter++;
                                                GeneralAST.AllSymbols[j].Instance_Id = (ArrayList)GeneralAST.AllSymbols[i].Instance_Id.Clone();
                                                GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();										
                                                // After a full match, the remaining candidates for
                                                // symbol i are not examined; later symbols with the
                                                // same name are reached again when j's own turn
                                                // comes, since j now carries the copied ids.
                                                break;
                                            }
                                        }
                                    }
                                    #endregion
                                    // Second case, we are sure they have the same first name                                    
                                    // case 4 -> this.variable or a_class.variable (can`t be "this.class.variable" and we previously handled builtins, primitives and unknown ref)
                                    else if (GeneralAST.AllSymbols[i].SourceGraph is MemberAccess && GeneralAST.AllSymbols[j].SourceGraph is MemberAccess)
                                    {
                                        // if equal names, definitely same definition
                                        if (GeneralAST.AllSymbols[i].FullName == GeneralAST.AllSymbols[j].FullName)
                                        {
                                            // When either side is a sub-expression, only this
                                            // check applies: the targets must resolve to
                                            // definitions with the same Id, and then only
                                            // Definition_Id is shared, because the instance behind
                                            // a sub-expression is not compared.
                                            if (((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is SubExpr ||
                                              (((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target is SubExpr))
                                            {
                                                Definition id_1 = GetTargetDefinition(GeneralAST.AllSymbols[i]);
                                                Definition id_2 = GetTargetDefinition(GeneralAST.AllSymbols[j]);
                                                // A target that does not resolve, on either side,
                                                // means the pair is skipped.
                                                if (id_1 == null || id_2 == null || id_1.Id != id_2.Id)
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    // The continue goes on to the next candidate and
                                                    // skips every later check for this pair, so
                                                    // Instance_Id is never copied in the sub-expression
                                                    // case.
                                                    GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                                    continue;
                                                }
                                            }
                                            // if we are talking about 2 Invocation instances, check to see if their target is the same
                                            var targetVarRef_1 = ((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target;
                                            var targetVarRef_2 = ((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target;
                                            // If either target is a call, both call targets must
                                            // resolve to definitions with the same Id; then both
                                            // id lists are shared and the search for i stops.
                                            if ((targetVarRef_1 is MethodInvokeExpr) || (targetVarRef_2 is MethodInvokeExpr))
                                            {
                                                Definition targetDef_1 = GetTargetDefinition(GeneralAST.AllSymbols[i]);
                                                Definition targetDef_2 = GetTargetDefinition(GeneralAST.AllSymbols[j]);
                                                if (targetDef_1 == null || targetDef_2 == null || targetDef_1.Id != targetDef_2.Id)
                                                {
                                                    continue;
                                                }
                                                else 
                                                {
                                                    // get instance id variable
                                                    GeneralAST.AllSymbols[j].Instance_Id = (ArrayList)GeneralAST.AllSymbols[i].Instance_Id.Clone();
                                                    GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                                    break;
                                                }
                                                
                                            }
                                            // if we are talking about 2 MemberAccess-es, target again sould be the same
                                            if (targetVarRef_1 is MemberAccess && targetVarRef_2 is MemberAccess)
                                            {
                                                Definition targetDef_1 = GetTargetDefinition(GeneralAST.AllSymbols[i]);
                                                Definition targetDef_2 = GetTargetDefinition(GeneralAST.AllSymbols[j]);
                                                // object.Equals compares the boxed ids by value;
                                                // reference equality on boxed ints would fail even
                                                // for equal numbers.
                                                if (targetDef_1 == null || targetDef_2 == null || (targetDef_1.Definition_Id.Count != 1) || (targetDef_2.Definition_Id.Count != 1) ||
                                                    !object.Equals(targetDef_1.Definition_Id[0], targetDef_2.Definition_Id[0]) ||
                                                    !object.Equals(targetDef_1.Instance_Id[0], targetDef_2.Instance_Id[0]))
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    // get instance id variable
                                                    GeneralAST.AllSymbols[j].Instance_Id = (ArrayList)GeneralAST.AllSymbols[i].Instance_Id.Clone();
                                                    // Only Instance_Id is copied here and the scan
                                                    // continues, so later candidates can still update
                                                    // from i.
                                                    continue;
                                                }
                                            }
                                            // both are CastExpr, check same target
                                            if (targetVarRef_1 is CastExpr && targetVarRef_2 is CastExpr)
                                            {

                                                Definition targetDef_1 = GetTargetDefinition(GeneralAST.AllSymbols[i]);
                                                Definition targetDef_2 = GetTargetDefinition(GeneralAST.AllSymbols[j]);
                                                if (targetDef_1 == null || targetDef_2 == null || (targetDef_1.Definition_Id.Count != 1) || (targetDef_2.Definition_Id.Count != 1) ||
                                                    !object.Equals(targetDef_1.Definition_Id[0], targetDef_2.Definition_Id[0]))
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    // get instance id variable
                                                    GeneralAST.AllSymbols[j].Instance_Id = (ArrayList)GeneralAST.AllSymbols[i].Instance_Id.Clone();
                                                    continue;
                                                }

                                            }
                                            // if one is a "Cast Expr", the other is not, their target cant be the same
                                            if (targetVarRef_1 is CastExpr || targetVarRef_2 is CastExpr)
                                            {
                                                continue;
                                            }
                                            // if both are not null, lets try to compare by string
                                            if (targetVarRef_1 != null && targetVarRef_2 != null)
                                            {
                                                // A primitive target on either side is compared by
                                                // source text alone; for example, two accesses whose
                                                // targets both read "5" share Definition_Id. The
                                                // pair is dropped after this check whether or not
                                                // the texts matched.
                                                if ((targetVarRef_1 is PrimitiveExpr) || (targetVarRef_2 is PrimitiveExpr))
                                                {
                                                    if (targetVarRef_1.Text == targetVarRef_2.Text)
                                                    {
                                                        GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                                    }
                                                    continue;
                                                }
                                            }     
                                            // at this point, both target are references, so we can compare definitions id of targets
                                            Reference targetRef_1;
                                            Reference targetRef_2;
                                            // Non-reference targets become null here, which the
                                            // plain-reference check further down treats as a
                                            // mismatch.
                                            if (((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is Reference && ((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target is Reference)
                                            {
                                                targetRef_1 = (Reference)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target;
                                                targetRef_2 = (Reference)((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target;
                                            }
                                            else
                                            {
                                                targetRef_1 = null;
                                                targetRef_2 = null;
                                            }
                                            // Indexer, built-in, this and base targets on either
                                            // side are handled only in this branch; every
                                            // combination except this/this and this/base ends in a
                                            // skip.
                                            if (targetRef_1 is IndexerRef || targetRef_1 is BuiltInType || targetRef_1 is ThisRef || targetRef_1 is BaseRef || targetRef_2 is IndexerRef || targetRef_2 is BuiltInType || targetRef_2 is ThisRef || targetRef_2 is BaseRef )
                                            {
                                                // indexers and builtins are not matched, only "this" with "this" and "this" with "base"
                                                if (targetRef_1 is ThisRef && targetRef_2 is ThisRef)
                                                {
                                                    // Two this-accesses with the same full name are
                                                    // taken as the same member of the same object, so
                                                    // both id lists are shared.
                                                    GeneralAST.AllSymbols[j].Instance_Id = (ArrayList)GeneralAST.AllSymbols[i].Instance_Id.Clone();
                                                    GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                                    break;
                                                }
                                                else if ((targetRef_1 is ThisRef && targetRef_2 is BaseRef) || 
                                                    (targetRef_2 is ThisRef && targetRef_1 is BaseRef))
                                                {
                                                    // A this/base pair is linked only when both accesses
                                                    // sit in classes with the same Id.
                                                    var thisMemberAccess_class_1 = GetClassDefinition(GeneralAST.AllSymbols[i]);
                                                    var thisMemberAccess_class_2 = GetClassDefinition(GeneralAST.AllSymbols[j]);
                                                    if (thisMemberAccess_class_1 == null || thisMemberAccess_class_2 == null || 
                                                        thisMemberAccess_class_1.Id != thisMemberAccess_class_2.Id)
                                                    {
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        Definition thisMemberAccess; // mine scope (ME, the "this")
                                                        Definition baseMemberAccess; // other scope ("BASE" at all-out)
                                                        // The roles are assigned by which target is ThisRef,
                                                        // so the lookup below works whichever symbol came
                                                        // first.
                                                        if (targetRef_1 is ThisRef)
                                                        {
                                                            thisMemberAccess = GeneralAST.AllSymbols[i];
                                                            baseMemberAccess = GeneralAST.AllSymbols[j];
                                                        }
                                                        else
                                                        {
                                                            thisMemberAccess = GeneralAST.AllSymbols[j];
                                                            baseMemberAccess = GeneralAST.AllSymbols[i];
                                                        }
                                                        // walk up the base classes, remembering visited ones to stop on a cyclic hierarchy
                                                        HashSet<int> baseClassWitness = new HashSet<int>();
                                                        Definition originalVariable = null;
                                                        // The walk starts at the base class of the base-side
                                                        // symbol and stops at the first class whose scope
                                                        // finds the name, or when there are no more base
                                                        // classes.
                                                        for (Definition upperScope = GetBaseClassDefinition(baseMemberAccess); upperScope != null && originalVariable == null; upperScope = GetBaseClassDefinition(upperScope))
                                                        {
                                                            // A class seen twice means the hierarchy loops, and
                                                            // the walk stops without a result from this point
                                                            // on.
                                                            if (baseClassWitness.Contains(upperScope.Id))
                                                                break;
                                                            baseClassWitness.Add(upperScope.Id);
                                                            if (upperScope.Scope.Lookup(baseMemberAccess.Name) != null)
                                                                originalVariable = upperScope.Scope.Lookup(baseMemberAccess.Name);
                                                        }
                                                        // The pair is skipped only when the this-side class
                                                        // finds a member under the name and the walk also
                                                        // found one, and the two are different; for example,
                                                        // if the class declares its own x and a base class
                                                        // declares another x, this.x and base.x stay apart.
                                                        // If no base class declares the name, the pair is
                                                        // linked.
                                                        if (GetClassDefinition(thisMemberAccess).Scope.Lookup(thisMemberAccess.Name) != originalVariable && GetClassDefinition(thisMemberAccess).Scope.Lookup(thisMemberAccess.Name) != null && originalVariable != null)
                                                        {
                                                            continue;
                                                        }                                                        
                                                        else
                                                        {
                                                            GeneralAST.AllSymbols[j].Instance_Id = (ArrayList)GeneralAST.AllSymbols[i].Instance_Id.Clone();
                                                            GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                                            break;
                                                        }
                                                           
                                                    }
                                                }
                                                else
                                                {
                                                    // Indexer and built-in targets, and a this or base
                                                    // paired with any other kind of target, are never
                                                    // linked.
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                // Plain references match when their resolved
                                                // definitions have the same Id; for example, a.x and
                                                // a.x with both a resolving to one variable
                                                // definition share both id lists.
                                                if (targetRef_1 == null || targetRef_2 == null || targetRef_1.Definition.Id != targetRef_2.Definition.Id)
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    GeneralAST.AllSymbols[j].Instance_Id = (ArrayList)GeneralAST.AllSymbols[i].Instance_Id.Clone();
                                                    GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                                    // The search for i stops after a full match, as in
                                                    // the other full-match cases.
                                                    break;
                                                }
                                            }
                                        }
                                        //case 3 - this.class.variable or (this.class.method()).variable ,in case of invocation
                                        else if (GeneralAST.AllSymbols[i].FullName != GeneralAST.AllSymbols[j].FullName &&
                                                GeneralAST.AllSymbols[i].SourceGraph is MemberAccess && GeneralAST.AllSymbols[j].SourceGraph is MemberAccess &&
                                                (GetClassDefinition(GeneralAST.AllSymbols[i]) == GetClassDefinition(GeneralAST.AllSymbols[j])) &&
                                                !(((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is SubExpr) &&
                                                !(((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target is SubExpr) &&
                                                // WE DOWNGRADE THE INDEXER BEHAVIOR, AS INDEXER IS A SOLE EXPR (INDEPENDENT FROM OTHERS)
                                                !(((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is IndexerRef) &&
                                                 !(((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target is IndexerRef) &&
                                                // WE DOWNGRADE THE INVOCATION BEHAVIR, BUT ONLY FOR THE SUCH CASE THAT METHODINVOCAION IS THE FINAL NODE 
                                                !(((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is MethodInvokeExpr) &&
                                                !(((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target is MethodInvokeExpr) &&
                                                 !(((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is PrimitiveExpr) &&
                                                !(((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target is PrimitiveExpr))
                                        {
                                            // check same target
                                            Reference targetRef_1;
                                            Reference targetRef_2;
                                            // In the different-full-name case, both targets must
                                            // again be references for a match; any other target
                                            // becomes null and leads to a skip.
                                            if (((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target is Reference && ((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target is Reference)
                                            {
                                                targetRef_1 = (Reference)((MemberAccess)GeneralAST.AllSymbols[i].SourceGraph).Target;
                                                targetRef_2 = (Reference)((MemberAccess)GeneralAST.AllSymbols[j].SourceGraph).Target;
                                            }
                                            else
                                            {
                                                targetRef_1 = null;
                                                targetRef_2 = null;
                                            }

                                            // A this or base target on either side makes this case
                                            // do nothing, since the condition has no else branch
                                            // and the pair simply falls through to the next
                                            // candidate.
                                            if (!(targetRef_1 is ThisRef) &&
                                                !(targetRef_2 is ThisRef) &&
                                                !(targetRef_1 is BaseRef) &&
                                                !(targetRef_2 is BaseRef))
                                            {
                                                // The class definitions were already compared by
                                                // reference in the condition above; this step also
                                                // requires the two target references to resolve to
                                                // definitions with the same Id.
                                                if (targetRef_1 == null || targetRef_2 == null || targetRef_1.Definition.Id != targetRef_2.Definition.Id)
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    // A match copies both id lists and ends the search
                                                    // for i, even though the two full names differ.
                                                    GeneralAST.AllSymbols[j].Instance_Id = (ArrayList)GeneralAST.AllSymbols[i].Instance_Id.Clone();
                                                    GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                                    break;
                                                }
                                                
                                            }
                                        }                                        
                                    }
                                    //case 5 - SymbolTable Unknown Reference
                                    else if(GeneralAST.AllSymbols[i].SourceGraph is MemberAccess && GeneralAST.AllSymbols[j].SourceGraph is UnknownReference)
                                    {
                                        // A member access followed by an unknown reference with
                                        // the same name is linked when their definitions agree on
                                        // FullName and first definition id; both id lists must be
                                        // non-empty before index 0 is read.
                                        if(GeneralAST.AllSymbols[i].SourceGraph.Definition.FullName == GeneralAST.AllSymbols[j].SourceGraph.Definition.FullName
                                           && GeneralAST.AllSymbols[i].SourceGraph.Definition.Definition_Id.Count > 0 && GeneralAST.AllSymbols[j].SourceGraph.Definition.Definition_Id.Count > 0
                                           && (int)GeneralAST.AllSymbols[i].SourceGraph.Definition.Definition_Id[0] == (int)GeneralAST.AllSymbols[j].SourceGraph.Definition.Definition_Id[0])
                                        {
                                            // Only Definition_Id is copied and there is no break,
                                            // so the remaining candidates for i are still checked.
                                            GeneralAST.AllSymbols[j].Definition_Id = (ArrayList)GeneralAST.AllSymbols[i].Definition_Id.Clone();
                                        }                                            
                                    }                                    
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged under the current method name, and the scan
                        // moves on to the next symbol index; any ids already copied for this
                        // symbol stay in place.
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged the same way as the per-symbol failures, but it ends the whole pass
                // early.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            // The exit line is written after a normal finish and after a caught exception alike,
            // but not when the configuration check returned early.
            Log.Write("Exit PostResolve2");
        }
    }
}
