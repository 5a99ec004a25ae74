/*
 * Copies resolved Definition_Id and Instance_Id lists between symbols that share a first name, so
 * a later symbol whose access matches an earlier one takes on the earlier one's resolution.
 * PostResolve2 walks GeneralAST.AllSymbols in ascending id order. It finds same-name ids through
 * GeneralAST.AllSymbolsIDByFirstName and writes only to the symbol with the higher id. Because the
 * earlier symbol is always the one read, ids copied forward can be passed on again once that later
 * symbol becomes the outer index. The pass can be switched off through CxProperties, and it
 * reports progress through Configuration.System_Phase.
 */
using System;  
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	public partial class PerlAST : Belvelio.ParserToDom.IAST
	{
		/// <summary>
		/// NoInlining keeps this method in its own frame, so MethodBase.GetCurrentMethod in the
		/// catch blocks names PostResolve2 and not a caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PostResolve2()
		{
			// When the property is disabled, the whole pass is skipped and every symbol keeps the
			// ids the resolver gave it; no Enter or Exit line is logged.
			if (CxProperties.IsDisabled(CxProperty.PerlImproveComputingMethodStatementAfterResolve))
				return;
			Log.Write("Enter PostResolve2");
			try
			{
				// Counts the UnknownReference pairs whose lists were copied; it is incremented
				// only in that branch.
				int iCountSaveSingleton = 0;
				// The stage gets one progress step per symbol.
				Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count); 
				// The outer index i runs over symbol ids from startDefId up to and including
				// AllSymbols.Count, and each symbol at i acts as the earlier side of a pair.
				for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
				{
					// This per-symbol try means an exception on one pair, such as a failed cast or
					// int unboxing of a Definition_Id entry, is logged and drops only the
					// remaining candidates for this i.
					try
					{
						// NextStep runs before the filter below, so skipped symbols still advance
						// the progress stage.
						Configuration.System_Phase.NextStep();
						// Only MemberAccess or UnknownReference source graphs take part; any other
						// kind, or a null SourceGraph (the as casts yield null), is skipped.
						if ((((Definition)GeneralAST.AllSymbols[i]).SourceGraph as MemberAccess) == null && 
							(((Definition)GeneralAST.AllSymbols[i]).SourceGraph as UnknownReference) == null)
							continue;

						// Candidates are all ids filed under the same Name. A null entry means the
						// name has no list, and the symbol is left alone.
						ArrayList sourceSymbolsIdCollection = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[((Definition)GeneralAST.AllSymbols[i]).Name];
						if (sourceSymbolsIdCollection != null)
						{
							for (int j = 0; j < sourceSymbolsIdCollection.Count; j++)
							{
								// Entries are boxed ints, and the cast unboxes them.
								int compareSourceSymbolsIdCollection = (int)sourceSymbolsIdCollection[j];
								// Only later ids are compared and updated, so each unordered pair
								// is examined once and data flows from lower to higher id.
								// Example: ids 5, 9 and 12 share a name; at i=5 a match copies 5's
								// lists into 9 and breaks, and at i=9 the same tests can carry
								// them on into 12.
								if (compareSourceSymbolsIdCollection > i)
								{
									// Dispatches on the two source-graph kinds: both
									// UnknownReference, both MemberAccess, or an earlier
									// MemberAccess with a later UnknownReference. The last case
									// copies only Definition_Id when the definitions behind both
									// graphs share FullName and first Definition_Id, and it never
									// breaks. An earlier UnknownReference paired with a later
									// MemberAccess matches no branch and is left unchanged.
									if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph as UnknownReference != null &&
										((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph as UnknownReference != null)
									{
										// Two unresolved references match when the definitions
										// behind their source graphs have non-empty Definition_Id
										// lists with the same first id and equal FullName.
										if (((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id.Count > 0 &&
											((Definition)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph.Definition).Definition_Id.Count > 0 &&
											(int)((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id[0] ==
											(int)((Definition)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph.Definition).Definition_Id[0] &&
											((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).FullName ==
											((Definition)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph.Definition).FullName)
										{
											// Both lists are cloned (ArrayList.Clone is a shallow
											// copy), so the two symbols hold separate lists and
											// later edits to one do not show in the other.
											iCountSaveSingleton++;
											((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).
												Instance_Id =
												(ArrayList)
												((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
											((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).
												Definition_Id =
												(ArrayList)
												((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
											// The first match ends the scan for this i; the
											// updated later symbol passes the ids on when it
											// becomes i.
											break;
										}
									}
									//if definition not known equal to proceessed defi with same full name and source graphs are MemberAccess
									else if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph as MemberAccess != null &&
												((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph as MemberAccess != null)
									{
										// Identical FullName is required here; a pair with
										// different names goes to the looser same-class branch
										// further down instead.
										if (((Definition)GeneralAST.AllSymbols[i]).FullName  ==
											((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).FullName)
										{
											// Target checks run in a fixed order, and the first
											// that applies decides the pair. SubExpr is tested on
											// either side, so a pair where only one target is a
											// SubExpr is still judged by comparing the definitions
											// GetTargetDefinition returns.
											if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is SubExpr || 
												((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target is SubExpr)
											{
												Definition targetDefinitionI = GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
												Definition targetDefinitionCompareSourceSymbolsIdCollection = GetTargetDefinition((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]);
												if (targetDefinitionI != null &&
													targetDefinitionCompareSourceSymbolsIdCollection != null &&
													targetDefinitionI.Id == targetDefinitionCompareSourceSymbolsIdCollection.Id)
												{
													((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Definition_Id =
														(ArrayList) ((Definition) GeneralAST.AllSymbols[i]).Definition_Id.Clone();
												}
												// For SubExpr targets only Definition_Id is copied,
												// and scanning of later candidates continues whether
												// or not the pair matched.
												continue;
											}
											else if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target as MethodInvokeExpr != null ||
												((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target as MethodInvokeExpr != null)
											{
												// Method-call targets on either side need target
												// definitions with the same Id.
												Definition targetDefinitionI = GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
												Definition targetDefinitionCompareSourceSymbolsIdCollection = GetTargetDefinition((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]);
												if (targetDefinitionI != null &&
													targetDefinitionCompareSourceSymbolsIdCollection != null &&
													targetDefinitionI.Id == targetDefinitionCompareSourceSymbolsIdCollection.Id)
												{

													((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
													((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
													// A method-call match copies both lists and ends the
													// scan for this i.
													break;
												}
												// A method-call pair that fails the Id test moves on
												// to the next candidate.
												continue;
											}
											else if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target as MemberAccess != null &&
												((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target as MemberAccess != null)
											{
												// Chained member access on both sides needs each
												// target definition to resolve to exactly one
												// Definition_Id, the same one, and an equal first
												// Instance_Id by object.Equals, which compares boxed
												// values by value. Only Instance_Id is copied.
												Definition targetDefinitionI = GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
												Definition targetDefinitionCompareSourceSymbolsIdCollection = GetTargetDefinition((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]);
												if (targetDefinitionI != null &&
													targetDefinitionCompareSourceSymbolsIdCollection != null &&
													targetDefinitionI.Definition_Id.Count == 1 &&
													targetDefinitionCompareSourceSymbolsIdCollection.Definition_Id.Count == 1  &&
													(int)targetDefinitionI.Definition_Id[0] ==
													(int)targetDefinitionCompareSourceSymbolsIdCollection.Definition_Id[0] &&
													targetDefinitionI.Instance_Id.Count > 0 &&
													targetDefinitionCompareSourceSymbolsIdCollection.Instance_Id.Count > 0 &&
													object.Equals(targetDefinitionI.Instance_Id[0],
													targetDefinitionCompareSourceSymbolsIdCollection.Instance_Id[0]))
												{
													((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Instance_Id =
														(ArrayList) ((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												}
												// Whether or not the lists were copied, the scan
												// moves on without trying the Reference rules below.
												continue;

											}
											else if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target as CastExpr != null &&
												((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target as CastExpr != null)
											{
												// Casts on both sides need one equal Definition_Id
												// in their target definitions; only Instance_Id is
												// copied, and scanning continues.
												Definition targetDefinitionI = GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
												Definition targetDefinitionCompareSourceSymbolsIdCollection = GetTargetDefinition((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]);
												if (targetDefinitionI != null &&
													targetDefinitionCompareSourceSymbolsIdCollection != null &&
													targetDefinitionI.Definition_Id.Count == 1 &&
													targetDefinitionCompareSourceSymbolsIdCollection.Definition_Id.Count == 1 &&
													(int)targetDefinitionI.Definition_Id[0] ==
													(int)targetDefinitionCompareSourceSymbolsIdCollection.Definition_Id[0])
												{
													((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Instance_Id = (ArrayList)
														((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												}
												continue;

											}
											else if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target as CastExpr != null ||
												((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target as CastExpr != null)
											{
												// A cast on only one side never matches.
												continue;
											}
											else if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target != null &&
													((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target != null)
											{
												// When both targets exist and either is a
												// PrimitiveExpr, the pair is judged only by source
												// Text. If neither is primitive, control falls
												// through to the Reference rules below.
												if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target  as PrimitiveExpr != null ||
													((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target as PrimitiveExpr != null)
												{
													// Equal text, such as the same literal on both
													// sides, copies Definition_Id only.
													if (((MemberAccess) ((Definition) GeneralAST.AllSymbols[i]).SourceGraph).Target.Text ==
														((MemberAccess)
															((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection])
																.SourceGraph).Target.Text)
													{
														((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).
															Definition_Id =
															(ArrayList) ((Definition) GeneralAST.AllSymbols[i]).Definition_Id.Clone();
													}
													continue;
												}
											}
											// This point is reached when no target rule above
											// decided the pair. Targets are taken as References
											// only when both are; otherwise both stay null and
											// neither test below fires, so the pair is left
											// unchanged.
											Reference targetI, targetCompareSourceSymbolsIdCollection;
											if (((MemberAccess) ((Definition) GeneralAST.AllSymbols[i]).SourceGraph).Target as
												Reference != null &&
												((MemberAccess)
													((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph)
													.Target as Reference != null)
											{
												targetI =
													(Reference) ((MemberAccess) ((Definition) GeneralAST.AllSymbols[i]).SourceGraph).Target;
												targetCompareSourceSymbolsIdCollection = (Reference) ((MemberAccess) ((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target;
											}
											else
											{
												targetI = null;
												targetCompareSourceSymbolsIdCollection = null;
											}
											// Indexer, built-in type, this and base targets on
											// either side are handled only here and never by the
											// plain definition-identity test further down.
											if (targetI as IndexerRef != null ||
												targetI as BuiltInType != null ||
												targetI as ThisRef != null ||
												targetI as BaseRef != null ||
												targetCompareSourceSymbolsIdCollection as IndexerRef != null ||
												targetCompareSourceSymbolsIdCollection as BuiltInType != null ||
												targetCompareSourceSymbolsIdCollection as ThisRef != null ||
												targetCompareSourceSymbolsIdCollection as BaseRef != null)
											{
												// With this on both sides, the two accesses are
												// treated as the same member of the current object,
												// so both lists are copied and the scan stops.
												if (targetI as ThisRef != null &&
													targetCompareSourceSymbolsIdCollection as ThisRef != null)
												{
													((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
													((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
													break;
												}
												else if ((targetI as ThisRef != null && targetCompareSourceSymbolsIdCollection as BaseRef != null ||
														targetCompareSourceSymbolsIdCollection as ThisRef != null && targetI as BaseRef != null) &&
														GetClassDefinition((Definition)GeneralAST.AllSymbols[i]) != null &&
														GetClassDefinition((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]) != null &&
														GetClassDefinition((Definition)GeneralAST.AllSymbols[i]).Id ==
														GetClassDefinition((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Id)
												{
													// This runs for a this/base pair whose symbols have
													// equal GetClassDefinition Ids. thisDefinition is
													// the side reached through this, and baseDefinition
													// is the side reached through base.
													Definition thisDefinition, baseDefinition;
													if (targetI as ThisRef != null)
													{
														thisDefinition = (Definition)GeneralAST.AllSymbols[i];
														baseDefinition = (Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection];
													}
													else
													{
														thisDefinition = (Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection];
														baseDefinition = (Definition)GeneralAST.AllSymbols[i];
													}
													// hs records visited base-class Ids, so a cyclic
													// inheritance chain ends the walk instead of
													// looping.
													HashSet<int> hs = new HashSet<int>();
													Definition getBaseDefinition = null;
													// Walks base classes upward from the base-accessed
													// symbol and stops at the first class whose Scope
													// finds a member with the same Name, or when the
													// chain runs out.
													for (var baseClass = GetBaseClassDefinition(baseDefinition); baseClass != null && getBaseDefinition == null; baseClass = GetBaseClassDefinition(baseClass))
													{
														if (hs.Contains(baseClass.Id))
															break;
														hs.Add(baseClass.Id);
														if (baseClass.Scope.Lookup(baseDefinition.Name) != null)
															getBaseDefinition = baseClass.Scope.Lookup(baseDefinition.Name);
													}
													// The lists are copied when the this-side name
													// resolves in its own class to the member the base
													// walk found, when the own class finds nothing by
													// that name, or when no base class declares it. If
													// the own class's member differs from the base one,
													// this and base reach different members and nothing
													// is copied.
													if (GetClassDefinition(thisDefinition).Scope.Lookup(thisDefinition.Name) ==
														getBaseDefinition ||
														GetClassDefinition(thisDefinition).Scope.Lookup(thisDefinition.Name) == null ||
														getBaseDefinition == null)
													{
														((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).
															Instance_Id = (ArrayList) ((Definition) GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														((Definition) GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).
															Definition_Id = (ArrayList) ((Definition) GeneralAST.AllSymbols[i]).Definition_Id.Clone();
														break;
													}



												}
												// Any special-reference pair that did not break
												// moves to the next candidate without reaching the
												// identity test below.
												continue;
											}
											//if both link to same Definition
											if (targetI != null && targetCompareSourceSymbolsIdCollection != null &&
												targetI.Definition.Id == targetCompareSourceSymbolsIdCollection.Definition.Id)
											{
												((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
												// Plain references bound to the same Definition Id
												// reach the same object, so both lists are shared
												// and the scan for this i ends.
												break;
											}
										}
										else if (((Definition)GeneralAST.AllSymbols[i]).FullName !=
											((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).FullName &&
											((Definition)GeneralAST.AllSymbols[i]).SourceGraph as MemberAccess != null &&
											((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph as MemberAccess != null &&
											GetClassDefinition((Definition)GeneralAST.AllSymbols[i]) ==
											GetClassDefinition((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]) &&
											!(((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is SubExpr) &&
											!(((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target is SubExpr) &&
											!(((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is IndexerRef) &&
											!(((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target is IndexerRef) &&
											!(((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is MethodInvokeExpr) &&
											!(((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target is MethodInvokeExpr) &&
											!(((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is PrimitiveExpr) &&
											!(((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target is PrimitiveExpr))
										{
											// In this looser match for different FullName, the
											// symbols must have the same GetClassDefinition result
											// (compared by reference). Neither target may be a
											// SubExpr, indexer, method call or primitive.
											Reference referenceI, referenceCompareSourceSymbolsIdCollection;
											if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target as Reference != null &&
												((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target as Reference != null)
											{
												referenceI =
													(Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
												referenceCompareSourceSymbolsIdCollection = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph).Target;
											}
											else
											{
												referenceI = null;
												referenceCompareSourceSymbolsIdCollection = null;
											}
											// This and base targets are excluded here; only
											// ordinary references bound to one Definition Id
											// qualify, and a match copies both lists.
											if (referenceI != null && referenceCompareSourceSymbolsIdCollection != null &&
												referenceI as ThisRef == null &&
												referenceCompareSourceSymbolsIdCollection as ThisRef == null &&
												referenceI as BaseRef == null &&
												referenceCompareSourceSymbolsIdCollection as BaseRef == null &&
												referenceI.Definition.Id == referenceCompareSourceSymbolsIdCollection.Definition.Id)
											{
												((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
												break;
											}
										}
									}
									else if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph as MemberAccess != null &&
										((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph as UnknownReference != null &&
										((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).FullName ==
										((Definition)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph.Definition).FullName &&
										((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id != null &&
										((Definition)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph.Definition).Definition_Id != null &&
										((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id.Count > 0 &&
										((Definition)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph.Definition).Definition_Id.Count > 0 &&
										(int)((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id[0] ==
										(int)((Definition)((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).SourceGraph.Definition).Definition_Id[0])
									{
										((Definition)GeneralAST.AllSymbols[compareSourceSymbolsIdCollection]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
									}
								}
							}
						}
					}
					catch (Exception e)
					{
						// Logs the exception with its module and method name, then the loop
						// carries on with the next i.
						Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" +
								  System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
			}
			catch (Exception e)
			{
				// Catches failures outside the per-symbol body, such as from StartNewStage; the
				// pass then ends early but still logs its exit.
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" +
						System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			// Written on every path except the early return taken when the property is disabled.
			Log.Write("Exit PostResolve2");
		}
	}
}
