/*
 * Propagates resolved identities between symbols that share a name: for each MemberAccess or
 * UnknownReference symbol, it finds later symbols with the same first name and, when their targets
 * or referenced definitions are shown to be the same, copies its Instance_Id and/or Definition_Id
 * lists onto the later symbol. Symbols are visited in ascending index order and only copy forward
 * to higher indices, so a symbol that received ids can later pass them on to a still later symbol.
 * The pair checks depend on the shapes of the two source graphs: UnknownReference with
 * UnknownReference, MemberAccess with MemberAccess, and MemberAccess with a later
 * UnknownReference. Each matching rule calls GetTargetDefinition, GetClassDefinition or
 * GetBaseClassDefinition to compare what the accesses point at. Failures are logged per symbol, so
 * one bad entry does not stop the pass.
 */
#define SCOPESINGLETON
#undef POST_RESOLVE_QUOTE
#undef POST_RESOLVE_CONSOLIDATIONS

using System;
using System.Collections;
using System.Collections.Generic;

using Belvelio.AST;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Contracts;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Contracts.Parsers;
using Belvelio.Contracts.Parsers.CPP;
using Belvelio.Contracts.Parsers.Common;
using System.Linq;
using ParserCommon;
using System.Runtime.CompilerServices;
using System.Reflection;



namespace Belvelio.CPPParserToDom
{
    public partial class CPPAST : IAST
    {
        #region Methods

        #region Private Methods

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, which is what
        /// MethodInfo.GetCurrentMethod() in the catch handlers reads to put "PostResolve2" in the
        /// logged error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void PostResolve2()
        {
            // The whole pass, including the enter and exit log lines, runs only when this query
            // returns true; otherwise the method does nothing.
            if (FSharpQueriesInvoker.InvokeFSharpQuery(2824)) {
                Log.Write("Enter PostResolve2");
                try
                {
                    int n = 0;
                    // The progress stage is sized to the full symbol count, and one step is taken
                    // for each index the loop visits.
                    Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
                    // Only indices from startDefId up to and including Count act as the source
                    // symbol i; candidates j come from the name table and are used only when they
                    // are higher than i.
                    for (int i = CPPAST.startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        try
                        {
                            // The step is advanced before any check, so symbols that are skipped
                            // or throw still count toward progress.
                            Configuration.System_Phase.NextStep();
                            // Only symbols whose source graph is a member access or an unresolved
                            // reference can hand ids on. A symbol that is not a Definition fails
                            // the cast here, and the per-symbol catch below logs it before the
                            // loop moves to the next i.
                            if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess || ((Definition)GeneralAST.AllSymbols[i]).SourceGraph is UnknownReference)
                            {
                                // The table maps a simple name to a list of symbol ids, so a
                                // symbol is only ever compared with symbols of the same Name; a
                                // null entry means no other symbol is known by that name.
                                ArrayList defs = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[((Definition)GeneralAST.AllSymbols[i]).Name];
                                if (defs != null)
                                {
                                    for (int p = 0; p < defs.Count; p++)
                                    {
                                        int j = (int)defs[p];
                                        // Only later symbols are updated, so each unordered pair
                                        // is examined once, with the lower index as the source.
                                        // For example, with i = 10 and a list [4, 10, 25], only 25
                                        // is compared.
                                        if (j > i)
                                        {
                                            // The branch is chosen by the pair's graph shapes. An
                                            // UnknownReference at i paired with a MemberAccess at
                                            // j matches none of the branches and is left alone.
                                            if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is UnknownReference
                                                && ((Definition)GeneralAST.AllSymbols[j]).SourceGraph is UnknownReference)
                                            {
                                                #region UnknownReference-UnknownReference

                                                // Two unresolved references are treated as the same
                                                // entity when their referenced definitions have
                                                // non-empty Definition_Id lists with equal first
                                                // entries and identical FullName. For example, both
                                                // pointing at definitions with Definition_Id[0] = 7
                                                // and the same FullName lets symbol 25 take symbol
                                                // 10's ids.
                                                if (((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Definition).Definition_Id.Count > 0 &&
                                                    ((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Definition).Definition_Id.Count > 0 &&
                                                    (int)((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Definition).Definition_Id[0] ==
                                                    (int)((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Definition).Definition_Id[0] &&
                                                    ((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Definition).FullName ==
                                                    ((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Definition).FullName)
                                                {
                                                    // Clone gives j its own shallow copy of each list,
                                                    // so later edits to one symbol's id list do not
                                                    // alter the other's. The break then stops scanning
                                                    // candidates for this i, so at most one later
                                                    // unresolved reference is updated from i in this
                                                    // branch.
                                                    n++;
                                                    ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                    ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                    break;
                                                }
                                                #endregion UnknownReference-UnknownReference
                                            }
                                            else if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[j]).SourceGraph is MemberAccess)
                                            {
                                                #region MemberAccess-MemberAccess
                                                // When the full names match, the rule depends on
                                                // what sits to the left of the member access. When
                                                // they differ, the else branch below applies a
                                                // stricter test within one class.
                                                if (((Definition)GeneralAST.AllSymbols[i]).FullName == ((Definition)GeneralAST.AllSymbols[j]).FullName)
                                                {
                                                    // If either side accesses a member of a
                                                    // parenthesized expression, the two are linked only
                                                    // when their resolved target definitions have the
                                                    // same Id. Only Definition_Id is copied, and
                                                    // scanning continues so further candidates can also
                                                    // be updated.
                                                    if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is SubExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target is SubExpr)
                                                    {
                                                        Definition iDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
                                                        Definition jDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[j]);
                                                        // continue skips only this candidate j; the
                                                        // remaining names in the list are still checked
                                                        // against the same i.
                                                        if (iDef == null || jDef == null || iDef.Id != jDef.Id)
                                                            continue;
                                                        ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                    }
                                                    else
                                                    {
                                                        CSharpGraph iTarget = ((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
                                                        CSharpGraph jTarget = ((MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target;

                                                        // A call result on either side is accepted only when
                                                        // both targets resolve to the same definition Id.
                                                        // Both id lists are then copied and the scan for
                                                        // this i ends.
                                                        if (iTarget is MethodInvokeExpr || jTarget is MethodInvokeExpr)
                                                        {
                                                            Definition iDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
                                                            Definition jDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[j]);
                                                            if (iDef == null || jDef == null || iDef.Id != jDef.Id)
                                                                continue;
                                                            ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                            ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                            break;
                                                        }
                                                        else if (iTarget is MemberAccess && jTarget is MemberAccess)
                                                        {
                                                            // For chained accesses such as a.b.c versus a.b.c,
                                                            // the target definitions must each have exactly one
                                                            // Definition_Id, and those ids and the first
                                                            // Instance_Ids must be equal. Only the instance list
                                                            // is copied, and scanning continues.
                                                            Definition iDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
                                                            Definition jDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[j]);
                                                            if (iDef == null || jDef == null || iDef.Definition_Id.Count != 1 || jDef.Definition_Id.Count != 1 || !Equals(iDef.Definition_Id[0], jDef.Definition_Id[0]) || !Equals(iDef.Instance_Id[0], jDef.Instance_Id[0]))
                                                                continue;
                                                            ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                        }
                                                        else if (iTarget is CastExpr && jTarget is CastExpr)
                                                        {
                                                            // Two casts match when their target definitions each
                                                            // resolve to exactly one identical Definition_Id.
                                                            // Instance_Id is copied, but the Definition_Id of j
                                                            // is kept.
                                                            Definition iDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
                                                            Definition jDef = GetTargetDefinition((Definition)GeneralAST.AllSymbols[j]);
                                                            if (iDef == null || jDef == null || iDef.Definition_Id.Count != 1 || jDef.Definition_Id.Count != 1 || !Equals(iDef.Definition_Id[0], jDef.Definition_Id[0]))
                                                                continue;
                                                            ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                        }
                                                        else if (!(iTarget is CastExpr || jTarget is CastExpr))
                                                        {
                                                            // This branch is reached only when neither target is
                                                            // a cast, so a cast paired with a non-cast is never
                                                            // linked. Here a primitive literal on either side is
                                                            // compared by its source text.
                                                            if (iTarget != null && jTarget != null
                                                                && (iTarget is PrimitiveExpr || jTarget is PrimitiveExpr))
                                                            {
                                                                // Equal literal text, for example "0" and "0", is
                                                                // enough to share Definition_Id; different text
                                                                // skips the candidate.
                                                                if (iTarget.Text != jTarget.Text)
                                                                    continue;
                                                                ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                            }
                                                            else
                                                            {
                                                                // x and y are set only when both targets are
                                                                // references; if just one is, both stay null. That
                                                                // pair then falls to the else branch below and is
                                                                // skipped by its null check.
                                                                Belvelio.Dom.Reference x = ((((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is Belvelio.Dom.Reference) && (((MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target is Belvelio.Dom.Reference))
                                                                               ? (Belvelio.Dom.Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target
                                                                               : null;
                                                                Belvelio.Dom.Reference y = ((((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is Belvelio.Dom.Reference) && (((MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target is Belvelio.Dom.Reference))
                                                                               ? (Belvelio.Dom.Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target
                                                                               : null;
                                                                //Fix for exception "Object reference not set to an instance of an object." on x.Definition.Definition_Id is null
                                                                if ( (x is IndexerRef) || (x is BuiltInType) || (x is ThisRef) || (x is BaseRef) || (y is IndexerRef) || (y is BuiltInType) || (y is ThisRef) || (y is BaseRef))
                                                                {
                                                                    // Two accesses through this, in members of the same
                                                                    // name, are treated as the same member, and both
                                                                    // lists are copied without further checks.
                                                                    if (x is ThisRef && y is ThisRef)
                                                                    {
                                                                        ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                                        ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                                        break;
                                                                    }

                                                                    // A this access paired with a base access is linked
                                                                    // only when both symbols lie in the same class, and
                                                                    // the base-class walk below must not find a
                                                                    // conflicting definition.
                                                                    if (((x is ThisRef) && (y is BaseRef)) || ((y is ThisRef) && (x is BaseRef)))
                                                                    {
                                                                        Definition classDefinition = GetClassDefinition((Definition)GeneralAST.AllSymbols[i]);
                                                                        Definition classDefinition2 = GetClassDefinition((Definition)GeneralAST.AllSymbols[j]);

                                                                        // fix the class to be consider to be casll it should be Foo and not the this pointer. assume that the THIS is the start of the access if not skip it.
                                                                        if ((classDefinition == null) || (classDefinition2 == null) || (classDefinition.Id != classDefinition2.Id))
                                                                            continue;

                                                                        // We know that class definition isn't null from the check some rows ago
                                                                        Definition justClass, classFromThis; 
                                                                        // The symbol reached through this becomes justClass
                                                                        // and the other becomes classFromThis; the order of
                                                                        // i and j only decides which is which, while the
                                                                        // copy still goes from i to j.
                                                                        if(x is ThisRef)
                                                                        {
                                                                            justClass = (Definition)GeneralAST.AllSymbols[i];
                                                                            classFromThis = (Definition) GeneralAST.AllSymbols[j];
                                                                        }
                                                                        else
                                                                        {
                                                                            justClass = (Definition)GeneralAST.AllSymbols[j];
                                                                            classFromThis = (Definition)GeneralAST.AllSymbols[i];
                                                                        }
                                                                       

                                                                        //reached here. should be Foo and [Foo or Base] when this pointer is also foo or base class
                                                                        HashSet<int> classIdSetForSameBaseClass = new HashSet<int>();

                                                                        // The walk stops at the first base class whose scope
                                                                        // declares a member named like classFromThis, or at
                                                                        // the end of the chain.
                                                                        Definition classFromThisBase = null;
                                                                        for (Definition check = GetBaseClassDefinition(classFromThis); check != null && classFromThisBase == null; check = GetBaseClassDefinition(check))
                                                                        {
                                                                            // The visited-Id set ends the walk if a base chain
                                                                            // loops back on itself, which would otherwise never
                                                                            // reach null.
                                                                            if (classIdSetForSameBaseClass.Contains(check.Id)) break;
                                                                            classIdSetForSameBaseClass.Add(check.Id);

                                                                            if (check.Scope.Lookup(classFromThis.Name) != null)
                                                                            {
                                                                                classFromThisBase = check.Scope.Lookup(classFromThis.Name);
                                                                            }
                                                                        }

                                                                        // The link is rejected only when both the enclosing
                                                                        // class of justClass and a base class declare the
                                                                        // name, and those two lookups return different
                                                                        // definitions. If either lookup is null, the pair is
                                                                        // accepted.
                                                                        if ((GetClassDefinition(justClass).Scope.Lookup(justClass.Name) != classFromThisBase) && (GetClassDefinition(justClass).Scope.Lookup(justClass.Name) != null) && (classFromThisBase != null))
                                                                            continue;

                                                                        ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                                        ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                                        break;
                                                                    }


                                                                }
                                                                else
                                                                {
                                                                    // Plain references, for example obj.x and obj.x, are
                                                                    // linked only when both targets resolve to the same
                                                                    // definition Id. Indexer or built-in type targets
                                                                    // never reach here; they are handled above and left
                                                                    // uncopied unless the this/base rules matched.
                                                                    if (x == null || y == null || x.Definition.Id != y.Definition.Id)
                                                                        continue;
                                                                    ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                                    ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // When the full names differ, the two accesses may
                                                    // still be linked, but only under tighter
                                                    // conditions.
                                                    CSharpGraph iTarget = ((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
                                                    CSharpGraph jTarget = ((MemberAccess)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Target;

                                                    // Both symbols must belong to the same class
                                                    // definition object, compared by reference, and
                                                    // neither target may be a sub-expression, indexer,
                                                    // call or literal.
                                                    if (GetClassDefinition((Definition)GeneralAST.AllSymbols[i]) != GetClassDefinition((Definition)GeneralAST.AllSymbols[j])
                                                        || iTarget is SubExpr || jTarget is SubExpr
                                                        || iTarget is IndexerRef || jTarget is IndexerRef
                                                        || iTarget is MethodInvokeExpr || jTarget is MethodInvokeExpr
                                                        || iTarget is PrimitiveExpr || jTarget is PrimitiveExpr)
                                                        continue;

                                                    // As above, x and y are both null unless both
                                                    // targets are references, and such a pair is
                                                    // rejected by the check that follows.
                                                    Belvelio.Dom.Reference x = (iTarget is Belvelio.Dom.Reference && jTarget is Belvelio.Dom.Reference)
                                                                   ? (Belvelio.Dom.Reference)iTarget
                                                                   : null;
                                                    Belvelio.Dom.Reference y = (iTarget is Belvelio.Dom.Reference && jTarget is Belvelio.Dom.Reference)
                                                                   ? (Belvelio.Dom.Reference)jTarget
                                                                   : null;
                                                    // this and base targets are excluded here, so only
                                                    // named references to the same definition Id, for
                                                    // example two uses of the same local variable, let
                                                    // both id lists flow from i to j.
                                                    if (x == null || y == null || x is ThisRef || y is ThisRef || x is BaseRef || y is BaseRef || x.Definition.Id != y.Definition.Id)
                                                        continue;
                                                    ((Definition)GeneralAST.AllSymbols[j]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                    ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                    break;
                                                }
                                                #endregion MemberAccess-MemberAccess
                                            }
                                            else if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[j]).SourceGraph is UnknownReference)
                                            {
                                                // A member access followed by a later unresolved
                                                // reference with the same full name and the same
                                                // first Definition_Id passes on only its
                                                // Definition_Id. Scanning then continues, so several
                                                // such references can be updated from one i.
                                                if (((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Definition).FullName ==
                                                    ((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).FullName)
                                                {
                                                    // The Count check guards only the unresolved side's
                                                    // list before its first element is compared with the
                                                    // member access's first definition id.
                                                    if (((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Definition).Definition_Id.Count > 0 &&
                                                        (int)((Definition)((UnknownReference)((Definition)GeneralAST.AllSymbols[j]).SourceGraph).Definition).Definition_Id[0] ==
                                                        (int)((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id[0])
                                                    {
                                                        ((Definition)GeneralAST.AllSymbols[j]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                    }
                                                }
                                            }
                                            
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e) { Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e); }
                    }
                }
                catch (Exception e) { Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e); }
                
                // This line is reached after both the normal path and a logged failure, because
                // the outer catch swallows the exception.
                Log.Write("Exit PostResolve2");
            }
        }
        #endregion

        #endregion Methods
    }
}
