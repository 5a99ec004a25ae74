/*
 * Copies resolved ids between symbols in the shared GeneralAST.AllSymbols table. For each
 * member-access or unknown-reference symbol, it finds later symbols with the same name, and when
 * the two expressions can be shown to denote the same thing, it copies the earlier symbol's
 * Instance_Id and/or Definition_Id lists onto the later one. Which rule applies depends on the
 * kind of expression on each side and, for member accesses, on the kind of target expression
 * before the member name. AllSymbolsIDByFirstName supplies the candidates, and
 * GetTargetDefinition, GetClassDefinition and GetBaseClassDefinition supply the comparisons. All
 * results are written straight into the shared symbol objects, and exceptions are logged rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvelio.Dom;
using Belvelio.CommonAST;
using QWhale.Common;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Parser;

namespace Belvelio.PLSQLParserToDom
{
    public partial class PLSqlAST : IAST
    {
        /// <summary>
        /// NoInlining keeps PostResolve2 as its own stack frame, so MethodInfo.GetCurrentMethod in
        /// the catch blocks reports this method's module and name rather than a caller's.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void PostResolve2()
        {
            // When Configuration.WriteToGraphFile is false, the method returns at once and leaves
            // every symbol's Instance_Id and Definition_Id untouched.
            if (Configuration.WriteToGraphFile)
            {
                Log.Write("Enter PostResolve2");
                try
                {
                    int count = 0;

                    // The progress stage is sized by the total symbol count, and NextStep is
                    // called once per visited index, including indices that are skipped.
                    Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
                    // The scan runs from startDefId up to and including AllSymbols.Count, using
                    // each index as the key into AllSymbols. Later indices are visited after
                    // earlier ones have written into them, so ids copied onto a symbol here can be
                    // copied on again when the loop reaches that symbol.
                    for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
                    {
                        // This per-symbol try logs an exception and moves on to the next index;
                        // copies already made for earlier candidates of that symbol stay in place.
                        try
                        {
                            Configuration.System_Phase.NextStep();
                            // A copy happens only when both symbols of a pair have a MemberAccess
                            // or UnknownReference source expression, so every other symbol is
                            // skipped as a source here.
                            if (!((((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.MemberAccess) || (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph is Belvelio.Dom.UnknownReference)))
                            {
                                continue;
                            }
                            // The candidates are the ids of all symbols indexed under this
                            // symbol's Name. A null lookup means no such symbol was indexed, and
                            // the symbol is then skipped.
                            ArrayList al = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Name];
                            if (al != null)
                            {
                                for (int j = 0; j < al.Count; j++)
                                {
                                    int idDef = (int)al[j];
                                    // Only later symbols receive ids, so each pair is examined
                                    // once, from its lower index, and this test also excludes i
                                    // itself. For example, if symbols 5, 9 and 14 share a name, i
                                    // = 5 tries 9 and 14 and i = 9 tries only 14, so a match from
                                    // 5 to 9 lets 9's new ids reach 14 later.
                                    if (idDef > i)
                                    {
                                        // Three pair shapes are handled: two unknown references,
                                        // two member accesses, and a member access followed by an
                                        // unknown reference. The last shape, in the final branch,
                                        // copies only Definition_Id, and only when both underlying
                                        // definitions share FullName and have the same non-empty
                                        // first Definition_Id. An unknown reference followed by a
                                        // member access is never paired. Two unknown references
                                        // need non-empty Definition_Id lists with equal first
                                        // entries and equal FullName.
                                        if (((((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph is UnknownReference) &&
                                                    (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph is UnknownReference)) &&
                                                    (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id.Count > 0) &&
                                                    (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph.Definition.Definition_Id.Count > 0) &&
                                                    ((int)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id[0] == (int)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph.Definition.Definition_Id[0]) &&
                                                    (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.FullName == ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph.Definition.FullName))
                                        {
                                            // A match copies both lists with ArrayList.Clone, so
                                            // the later symbol gets its own list objects and later
                                            // edits to one list do not appear in the other. The
                                            // break then stops trying further candidates for
                                            // symbol i.
                                            count++;
                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                            break;
                                        }
                                        else
                                            if ((((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess) && (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph is MemberAccess))
                                            {
                                                // Member accesses with the same FullName are
                                                // compared through their target expressions. The
                                                // checks below run in order and the first one that
                                                // applies decides, starting with SubExpr targets.
                                                // Pairs with different FullName go to the else
                                                // branch at the end.
                                                if (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).FullName == ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).FullName)
                                                {
                                                    // When either target is a SubExpr, only
                                                    // Definition_Id is copied, and only if
                                                    // GetTargetDefinition yields the same Id on both
                                                    // sides. The loop then continues rather than
                                                    // breaking, so several later symbols can receive ids
                                                    // from symbol i.
                                                    if ((((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is SubExpr) || (((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph).Target is SubExpr))
                                                    {
                                                        Definition targetDeff1 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]));
                                                        Definition targetDeff2 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]));
                                                        if ((targetDeff1 != null) && (targetDeff2 != null) && (targetDeff1.Id == targetDeff2.Id))// Optimization
                                                        {
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                        }
                                                        continue;
                                                    }

                                                    // These are the target expressions before the member
                                                    // name: the first from symbol i, the second from the
                                                    // candidate.
                                                    Belvelio.Dom.CSharpGraph memberAccessDef1 = ((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
                                                    Belvelio.Dom.CSharpGraph memberAccessDef2 = ((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph).Target;
                                                    // When either target is a MethodInvokeExpr, both
                                                    // lists are copied only if GetTargetDefinition gives
                                                    // the same Id on both sides, and the search for i
                                                    // then stops. For example, targets resolving to 42
                                                    // and 42 copy, 42 and 43 do not, and a null on
                                                    // either side never copies.
                                                    if ((memberAccessDef1 is MethodInvokeExpr) || (memberAccessDef2 is MethodInvokeExpr))
                                                    {
                                                        Definition targetDeff1 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]));
                                                        Definition targetDeff2 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]));
                                                        if ((targetDeff1 != null) && (targetDeff2 != null) && (targetDeff1.Id == targetDeff2.Id))// Optimization
                                                        {
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                            break;
                                                        }
                                                        continue;
                                                    }
                                                    // When both targets are themselves member accesses,
                                                    // each target definition must have exactly one
                                                    // Definition_Id, they must be equal, and their first
                                                    // Instance_Id entries must be equal. Only
                                                    // Instance_Id is then copied, the later symbol's
                                                    // Definition_Id is left as it was, and the scan goes
                                                    // on.
                                                    if ((memberAccessDef1 is MemberAccess) && (memberAccessDef2 is MemberAccess))
                                                    {
                                                        Definition tg1 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]));
                                                        Definition tg2 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]));
                                                        // ArrayList entries are typed as object, so
                                                        // object.Equals compares the boxed values, whereas
                                                        // == would compare references.
                                                        if ((tg1 == null) || (tg2 == null) || (tg1.Definition_Id.Count != 1) || (tg2.Definition_Id.Count != 1) ||
                                                            !object.Equals(tg1.Definition_Id[0], tg2.Definition_Id[0]) || !object.Equals(tg1.Instance_Id[0], tg2.Instance_Id[0]))
                                                        {
                                                            continue;
                                                        }
                                                        ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                        continue;
                                                    }
                                                    else
                                                        if ((memberAccessDef1 is Belvelio.Dom.CastExpr) && (memberAccessDef2 is Belvelio.Dom.CastExpr))
                                                        {
                                                            // Two CastExpr targets follow the same rule as
                                                            // nested member accesses, except that the target
                                                            // definitions' Instance_Id is not compared; again
                                                            // only Instance_Id is copied.
                                                            Definition tg1 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]));
                                                            Definition tg2 = GetTargetDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]));
                                                            if ((tg1 == null) || (tg2 == null) || (tg1.Definition_Id.Count != 1) || (tg2.Definition_Id.Count != 1) ||
                                                                !object.Equals(tg1.Definition_Id[0], tg2.Definition_Id[0]))
                                                            {
                                                                continue;
                                                            }
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                            continue;
                                                        }
                                                        else
                                                            if (!((memberAccessDef1 is CastExpr) || (memberAccessDef2 is CastExpr)))
                                                            {
                                                                // This branch is reached only when neither target is
                                                                // a CastExpr. A pair with exactly one CastExpr falls
                                                                // through to the final continue of this
                                                                // same-FullName branch and is never matched.
                                                                if ((memberAccessDef1 != null) && (memberAccessDef2 != null))
                                                                {
                                                                    // If either target is a PrimitiveExpr, the pair is
                                                                    // decided by source text alone: equal Text copies
                                                                    // only Definition_Id. Either way the next candidate
                                                                    // is tried. A null target skips this test and goes
                                                                    // on to the reference checks.
                                                                    if ((memberAccessDef1 is Belvelio.Dom.PrimitiveExpr) || (memberAccessDef2 is Belvelio.Dom.PrimitiveExpr))
                                                                    {
                                                                        if (memberAccessDef1.Text == memberAccessDef2.Text)
                                                                        {
                                                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                                            continue;
                                                                        }
                                                                        continue;
                                                                    }
                                                                }

                                                                // Targets that are not a Reference become null here,
                                                                // which the checks below treat as no match.
                                                                Belvelio.Dom.Reference target = ((Belvelio.Dom.MemberAccess)(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph)).Target as Belvelio.Dom.Reference;
                                                                Belvelio.Dom.Reference target2 = ((Belvelio.Dom.MemberAccess)(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph)).Target as Belvelio.Dom.Reference;
                                                                // Indexer, built-in type, this and base targets on
                                                                // either side are handled only by the two special
                                                                // cases below; any other combination of them leaves
                                                                // the candidate unchanged.
                                                                if ((target is Belvelio.Dom.IndexerRef) || (target is Belvelio.Dom.BuiltInType) || (target is Belvelio.Dom.ThisRef) || (target is Belvelio.Dom.BaseRef) ||
                                                                    (target2 is Belvelio.Dom.IndexerRef) || (target2 is Belvelio.Dom.BuiltInType) || (target2 is Belvelio.Dom.ThisRef) || (target2 is Belvelio.Dom.BaseRef))
                                                                {
                                                                    // Two this-qualified accesses with the same FullName
                                                                    // are treated as the same member on the same
                                                                    // instance, so both lists are copied and the search
                                                                    // for i stops.
                                                                    if ((target is Belvelio.Dom.ThisRef) && (target2 is Belvelio.Dom.ThisRef))
                                                                    {
                                                                        ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                                        ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();

                                                                        break;
                                                                    }
                                                                    // A this-qualified access paired with a
                                                                    // base-qualified one is considered only when both
                                                                    // symbols belong to the same class, compared by the
                                                                    // Id from GetClassDefinition.
                                                                    if (((target is Belvelio.Dom.ThisRef) && (target2 is Belvelio.Dom.BaseRef)) || ((target2 is Belvelio.Dom.ThisRef) && (target is Belvelio.Dom.BaseRef)))
                                                                    {
                                                                        if ((GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i])) != null) && (GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef])) != null) &&
                                                                            (GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i])).Id == GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef])).Id))
                                                                        {
                                                                            // thisT is whichever symbol used this and baseT
                                                                            // whichever used base, regardless of table order;
                                                                            // the ids are still copied from i to the candidate.
                                                                            Definition thisT = null;
                                                                            Definition baseT = null;
                                                                            if (target is Belvelio.Dom.ThisRef)
                                                                            {
                                                                                thisT = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]);
                                                                                baseT = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]);
                                                                            }
                                                                            else
                                                                            {
                                                                                thisT = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]);
                                                                                baseT = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]);
                                                                            }

                                                                            // ids records the class Ids already visited, so a
                                                                            // cyclic base-class chain ends the walk instead of
                                                                            // looping forever.
                                                                            HashSet<int> ids = new HashSet<int>();

                                                                            Definition defVariable = null;
                                                                            // The walk starts from GetBaseClassDefinition of the
                                                                            // base-qualified symbol and climbs one class at a
                                                                            // time until the member name is found in a class
                                                                            // scope or the chain ends. defVariable is the first
                                                                            // definition found, or null.
                                                                            for (Definition cldef = GetBaseClassDefinition(baseT); (cldef != null) && (defVariable == null); cldef = GetBaseClassDefinition(cldef))
                                                                            {
                                                                                if (ids.Contains(cldef.Id)) //to avoid inheritance loop
                                                                                {
                                                                                    break;
                                                                                }
                                                                                ids.Add(cldef.Id);
                                                                                if (cldef.Scope.Lookup(baseT.Name) != null)
                                                                                {
                                                                                    defVariable = cldef.Scope.Lookup(baseT.Name) as Definition;
                                                                                }
                                                                            }
                                                                            // The pair matches when the this-qualified name
                                                                            // resolves in its own class to that same inherited
                                                                            // definition, or does not resolve there, or no base
                                                                            // class declares the name. If the class's own lookup
                                                                            // returns a different definition while a base class
                                                                            // declares the name, the two accesses are kept
                                                                            // apart.
                                                                            if (((GetClassDefinition(thisT).Scope.Lookup(thisT.Name) == defVariable) || (GetClassDefinition(thisT).Scope.Lookup(thisT.Name) == null)) || (defVariable == null))
                                                                            {
                                                                                ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                                                ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                    // Every other indexer, built-in, this or base
                                                                    // combination, including a failed this/base match,
                                                                    // moves on to the next candidate without copying.
                                                                    continue;
                                                                }

                                                                Belvelio.Dom.Reference reference1 = ((Belvelio.Dom.MemberAccess)(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph)).Target as Belvelio.Dom.Reference;
                                                                Belvelio.Dom.Reference reference2 = ((Belvelio.Dom.MemberAccess)(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph)).Target as Belvelio.Dom.Reference;
                                                                // Ordinary reference targets match when both resolve
                                                                // to the same Definition Id; both lists are then
                                                                // copied and the search stops. this and base targets
                                                                // have already been handled above, so in practice
                                                                // only the null and Id tests decide here.
                                                                if ((reference1 != null) && (reference2 != null) && !(reference1 is Belvelio.Dom.ThisRef) && !(reference2 is Belvelio.Dom.ThisRef) && !(reference1 is Belvelio.Dom.BaseRef) && !(reference2 is Belvelio.Dom.BaseRef) && (reference1.Definition.Id == reference2.Definition.Id)) // Optimization
                                                                {
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                                    ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                                    break;
                                                                }
                                                                continue;
                                                            }
                                                    // Reached when exactly one target is a CastExpr;
                                                    // such pairs never match.
                                                    continue;
                                                }
                                                else
                                                    if ((GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i])) == GetClassDefinition(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]))) &&
                                                        !((((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is SubExpr) || (((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph).Target is SubExpr) ||
                                                          (((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is Belvelio.Dom.IndexerRef) || (((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph).Target is Belvelio.Dom.IndexerRef) ||
                                                          (((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is MethodInvokeExpr) || (((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph).Target is MethodInvokeExpr) ||
                                                          (((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is Belvelio.Dom.PrimitiveExpr) || (((MemberAccess)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph).Target is Belvelio.Dom.PrimitiveExpr)))
                                                    {
                                                        // Member accesses with different FullName are still
                                                        // considered when GetClassDefinition returns the
                                                        // same object for both and neither target is a
                                                        // SubExpr, IndexerRef, MethodInvokeExpr or
                                                        // PrimitiveExpr. They match only if both targets are
                                                        // references other than this or base that resolve to
                                                        // the same Definition Id. Other pairs in this branch
                                                        // fall through to the next candidate.
                                                        Belvelio.Dom.Reference reference1 = ((Belvelio.Dom.MemberAccess)(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph)).Target as Belvelio.Dom.Reference;
                                                        Belvelio.Dom.Reference reference2 = ((Belvelio.Dom.MemberAccess)(((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph)).Target as Belvelio.Dom.Reference;
                                                        if ((reference1 != null) && (reference2 != null) && !(reference1 is Belvelio.Dom.ThisRef) && !(reference2 is Belvelio.Dom.ThisRef) && !(reference1 is Belvelio.Dom.BaseRef) && !(reference2 is Belvelio.Dom.BaseRef) && (reference1.Definition.Id == reference2.Definition.Id))
                                                        {
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Instance_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
                                                            ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                            break;
                                                        }
                                                    }
                                            }
                                            else
                                                if ((((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess) && (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph is UnknownReference))
                                                    if ((((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.FullName == ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph.Definition.FullName) &&
                                                        (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id != null) &&
                                                        (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph.Definition.Definition_Id != null) &&
                                                        (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id.Count > 0) && (((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph.Definition.Definition_Id.Count > 0) &&
                                                        ((int)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id[0] == (int)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).SourceGraph.Definition.Definition_Id[0]))
                                                    {
                                                        ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[idDef]).Definition_Id = (ArrayList)((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                    }
                                    }
                                    else
                                    {
                                        // Candidates at or below i are skipped, so each pair is
                                        // examined only from its lower index.
                                        continue;
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The module and method name are logged together with the exception
                            // text, and the scan resumes at the next index.
                            Log.Write(MethodInfo.GetCurrentMethod().Module + "->" +
                                                MethodInfo.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions outside the per-symbol handling, such as one from starting the
                    // progress stage, end the scan here, and the exit message is still written
                    // afterwards.
                    Log.Write(MethodInfo.GetCurrentMethod().Module + "->" +
                                         MethodInfo.GetCurrentMethod().Name + ": " + e);
                }

                Log.Write("Exit PostResolve2");
            }
        }
    }
}
