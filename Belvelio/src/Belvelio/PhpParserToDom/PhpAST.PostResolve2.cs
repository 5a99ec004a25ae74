/*
 * Links later symbol definitions to earlier ones that name the same thing, by copying the earlier
 * definition's Instance_Id and/or Definition_Id lists onto the later one. PostResolve2 walks every
 * symbol id from startDefId upward. Only symbols whose SourceGraph is a MemberAccess or an
 * UnknownReference take part. Each such symbol is paired with the higher ids that share its first
 * name, and the pair is matched by comparing source graphs, member-access targets or enclosing
 * classes. Since data only flows from lower to higher ids and the outer loop ascends, a copy made
 * into one symbol can be passed on again when that symbol becomes defId1.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Parser.Php;
using Belvelio.Parser.Php.Ast;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using Belvelio.Dom.Php;
using Belvelio.Parser;
using Belvelio.Utils;
using GARVILIO.CSharp.SymbolTable;
using GARVILIO.Syntax;
using static Belvelio.Configuration;

namespace Belvelio.PhpParserToDom
{
	public partial class PhpAST : IAST
	{
		#region Second resolve step

		/// <summary>
		/// NoInlining keeps this method as its own frame, so the MethodBase.GetCurrentMethod()
		/// calls in the catch blocks report PostResolve2. The method changes GeneralAST.AllSymbols
		/// entries in place and logs exceptions instead of throwing them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PostResolve2()
		{
			Log.Write("Enter PostResolve2");

			// Failures outside the per-symbol loop are logged here, and the exit log line is still
			// written.
			try
			{
				int cTraceCounter = 0;
				// The stage is sized by the total symbol count, while NextStep runs once per id
				// from startDefId on.
				System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
				for (int defId1 = startDefId; defId1 <= GeneralAST.AllSymbols.Count; defId1++)
				{
					// A failure while handling one defId1 is logged, and the loop moves on to the
					// next id.
					try
					{
						// NextStep runs before the filter, so ids that are skipped still count as
						// a step.
						System_Phase.NextStep();
						if ((!(((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph is MemberAccess)) && (!(((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph is UnknownReference))) continue;
						// Candidates are the ids stored under this definition's Name. When no list
						// is stored for the name, the symbol has nothing to compare with.
						ArrayList arr = (ArrayList)(GeneralAST.AllSymbolsIDByFirstName[((Definition)(GeneralAST.AllSymbols[defId1])).Name]);
						if (arr != null)
						{
							for (int i = 0; i < arr.Count; i++)
							{
								int defId2 = (int)(arr[i]);
								// Only higher ids are taken, so each pair is seen once, with
								// defId1 as the source and defId2 as the receiver.
								if (defId2 <= defId1) continue;

								// Case 1: both are unresolved references. A pair of
								// UnknownReference (defId1) and MemberAccess (defId2) falls
								// through every branch and is left unchanged.
								if (((((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph is UnknownReference)) && (((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph is UnknownReference))
								{
									// The Count checks come first, so indexing [0] is reached only
									// when both lists are non-empty. A match also needs the same
									// FullName.
									if ((((Definition)((((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph.Definition))).Definition_Id.Count > 0) &&
										(((Definition)((((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph.Definition))).Definition_Id.Count > 0) &&
										(((int)((Definition)((((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph.Definition))).Definition_Id[0]) == ((int)((Definition)((((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph.Definition))).Definition_Id[0])) &&
										(((Definition)((((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph.Definition))).FullName == ((Definition)((((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph.Definition))).FullName))
									{
										cTraceCounter++;
										((Definition)(GeneralAST.AllSymbols[defId2])).Instance_Id = (ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Instance_Id.Clone());
										((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id = (ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
										// Break ends the candidate scan for defId1, so it gives
										// its lists to the first matching candidate only. Later
										// matches are reached through the chain of ids.
										break;
									}
								}
								else if ((((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph is MemberAccess) && (((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph is MemberAccess))
								{
									// Case 2a: both are member accesses with the same full name.
									// The member's target expression decides how much is copied.
									if (((Definition)(GeneralAST.AllSymbols[defId1])).FullName == ((Definition)(GeneralAST.AllSymbols[defId2])).FullName)
									{
										// With a parenthesised sub-expression on either side, only
										// Definition_Id is copied, and only when both targets
										// resolve to the same definition.
										if ((((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph)).Target is SubExpr) ||
											(((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph)).Target is SubExpr))
										{
											Definition def1 = GetTargetDefinition((Definition)GeneralAST.AllSymbols[defId1]);
											Definition def2 = GetTargetDefinition((Definition)GeneralAST.AllSymbols[defId2]);
											if ((def1 != null) && (def2 != null) && (def1.Id == def2.Id))
											{
												((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id =
													(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
											}
											// Continue, not break, so defId1 can still donate to
											// later candidates.
											continue;
										}

										// The names of these two locals do not say which is which:
										// exprAssign is defId1's target, and exprLeft is defId2's
										// target.
										CSharpGraph exprAssign = ((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph)).Target;
										CSharpGraph exprLeft = ((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph)).Target;
										// A method-call target copies both lists when the resolved
										// targets match. If they do not match, the chain is left
										// and the continue at the end of the branch applies.
										if ((exprAssign is MethodInvokeExpr) || (exprLeft is MethodInvokeExpr))
										{
											Definition def1 = GetTargetDefinition((Definition)GeneralAST.AllSymbols[defId1]);
											Definition def2 = GetTargetDefinition((Definition)GeneralAST.AllSymbols[defId2]);
											if ((def1 != null) && (def2 != null) && (def1.Id == def2.Id))
											{
												((Definition)(GeneralAST.AllSymbols[defId2])).Instance_Id =
													(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Instance_Id.Clone());
												((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id =
													(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
												break;
											}
										}
										else if ((exprAssign is MemberAccess) && (exprLeft is MemberAccess))
										{
											Definition def1 = GetTargetDefinition((Definition)GeneralAST.AllSymbols[defId1]);
											Definition def2 = GetTargetDefinition((Definition)GeneralAST.AllSymbols[defId2]);
											if ((def1 != null) && (def2 != null) && (def1.Definition_Id.Count == 1) && (def2.Definition_Id.Count == 1) &&
												object.Equals(def1.Definition_Id[0], def2.Definition_Id[0]) && object.Equals(def1.Instance_Id[0], def2.Instance_Id[0]))
											{
												((Definition)(GeneralAST.AllSymbols[defId2])).Instance_Id =
													(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Instance_Id.Clone());
											}
											continue;
										}
										else if ((exprAssign is CastExpr) && (exprLeft is CastExpr))
										{
											Definition def1 = GetTargetDefinition((Definition)GeneralAST.AllSymbols[defId1]);
											Definition def2 = GetTargetDefinition((Definition)GeneralAST.AllSymbols[defId2]);
											if ((def1 != null) && (def2 != null) && (def1.Definition_Id.Count == 1) && (def2.Definition_Id.Count == 1) &&
												object.Equals(def1.Definition_Id[0], def2.Definition_Id[0]))
											{
												((Definition)(GeneralAST.AllSymbols[defId2])).Instance_Id =
													(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Instance_Id.Clone());
											}
											continue;
										}
										else if ((exprAssign is CastExpr) || (exprLeft is CastExpr))
										{
											// A cast on only one side is never merged.
											continue;
										}
										else if ((exprAssign != null) && (exprLeft != null) && ((exprAssign is PrimitiveExpr) || (exprLeft is PrimitiveExpr)))
										{
											// Literal targets are matched by source text alone.
											// For example, two targets with Text "1" copy
											// Definition_Id.
											if (exprAssign.Text != exprLeft.Text) continue;
											((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id =
												(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
											continue;
										}
										else if ((((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph)).Target is Reference) &&
											(((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph)).Target is Reference))
										{
											Reference referenceAssign; 
											Reference referenceLeft;
											if ((((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph)).Target is Reference) &&
												(((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph)).Target is Reference))
											{
												// Both targets are plain references at this point.
												referenceAssign = (Reference)((((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph)).Target));
												referenceLeft = (Reference)((((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph)).Target));
											}
											else
											{
												referenceAssign = null;
												referenceLeft = null;
											}
											
											// Indexers, built-in types, $this and parent
											// references are settled here and never reach the
											// general definition-id check below.
											if ((referenceAssign is IndexerRef) || 
												(referenceAssign is BuiltInType) || 
												(referenceAssign is ThisRef) || 
												(referenceAssign is BaseRef) || 
												(referenceLeft is IndexerRef) || 
												(referenceLeft is BuiltInType) || 
												(referenceLeft is ThisRef) || 
												(referenceLeft is BaseRef))
											{
												// Two $this accesses to the same member name are
												// treated as the same member, and both lists are
												// copied.
												if ((referenceAssign is ThisRef) && (referenceLeft is ThisRef))
												{
													((Definition)(GeneralAST.AllSymbols[defId2])).Instance_Id =
													(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Instance_Id.Clone());
													((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id =
														(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
													break;

												}
												// A mix of $this and parent access is only
												// considered when both definitions sit in the same
												// class.
												if ((((referenceAssign is ThisRef) && (referenceLeft is BaseRef)) || ((referenceLeft is ThisRef) && (referenceAssign is BaseRef))) &&
													(GetClassDefinition((Definition)GeneralAST.AllSymbols[defId1]) != null) &&
													(GetClassDefinition((Definition)GeneralAST.AllSymbols[defId2]) != null) &&
													(GetClassDefinition((Definition)GeneralAST.AllSymbols[defId1]).Id ==
													GetClassDefinition((Definition)GeneralAST.AllSymbols[defId2]).Id))
												{
													Definition defThis;
													Definition defBase;
													if (referenceAssign is ThisRef)
													{
														defThis = (Definition)GeneralAST.AllSymbols[defId1];
														defBase = (Definition)GeneralAST.AllSymbols[defId2];
													}
													else
													{
														defThis = (Definition)GeneralAST.AllSymbols[defId2];
														defBase = (Definition)GeneralAST.AllSymbols[defId1];
													}

													// The set of visited class ids stops the base-class
													// walk if the inheritance chain loops back on
													// itself.
													HashSet<int> classProccessed = new HashSet<int>();
													Definition defThoughBase = null;
													// The walk climbs from defBase's base class and
													// stops at the first class whose scope declares
													// defBase.Name.
													for (Definition cls = GetBaseClassDefinition(defBase);
														cls != null && defThoughBase == null; cls = GetBaseClassDefinition(cls))
													{
														if (classProccessed.Contains(cls.Id)) break;
														classProccessed.Add(cls.Id);
														if (cls.Scope.Lookup(defBase.Name) != null) defThoughBase = cls.Scope.Lookup(defBase.Name);
													}

													// The copy is made when $this resolves to the same
													// member the base chain finds, when the current
													// class declares no such name, or when no base class
													// declares it. For example, with B extending A and
													// only A declaring x, lookup in B returns null, so
													// the pair merges. If B redeclares x, the lookups
													// differ and the pair is skipped.
													if ((GetClassDefinition(defThis).Scope.Lookup(defThis.Name) == defThoughBase) ||
														(GetClassDefinition(defThis).Scope.Lookup(defThis.Name) == null) || (defThoughBase == null))
													{
														((Definition)(GeneralAST.AllSymbols[defId2])).Instance_Id =
															(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Instance_Id.Clone());
														((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id =
															(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
														break;
													}
												}
												continue;
											}

											// Other references merge only when they resolve to the
											// same definition id.
											if ((referenceAssign == null) || (referenceLeft == null) ||
												((referenceAssign).Definition.Id != (referenceLeft).Definition.Id)) continue;

											((Definition)(GeneralAST.AllSymbols[defId2])).Instance_Id =
												(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Instance_Id.Clone());
											((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id =
												(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
											break;
										}
										// Target shapes not matched above leave the pair
										// unchanged.
										continue;
									}

									// Case 2b: different full names inside the same enclosing
									// class, compared by reference, can still be linked through a
									// shared plain-reference target.
									if ((((Definition)(GeneralAST.AllSymbols[defId1])).FullName != ((Definition)(GeneralAST.AllSymbols[defId2])).FullName) &&
										(GetClassDefinition((Definition)GeneralAST.AllSymbols[defId1]) == GetClassDefinition((Definition)GeneralAST.AllSymbols[defId2])))
									{
										CSharpGraph targetAssign = ((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph)).Target;
										CSharpGraph targetLeft = ((MemberAccess)(((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph)).Target;
										// Compound or literal targets cannot be compared here, so
										// they are skipped.
										if ((targetAssign is SubExpr) || (targetLeft is SubExpr) ||
											(targetAssign is IndexerRef) || (targetLeft is IndexerRef) ||
											(targetAssign is MethodInvokeExpr) || (targetLeft is MethodInvokeExpr) ||
											(targetAssign is PrimitiveExpr) || (targetLeft is PrimitiveExpr)) continue;

										Reference referenceAssign;
										Reference referenceLeft;
										if ((targetAssign is Reference) && (targetLeft is Reference))
										{
											referenceAssign = (Reference)targetAssign;
											referenceLeft = (Reference)targetLeft;
										}
										else
										{
											referenceAssign = null;
											referenceLeft = null;
										}

										// $this and parent targets are excluded here, because the
										// same-name case above already handles them.
										if ((referenceAssign == null) || (referenceLeft == null) ||
											(referenceAssign is ThisRef) || (referenceLeft is ThisRef) ||
											(referenceAssign is BaseRef) || (referenceLeft is BaseRef) ||
											(referenceAssign.Definition.Id != referenceLeft.Definition.Id)) continue;

										((Definition)(GeneralAST.AllSymbols[defId2])).Instance_Id =
											(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Instance_Id.Clone());
										((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id =
											(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
										break;
									}
								}

								else if ((((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph is MemberAccess) && (((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph is UnknownReference))
								{
									// Case 3: a member access (defId1) and a later unresolved
									// reference (defId2). Only Definition_Id is copied.
									try
									{
										// A match needs the same FullName and the same first
										// Definition_Id on both source-graph definitions.
										if (((((Definition)((((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph.Definition))).FullName ==
											((Definition)((((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph.Definition))).FullName) &&
											((int)((Definition)((((Definition)(GeneralAST.AllSymbols[defId1])).SourceGraph.Definition))).Definition_Id[0]) ==
											((int)((Definition)((((Definition)(GeneralAST.AllSymbols[defId2])).SourceGraph.Definition))).Definition_Id[0])))
										{
											((Definition)(GeneralAST.AllSymbols[defId2])).Definition_Id =
												(ArrayList)(((Definition)(GeneralAST.AllSymbols[defId1])).Definition_Id.Clone());
											// An exception raised in this comparison is passed on
											// to the per-symbol catch. That ends the candidate
											// scan for the current defId1.
											continue;
										}
									}
									catch (Exception ex)
									{
										throw ex;
									}
								}
							}
						}
					}
					catch (Exception ex)
					{ Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex); }
				}
			}
			catch (Exception ex)
			{ Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex); }

			Log.Write("Exit PostResolve2");
		}
		#endregion
	}
}
