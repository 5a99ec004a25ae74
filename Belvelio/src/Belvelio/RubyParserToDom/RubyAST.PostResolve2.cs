/*
 * Passes resolved identities between definitions whose source graph is a member access or an
 * unknown reference, so that a later symbol found to be equivalent to an earlier one with the same
 * first name takes over its Instance_Id and Definition_Id lists. PostResolve2 walks
 * GeneralAST.AllSymbols from startDefId and finds candidates through
 * GeneralAST.AllSymbolsIDByFirstName. Each symbol is compared only with later ones. Equivalence
 * depends on the shape of the member access target and uses GetTargetDefinition,
 * GetClassDefinition and GetBaseClassDefinition. Every copy is a clone, and because a later symbol
 * is visited after it has been updated, matches chain forward through the table.
 */
#region Using Directives

using System;
using System.Collections;
using Antlr.Runtime.Tree;
using GARVILIO.CSharp.SymbolTable;
using Antlr.Runtime;
using System.Runtime.CompilerServices;
using System.Reflection;

using Belvelio.Dom;
using Belvelio.ParserToDom;

using ruby;

using QWhale.Syntax;
using QWhale.Common;
using Belvelio.Parser;

using RubyAntlr;

#endregion

namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// RubyAST class: Implements transforming of a RubyTreeParser Tree into Symbol Tables and an AST Tree containing References.
	/// </summary>	
	public partial class RubyAST : IAST
	{
		#region ResolvingReferences

		/// <summary>
		/// NoInlining keeps this method in its own stack frame, so MethodBase.GetCurrentMethod() in
		/// the catch handlers reports this method rather than a caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PostResolve2()
		{
			// When the PostResolv2_1 switch is off, the whole pass is skipped, and nothing is
			// logged.
			if (Configuration.PostResolv2_1)
			{
				Log.Write("Enter PostResolve2");
				try
				{
					int postResolv2Counter = 0;

					// The stage is sized to the full symbol count. NextStep runs once per visited
					// index, before any filtering, so skipped and failing symbols still advance
					// progress.
					Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
	 
					for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
					{
						try
						{
							Configuration.System_Phase.NextStep();
								
							// Only member-access and unknown-reference definitions act as sources;
							// all other definitions are passed over.
							if ((((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess) || (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is UnknownReference))
							{
								// The candidates are the ids of every symbol that shares this
								// definition's Name. A name with no entry yields null, and the
								// symbol is skipped.
								ArrayList indexes = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[((Definition)GeneralAST.AllSymbols[i]).Name];
								if (indexes != null)
								{
									for (int j = 0; j < indexes.Count; j++)
									{
										int k = (int)indexes[j];
										// Only later symbols are compared, so each pair is
										// examined once with i as the source. Example: if symbols
										// 3, 7 and 9 match, i = 3 copies onto 7 and breaks; then i
										// = 7 copies its now-equal lists onto 9.
										if (k > i)
										{
											//find 'unknown' definitions with the same full name
											if ((((Definition)GeneralAST.AllSymbols[i]).SourceGraph is UnknownReference) && (((Definition)GeneralAST.AllSymbols[k]).SourceGraph is UnknownReference))
											{
												// Both unknown references must resolve to
												// definitions with a non-empty Definition_Id whose
												// first entries and FullNames agree. The Count
												// checks come first, so an empty list fails the test
												// before index 0 is read.
												if ((((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id.Count > 0 && (((Definition)GeneralAST.AllSymbols[k]).SourceGraph.Definition).Definition_Id.Count > 0 &&
													(int)(((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id[0] == (int)(((Definition)GeneralAST.AllSymbols[k]).SourceGraph.Definition).Definition_Id[0] && 
													((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.FullName == ((Definition)GeneralAST.AllSymbols[k]).SourceGraph.Definition.FullName)
												{
													// Clone gives k its own ArrayList instances, so
													// later changes to one symbol's id lists do not
													// alter the other's.
													postResolv2Counter++;
													((Definition)GeneralAST.AllSymbols[k]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
													((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();

													// After a full copy, the candidate scan for i ends;
													// the remaining later candidates are reached when k
													// becomes the source.
													break;
												}
											}

											else if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[k]).SourceGraph is MemberAccess)
											{   //if the exact same target
												// Same-FullName member accesses are tested by target
												// shape in a fixed order: sub-expression, method
												// call, nested member access, cast, primitive, then
												// reference kinds. The first shape that applies
												// decides the outcome for this candidate.
												if (((Definition)GeneralAST.AllSymbols[i]).FullName == ((Definition)GeneralAST.AllSymbols[k]).FullName)
												{
													// When either target is a SubExpr, the targets'
													// definitions from GetTargetDefinition must both
													// exist and share an Id. Only Definition_Id is
													// copied, and the scan moves on to i's other
													// candidates.
													if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is SubExpr ||
														((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target is SubExpr)
													{
														Definition targetDef1 = this.GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
														Definition targetDef2 = this.GetTargetDefinition((Definition)GeneralAST.AllSymbols[k]);
														if (targetDef1 == null || targetDef2 == null || targetDef1.Id != targetDef2.Id)
														{
															continue;
														}
														((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
														continue;
													}
													CSharpGraph targetGraph1 = ((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
													CSharpGraph targetGraph2 = ((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target;


													// A method-invocation target on either side uses the
													// same Id test, but it copies both lists and ends
													// the scan.
													if (targetGraph1 is MethodInvokeExpr || targetGraph2 is MethodInvokeExpr)
													{
														Definition targetDef1 = this.GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
														Definition targetDef2 = this.GetTargetDefinition((Definition)GeneralAST.AllSymbols[k]);
														if (targetDef1 == null || targetDef2 == null || targetDef1.Id != targetDef2.Id)
														{
															continue;
														}
														((Definition)GeneralAST.AllSymbols[k]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
														break;
													}
													//if target is a member access
													else if (targetGraph1 is MemberAccess && targetGraph2 is MemberAccess)
													{
														//if inner target is member access or method invoke
														Definition targetDef1 = this.GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
														// For nested member accesses, each target definition
														// must have exactly one Definition_Id. Both the
														// first Definition_Id and the first Instance_Id must
														// also match. Only Instance_Id is then copied onto
														// k.
														Definition targetDef2 = this.GetTargetDefinition((Definition)GeneralAST.AllSymbols[k]);
														//if not the same definition id or not the same instance
														if ((targetDef1 == null || targetDef2 == null) || (targetDef1.Definition_Id.Count != 1 || targetDef2.Definition_Id.Count != 1) || (((int)targetDef1.Definition_Id[0] != (int)targetDef2.Definition_Id[0]) || ((int)targetDef1.Instance_Id[0] != (int)targetDef2.Instance_Id[0])))
														{
															continue;
														}
														((Definition)GeneralAST.AllSymbols[k]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														continue;
													}
													else if (targetGraph1 is CastExpr && targetGraph2 is CastExpr)
													{
														Definition targetDef1 = this.GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
														// For two casts, only the single Definition_Id of
														// each target has to match; again only Instance_Id
														// is copied.
														Definition targetDef2 = this.GetTargetDefinition((Definition)GeneralAST.AllSymbols[k]);
														//if not the same definition id or not the same instance
														if ((targetDef1 == null || targetDef2 == null) || (targetDef1.Definition_Id.Count != 1 || targetDef2.Definition_Id.Count != 1) || ((int)targetDef1.Definition_Id[0] != (int)targetDef2.Definition_Id[0]))
														{
															continue;
														}
														((Definition)GeneralAST.AllSymbols[k]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														continue;
													}
													else if ((targetGraph1 is CastExpr) || (targetGraph2 is CastExpr))
													{
														// A cast on just one side never matches.
														continue;
													}
													else if (targetGraph1 != null && targetGraph2 != null)
													{

														// A primitive target on either side is compared by
														// Text alone. Equal text copies only Definition_Id,
														// and either way this candidate is finished.
														if (targetGraph1 is PrimitiveExpr || targetGraph2 is PrimitiveExpr)
														{
															if (targetGraph1.Text == targetGraph2.Text)
															{
																((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
															}
															continue;
														}
													}


													// The remaining shapes reach the reference
													// comparison. A null or non-Reference target on
													// either side leaves both refs null, so nothing is
													// copied below.
													Reference targetRef1, targetRef2;

													if ((((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is Reference) && (((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target is Reference))
													{
														//get each targets
														targetRef1 = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
														targetRef2 = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target;
													}
													else
													{
														// Both refs are nulled unless both targets are
														// References, so a mixed pair cannot match by
														// reference.
														targetRef1 = targetRef2 = null;
													}

													//if any is an indexer reference
													if (targetRef1 is IndexerRef || targetRef1 is BuiltInType || targetRef1 is ThisRef || targetRef1 is BaseRef ||
													    targetRef2 is IndexerRef || targetRef2 is BuiltInType || targetRef2 is ThisRef || targetRef2 is BaseRef)
													{
														// Two this targets take over both lists and end the
														// scan. Indexer and built-in targets, and any
														// this/base mix that fails the class test below,
														// fall through without a copy.
														if (targetRef1 is ThisRef && targetRef2 is ThisRef)
														{
															((Definition)GeneralAST.AllSymbols[k]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
															((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
															break;
														}
														else if (((targetRef1 is ThisRef && targetRef2 is BaseRef) || (targetRef2 is ThisRef && targetRef1 is BaseRef)) && (this.GetClassDefinition((Definition)GeneralAST.AllSymbols[i]) != null)
														         && (this.GetClassDefinition((Definition)GeneralAST.AllSymbols[k]) != null) && (this.GetClassDefinition((Definition)GeneralAST.AllSymbols[i]).Id == this.GetClassDefinition((Definition)GeneralAST.AllSymbols[k]).Id))
														{
															// For a this/base pair within the same class, orig
															// is the side accessed through this and deriver is
															// the side accessed through base.
															Definition orig;
															Definition deriver;

															if (targetRef1 is ThisRef)
															{
																orig = (Definition)GeneralAST.AllSymbols[i];
																deriver = (Definition)GeneralAST.AllSymbols[k];
															}
															else
															{
																orig = (Definition)GeneralAST.AllSymbols[k];
																deriver = (Definition)GeneralAST.AllSymbols[i];
															}

															ArrayList first = new ArrayList();
															Definition baseClassDef = null;
															// The walk climbs from deriver's base class until it
															// finds a base whose scope declares deriver.Name.
															// The ids gathered in first stop the walk if the
															// base chain revisits a class.
															for (Definition baseDef = this.GetBaseClassDefinition(deriver); baseDef != null && baseClassDef == null; baseDef = this.GetBaseClassDefinition(baseDef))
															{
																if (first.Contains(baseDef.Id))
																{
																	break;
																}
																first.Add(baseDef.Id);
																if (baseDef.Scope.Lookup(deriver.Name) != null)
																{
																	baseClassDef = baseDef.Scope.Lookup(deriver.Name);
																}
															}
															// GetClassDefinition(orig) is non-null here because
															// of the condition above. The pair is rejected only
															// when both lookups succeed and yield different
															// definitions; if either lookup is null, the lists
															// are copied.
															if (this.GetClassDefinition(orig).Scope.Lookup(orig.Name) != baseClassDef && (this.GetClassDefinition(orig).Scope.Lookup(orig.Name) != null && baseClassDef != null))
															{
																continue;
															}
															((Definition)GeneralAST.AllSymbols[k]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
															((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
															break;
														}
													}
													else if ((targetRef1 != null && targetRef2 != null) && (int)targetRef1.Definition.Id == (int)targetRef2.Definition.Id)
													{
														((Definition)GeneralAST.AllSymbols[k]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
														// Two plain references to the same definition Id
														// take over both lists and end the scan.
														break;
													}
												}
												else if (((Definition)GeneralAST.AllSymbols[i]).FullName != ((Definition)GeneralAST.AllSymbols[k]).FullName && ((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[k]).SourceGraph is MemberAccess
												         // if have the same access class
												         && this.GetClassDefinition((Definition)GeneralAST.AllSymbols[i]) == this.GetClassDefinition((Definition)GeneralAST.AllSymbols[k])
												         && !(((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is SubExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target is SubExpr
												              || ((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is IndexerRef || ((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target is IndexerRef
												              || ((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is MethodInvokeExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target is MethodInvokeExpr
												              || ((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is PrimitiveExpr || ((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target is PrimitiveExpr))
												{
													// In this branch the full names differ, both
													// accesses have the same class definition (compared
													// by reference), and neither target is a
													// sub-expression, indexer, method call or primitive.
													Reference ref1, ref2;

													if ((((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is Reference) && (((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target is Reference))
													{
														//get each targets
														ref1 = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
														ref2 = (Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[k]).SourceGraph).Target;
													}
													else
													{
														ref1 = ref2 = null;
													}
													// In the different-name case, this and base targets
													// never match.
													if (ref1 is ThisRef || ref2 is ThisRef || ref1 is BaseRef || ref2 is BaseRef)
													{
														continue;
													}
													// Only two plain references to the same definition
													// Id copy both lists.
													if (ref1 != null && ref2 != null && ref1.Definition.Id == ref2.Definition.Id)
													{
														((Definition)GeneralAST.AllSymbols[k]).Instance_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
														// This ends the scan. The last branch below handles
														// a member-access source and a later unknown
														// reference. Their definitions must share FullName
														// and a non-empty Definition_Id with the same first
														// entry. Only Definition_Id is copied, and scanning
														// goes on.
														break;
													}
												}
											}
                                            else if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[k]).SourceGraph is UnknownReference &&
											         (((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).FullName == ((Definition)GeneralAST.AllSymbols[k]).SourceGraph.Definition.FullName && 
											         ((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition.Definition_Id != null && ((Definition)GeneralAST.AllSymbols[k]).SourceGraph.Definition.Definition_Id != null &&
											         (((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id.Count > 0 && ((Definition)GeneralAST.AllSymbols[k]).SourceGraph.Definition.Definition_Id.Count > 0 &&
											         (int)(((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id[0] == (int)(((Definition)GeneralAST.AllSymbols[k]).SourceGraph.Definition).Definition_Id[0])
											{
                                                ((Definition)GeneralAST.AllSymbols[k]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
											}
										}
									}
								}
							}
						}
						catch (Exception ex1)
						{
                            // A failure on one symbol is logged with its module and method name.
                            // The loop then moves to the next i, so one bad entry does not stop
                            // the pass.
                            Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex1);
						}
					}
				}
				catch (Exception ex2)
				{
                    // This handler catches failures outside the per-symbol handler, such as one
                    // from StartNewStage, and ends the pass.
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex2);
				}
				// Exit is logged whether or not the outer handler ran.
				Log.Write("Exit PostResolve2");
			}
		}
		#endregion
		
	}



} //End namespace Belvelio.RubyParserToDom
