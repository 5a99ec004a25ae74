/*
 * Copies resolution results between symbols that share a first name. For each symbol whose source
 * node is a member access or an unresolved reference, it finds the other symbols stored under the
 * same Name and copies its Instance_Id and/or Definition_Id lists onto later symbols that it
 * judges to denote the same thing. Whether a pair matches depends on the kinds of the two source
 * nodes and, for member accesses, on the kind of each access's target expression. Symbols are
 * visited in ascending id order and only higher ids receive data, so a copied value can be passed
 * on again when that later symbol's turn comes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Antlr.StringTemplate;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Configuration;
using GARVILIO.CSharp.SymbolTable;
using GARVILIO.Antlr;
using CxGeneral;

namespace Belvelio.JavascriptParserToDom
{
	public partial class JavascriptAST : IAST
	{
		/// <summary>
		/// NoInlining keeps this method in its own stack frame, so MethodBase.GetCurrentMethod in
		/// the catch blocks reports PostResolve2 and not a caller it was inlined into.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PostResolve2()
		{
			// When the Bin_Conf check fails, the whole pass is skipped and not even the enter
			// trace is written.
			if (Bin_Conf.isFalse(1948))
			return;

			Log.Trace("enter PostResolve2");
			try
			{
				// Only the branch for two unresolved references increments this counter.
				int c = 0;
				// The stage is sized to the symbol count, and the loop below calls NextStep once
				// per id.
				Configuration.System_Phase.StartNewStage(GeneralAST.AllSymbols.Count);
				// The loop runs from startDefId up to and including Count. Every target id is
				// larger than its source id, so symbols below startDefId are neither sources nor
				// targets.
				for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
				{
					// The try sits inside the loop, so an exception from one symbol is logged by
					// the inner catch and the loop goes on with the next id.
					try
					{

						Configuration.System_Phase.NextStep();
						// Symbols of any other kind are skipped here, after NextStep, so progress
						// still advances for them.
						if ( !(((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess) &&
							!(((Definition)GeneralAST.AllSymbols[i]).SourceGraph is UnknownReference) )
							continue;

						// A null entry means that no symbol is indexed under this Name.
						ArrayList j=(ArrayList)GeneralAST.AllSymbolsIDByFirstName[((Definition)GeneralAST.AllSymbols[i]).Name];
						if ( j!=null )
						{
							for (int k = 0; k < j.Count; k++)
							{
								int l=(int)j[k];
								// Only higher ids are updated. For example, with ids [3, 7, 9]
								// under one name, visiting 3 may copy onto 7 and break. Id 9 is
								// then reached when 7 is visited and receives 7's lists, which
								// came from 3.
								if (l>i)
								{
									
									// Two unresolved references match when their source nodes'
									// definitions have the same full name and the same first
									// Definition_Id entry.
									if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is UnknownReference && ((Definition)GeneralAST.AllSymbols[l]).SourceGraph is UnknownReference)
									{
										if (((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id.Count > 0 &&
											((Definition)((Definition)GeneralAST.AllSymbols[l]).SourceGraph.Definition).Definition_Id.Count > 0 &&
											(int)((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id[0]==
											(int)((Definition)((Definition)GeneralAST.AllSymbols[l]).SourceGraph.Definition).Definition_Id[0] && 
											((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).FullName == ((Definition)((Definition)GeneralAST.AllSymbols[l]).SourceGraph.Definition).FullName)
										{
											// Clone gives the target its own ArrayList, so later
											// edits to one symbol's list do not show up in the
											// other.
											c++;
											((Definition)GeneralAST.AllSymbols[l]).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
											((Definition)GeneralAST.AllSymbols[l]).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
											// The search stops at the first match, and later
											// candidates are reached through the chain described
											// above.
											break;
										}
									}
									else if(((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[l]).SourceGraph is MemberAccess)
									{
										// For member accesses with equal full names, the decision
										// depends on the kind of each access's target.
										if (((Definition)GeneralAST.AllSymbols[i]).FullName == ((Definition)GeneralAST.AllSymbols[l]).FullName)
										{
										   // If either target is a parenthesised subexpression,
										   // only Definition_Id is copied, and only when both
										   // targets resolve to the same definition id. There is
										   // no break, so later candidates are still checked.
										   if(((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is SubExpr || 
												((MemberAccess)((Definition)GeneralAST.AllSymbols[l]).SourceGraph).Target is SubExpr)
											{
												Definition i1=GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
												Definition j1=GetTargetDefinition((Definition)GeneralAST.AllSymbols[l]);
												if (i1!=null && j1!=null && i1.Id==j1.Id)
                                                ((Definition)GeneralAST.AllSymbols[l]).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
												
											}
											else
											{
												CSharpGraph tar1=((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
												CSharpGraph tar2=((MemberAccess)((Definition)GeneralAST.AllSymbols[l]).SourceGraph).Target;
                                                
                                                // A method-call target on either side matches when
                                                // both targets resolve to the same definition. Both
                                                // lists are then copied and the search stops.
                                                if (tar1 is MethodInvokeExpr || tar2 is MethodInvokeExpr)
												{
													Definition i1=GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
													Definition j1=GetTargetDefinition((Definition)GeneralAST.AllSymbols[l]);
													if (i1!=null && j1!=null && i1.Id==j1.Id)
													{
														((Definition)GeneralAST.AllSymbols[l]).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														((Definition)GeneralAST.AllSymbols[l]).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();		
														break;
													}
												}
												else if (tar1 is MemberAccess && tar2 is MemberAccess)
												{
													Definition i1=GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
													Definition j1=GetTargetDefinition((Definition)GeneralAST.AllSymbols[l]);
													// Nested member-access targets must each resolve to
													// exactly one Definition_Id, equal to the other's,
													// with equal first Instance_Id entries. Only
													// Instance_Id is copied, and there is no break.
													if (i1!=null && j1!=null && i1.Definition_Id.Count==1 && j1.Definition_Id.Count==1 && 
														object.Equals(i1.Definition_Id[0], j1.Definition_Id[0]) && object.Equals(i1.Instance_Id[0], j1.Instance_Id[0]))
														((Definition)GeneralAST.AllSymbols[l]).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												}
												else if (tar1 is CastExpr && tar2 is CastExpr)
												{
													Definition i1=GetTargetDefinition((Definition)GeneralAST.AllSymbols[i]);
													Definition j1=GetTargetDefinition((Definition)GeneralAST.AllSymbols[l]);
													// For two cast targets, only the single
													// Definition_Id has to agree. A cast paired with a
													// non-cast falls into the empty branch that follows,
													// so such a pair never reaches the reference
													// fallback.
													if (i1!=null && j1!=null && i1.Definition_Id.Count==1 && j1.Definition_Id.Count==1 && 
														object.Equals(i1.Definition_Id[0], j1.Definition_Id[0]) )
														((Definition)GeneralAST.AllSymbols[l]).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
												}
												else if (tar1 is CastExpr || tar2 is CastExpr)
												{
													
												}
                                                else if (tar1 != null && tar2 != null && (tar1 is PrimitiveExpr || tar2 is PrimitiveExpr))
                                                {
                                                    // Literal targets are compared by text. For example,
                                                    // targets with text "a" and "a" cause the
                                                    // Definition_Id copy, and "a" against "b" copies
                                                    // nothing.
                                                    if (tar1.Text == tar2.Text)
                                                        ((Definition)GeneralAST.AllSymbols[l]).Definition_Id = (ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
                                                    
                                                }
												else
												{
					
													// In the fallback, both targets must be References.
													// Otherwise both become null and neither test below
													// can match.
													Reference tRef;
													Reference sRef;
					
													if (((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target is Reference && 
														((MemberAccess)((Definition)GeneralAST.AllSymbols[l]).SourceGraph).Target is Reference)
													{
														tRef=(Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
														sRef=(Reference)((MemberAccess)((Definition)GeneralAST.AllSymbols[l]).SourceGraph).Target;
													}
													else
													{
														tRef=null;
														sRef=null;
													}
													// Indexer, built-in, this and base targets are
													// handled only here. Apart from the this/base cases
													// below, they never copy, even when the definitions
													// are equal.
													if(tRef is IndexerRef || tRef is BuiltInType || tRef is ThisRef || tRef is BaseRef ||
														sRef is IndexerRef || sRef is BuiltInType || sRef is ThisRef || sRef is BaseRef)
													{
					
														// this.x and this.x, reached by the same full name,
														// are treated as the same member.
														if ( tRef is ThisRef && sRef is ThisRef)
														{
														   ((Definition)GeneralAST.AllSymbols[l]).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														   ((Definition)GeneralAST.AllSymbols[l]).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
														   break;
														}
														
														else if (((tRef is ThisRef && sRef is BaseRef) || (sRef is ThisRef && tRef is BaseRef)) &&
															GetClassDefinition((Definition)GeneralAST.AllSymbols[i])!=null && GetClassDefinition((Definition)GeneralAST.AllSymbols[l])!=null && 
															GetClassDefinition((Definition)GeneralAST.AllSymbols[i]).Id==GetClassDefinition((Definition)GeneralAST.AllSymbols[l]).Id)
														{
															// A is the symbol accessed through this and B the
															// one accessed through base, whichever of i and l
															// each happens to be.
															Definition A, B;
															if (tRef is ThisRef)
															{
																A=(Definition)GeneralAST.AllSymbols[i];
																B=(Definition)GeneralAST.AllSymbols[l];
															}
															else
															{
																B=(Definition)GeneralAST.AllSymbols[i];
																A=(Definition)GeneralAST.AllSymbols[l];

															}

															// The set of visited ids stops the walk if the
															// base-class chain loops back on itself.
															HashSet<Int32> BaseClassesIdsHash=new HashSet<Int32>();
															Definition aVarDef = null;
															// The walk goes up the base chain from B and stops
															// at the first class whose scope defines B.Name, or
															// at the end of the chain.
															for (Definition tBase=GetBaseClassDefinition(B); tBase!=null && aVarDef==null; tBase=GetBaseClassDefinition(tBase))
															{
																if (BaseClassesIdsHash.Contains(tBase.Id))
																	break;
																BaseClassesIdsHash.Add(tBase.Id);
																if (tBase.Scope.Lookup(B.Name)!=null)
																	aVarDef = tBase.Scope.Lookup(B.Name);
															}
															// No copy is made when A's own class declares A.Name
															// as a definition different from the one found in
															// the base chain, because this.x then hides base.x.
															// In every other case both lists are copied.
															if (GetClassDefinition(A).Scope.Lookup(A.Name)!=aVarDef &&
															   GetClassDefinition(A).Scope.Lookup(A.Name)!=null &&
															   aVarDef!=null)
															{
															}
															else
															{
																((Definition)GeneralAST.AllSymbols[l]).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
																((Definition)GeneralAST.AllSymbols[l]).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
																break;
															}
														}
													}
													else if (tRef!=null && sRef!=null && tRef.Definition.Id==sRef.Definition.Id)
													{
														   ((Definition)GeneralAST.AllSymbols[l]).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
														   ((Definition)GeneralAST.AllSymbols[l]).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
														   // Ordinary references to the same definition id mean
														   // both accesses use the same object, so both lists
														   // are copied.
														   break;
													}
												}
											}
										}
										else if (GetClassDefinition((Definition)GeneralAST.AllSymbols[i]) == GetClassDefinition((Definition)GeneralAST.AllSymbols[l]))
										{
											// Full names differ here, but the two symbols belong
											// to the same class object (this includes both being
											// null), so they may still match through a shared
											// target.
											CSharpGraph tar1=((MemberAccess)((Definition)GeneralAST.AllSymbols[i]).SourceGraph).Target;
											CSharpGraph tar2=((MemberAccess)((Definition)GeneralAST.AllSymbols[l]).SourceGraph).Target;

											// Subexpression, indexer, method-call and literal
											// targets are excluded from this same-class match.
											if (!(tar1 is SubExpr || tar2 is SubExpr || tar1 is IndexerRef || tar2 is IndexerRef ||
												tar1 is MethodInvokeExpr || tar2 is MethodInvokeExpr || tar1 is PrimitiveExpr || tar2 is PrimitiveExpr))
											{
												Reference tRef = tar1 as Reference;
												Reference sRef = tar2 as Reference;

												// Only ordinary references to one definition
												// qualify. this and base are excluded, so both lists
												// are copied only for an explicit shared target.
												if (tRef!=null && sRef!=null && !(tRef is ThisRef) && !(sRef is ThisRef) &&
													!(tRef is BaseRef) && !(sRef is BaseRef) && tRef.Definition.Id==sRef.Definition.Id)
												{
													((Definition)GeneralAST.AllSymbols[l]).Instance_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Instance_Id.Clone();
													((Definition)GeneralAST.AllSymbols[l]).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
													break;
												}
											}
										}
									}
									else if (((Definition)GeneralAST.AllSymbols[i]).SourceGraph is MemberAccess && ((Definition)GeneralAST.AllSymbols[l]).SourceGraph is UnknownReference)
									{
										// A member access paired with a later unresolved reference
										// needs equal full names on their source definitions.
										if (((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).FullName == ((Definition)((Definition)GeneralAST.AllSymbols[l]).SourceGraph.Definition).FullName)	
										{
											// The null and empty checks come before indexing [0].
											// Only Definition_Id is copied, and the search
											// continues.
											if (((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id!=null &&
												((Definition)((Definition)GeneralAST.AllSymbols[l]).SourceGraph.Definition).Definition_Id!=null &&
												((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id.Count > 0 &&
												((Definition)((Definition)GeneralAST.AllSymbols[l]).SourceGraph.Definition).Definition_Id.Count > 0 &&
												(int)((Definition)((Definition)GeneralAST.AllSymbols[i]).SourceGraph.Definition).Definition_Id[0]==
												(int)((Definition)((Definition)GeneralAST.AllSymbols[l]).SourceGraph.Definition).Definition_Id[0])
											{
											((Definition)GeneralAST.AllSymbols[l]).Definition_Id=(ArrayList)((Definition)GeneralAST.AllSymbols[i]).Definition_Id.Clone();
											}
										}
									}
								}
							}
						}
					}
					catch (Exception e)
					{
						// The log entry holds the module, the method name and the full exception
						// text.
						Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
			}
			catch (Exception e)
			{
				// The outer catch covers failures outside the per-symbol body, such as starting
				// the stage.
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			// The exit trace is written even after the outer catch has logged an error.
			Log.Trace("exit PostResolve2");
		}
	}

}
