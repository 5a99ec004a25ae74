/*
 * Runs one pass over every definition in the symbol table after the main resolution, and widens or
 * narrows the declarations (Definition_Id) and instances (Instance_Id) that each reference may
 * point to. For a member access it finds the declaration of the accessed object and looks the
 * member name up in that type's scope, or else in the scope of the type it refers to. It then
 * filters the result by static, private and public flags and expands it upward through base types
 * with Go2Fathers and downward through subtypes with Go2Children. An unknown reference copies
 * instances from a same-named entry in its enclosing class and, when it is the method of an
 * invocation, pulls in subclass definitions. Each symbol advances Configuration.System_Phase by
 * one step, and a symbol that throws is logged and skipped without stopping the pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.JavascriptParserToDom
{
	public partial class JavascriptAST :IAST
	{
		#region Resolve This

		/// <summary>
		/// The log calls use MethodBase.GetCurrentMethod(), so the method is kept from being
		/// inlined and the logged name stays PostResolve1 rather than the caller's.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PostResolve1()
		{
			// This outer try covers failures outside the per-symbol handling, such as starting the
			// progress stage or enumerating SymbolTable; the exit trace still runs after it.
			try
			{
				Log.Trace("enter PostResolve1");
				// Reused across branches and iterations to hold MemberAttributes bit flags; each
				// assignment goes through an int cast before the flag tests below.
				long Attributes = 0;
				// Sizing the stage with the symbol count matches the single NextStep call made for
				// each symbol at the top of the loop.
				Configuration.System_Phase.StartNewStage(SymbolTable.Count);

				//Hashtable for save FullNames we where iterate
				Hashtable HS = new Hashtable();
				// HS, declared above, maps full names for which the name-based search at the end
				// of the member-access branch found nothing, so later symbols with the same full
				// name skip that scan. The lists copied from other definitions are whatever those
				// definitions hold at that point in the pass.
				foreach (Definition SymbolTableDef in SymbolTable)
				{
					// Per-symbol guard: an exception here, such as an invalid cast when a member's
					// SourceGraph is not the expected node type, is logged and the loop continues
					// with the next symbol.
					try
					{
						// Called before any branching, so symbols that are skipped with continue
						// or match no branch still advance the progress by one.
						Configuration.System_Phase.NextStep();

						//if the current Symbol is an memberAccess
						if (SymbolTableDef.SourceGraph is MemberAccess)
						{
							#region dealing with Memberaccess
							// GetTargetDefinition yields the definition of the object left of the
							// dot; when it is null, this symbol's member-access handling is
							// skipped entirely.
							Definition TargetMAD = (Definition)(GetTargetDefinition(SymbolTableDef));
							Definition ClassDef;

							if (TargetMAD != null)
							{
								//Saving in def the class dec of the target or the 1 position in DefId List if there aren't a type
								if ( TargetMAD.Type != null)
								{
									// With a declared type, the member is searched in that type's
									// definition, fetched by id from the global symbol map.
									ClassDef = (Definition)GeneralAST.AllSymbols[TargetMAD.Type.Definition.Id];
								}
								else 
								{
									// Without a type, only an unambiguous target is used: with
									// exactly one candidate declaration that one is taken, and
									// with zero or several the symbol is left unchanged through
									// continue.
									if(TargetMAD.Definition_Id.Count == 1 )
									{
										ClassDef = (Definition)GeneralAST.AllSymbols[(int)TargetMAD.Definition_Id[0]];
									}
									else 
									{
										continue;
									}
								}

								//if the class SourceGraph it's a classifer, File, variable declaration (property) 
								Definition currSourceGraph = ClassDef.Scope.Lookup(SymbolTableDef.Name);
								// Second chance: when ClassDef's own type is a TypeRef, the
								// referenced definition's scope is searched. Each link is
								// null-checked, so a missing type, definition or scope leaves
								// currSourceGraph null.
								if (currSourceGraph == null)
								{
									if(ClassDef != null)
									{
										TypeRef cts = ClassDef.Type as TypeRef;
										if(cts != null)
										{
											if(cts.Definition != null)
											{
												if(cts.Definition.Scope != null)
												{
													currSourceGraph = cts.Definition.Scope.Lookup(SymbolTableDef.Name);
												}
											}
										}
									}
								}

								// Filter for members backed by a Declarator outside assembly
								// scopes; clearing currSourceGraph here sends the symbol to the
								// fallback branches further down.
								if (!(ClassDef.Scope is AssemblyScope) && currSourceGraph != null 
									&& currSourceGraph.SourceGraph is Belvelio.Dom.Declarator)
								{
									Belvelio.Dom.Declarator dd = (Belvelio.Dom.Declarator)currSourceGraph.SourceGraph;
									// A declarator must sit inside a MemberDecl (through p_father)
									// to be kept; any other declarator is dropped in the else
									// branch.
									if (dd != null && dd.p_father != null && dd.p_father._father is Belvelio.Dom.MemberDecl)
									{
										Attributes = (int)((Belvelio.Dom.MemberDecl)dd.p_father._father).Attributes;
										// A member with the static flag, or with no flags at all
										// (Attributes == 0), is treated as not visible here when
										// it is reached through something other than this and its
										// class has a different full name from the access's class.
										if ((Attributes & (int)MemberAttributes.Static) == (int)MemberAttributes.Static || Attributes == 0)
										{
											if (!(((MemberAccess)SymbolTableDef.SourceGraph).Target is Belvelio.Dom.ThisRef)
											&& (((Belvelio.Dom.CSharpGraph)currSourceGraph.SourceGraph).Class != null && ((Belvelio.Dom.CSharpGraph)currSourceGraph.SourceGraph).Class.FullName != ((Belvelio.Dom.CSharpGraph)SymbolTableDef.SourceGraph).Class.FullName))
											{
												currSourceGraph = null;
											}
										}
									}
									else
									{
										currSourceGraph = null;
									}
								}

								// Main case: the member was found in a non-assembly scope.
								if ( currSourceGraph != null && !(ClassDef.Scope is AssemblyScope))
								{
									// Overloadable members: the candidate list is rebuilt from the
									// overloads, discarding what the symbol held before.
									if (currSourceGraph is OverloadableDefinition)
									{
										SymbolTableDef.Definition_Id.Clear();
										// Every overload id ends up added. The first branch takes
										// non-static, non-private overloads and those in the same
										// class as the access; the else branch takes the rest,
										// since Count is at least one inside the loop.
										for (int i = 0; i < ((OverloadableDefinition)currSourceGraph).Definitions.Count; ++i)
										{
											Attributes = (int)((Belvelio.Dom.MemberDecl)((OverloadableDefinition)currSourceGraph).Definitions[i].SourceGraph).Attributes;

											if( ((Attributes  & (long)Belvelio.Dom.MemberAttributes.Static) != (long)Belvelio.Dom.MemberAttributes.Static  
											    && (Attributes & (long)Belvelio.Dom.MemberAttributes.Private) != (long)Belvelio.Dom.MemberAttributes.Private)
											   ||  (this.GetClassDefinition(SymbolTableDef) != null && this.GetClassDefinition(currSourceGraph) != null 
											       && this.GetClassDefinition(SymbolTableDef).Id == this.GetClassDefinition(currSourceGraph).Id
											      )
											  )
											{
												SymbolTableDef.AddNewDefinitionID(((OverloadableDefinition)currSourceGraph).Definitions[i].Id);
												// Compared by reference: when the member's class is
												// the access's own class, the instances become a
												// fresh ArrayList.Clone (shallow copy) of the
												// member's, so later edits to either list do not
												// affect the other.
												if(this.GetClassDefinition(currSourceGraph) == this.GetClassDefinition(SymbolTableDef))
												{
													SymbolTableDef.Instance_Id.Clear();
													SymbolTableDef.Instance_Id = (ArrayList)currSourceGraph.Instance_Id.Clone();
												}
											}
											else if (((OverloadableDefinition)currSourceGraph).Definitions.Count>0)
											{
												SymbolTableDef.AddNewDefinitionID(((OverloadableDefinition)currSourceGraph).Definitions[i].Id);
												if(this.GetClassDefinition(currSourceGraph) == this.GetClassDefinition(SymbolTableDef))
												{
													SymbolTableDef.Instance_Id.Clear();
													SymbolTableDef.Instance_Id = (ArrayList)currSourceGraph.Instance_Id.Clone();
												}
											}
										}
										// An empty overload set makes the symbol point at its own
										// id, so Definition_Id is not left empty.
										if (SymbolTableDef.Definition_Id.Count == 0)	
										{
											SymbolTableDef.Definition_Id.Add(SymbolTableDef.Id);
										}
									}
									else
									{
										// Non-overloadable members such as fields, constants and
										// properties copy the member's candidate ids first; the
										// code that follows decides whether instances are shared
										// as well.
										SymbolTableDef.Definition_Id = (ArrayList)currSourceGraph.Definition_Id.Clone();
										HashSet<int> hstempI = new HashSet<int>();

										Definition currentDef = this.GetClassDefinition(SymbolTableDef);
										// Walks from the access's class up through its base
										// classes until it reaches the member's class. hstempI
										// ends the walk if an id repeats, as a cyclic base chain
										// would cause. currentDef ends up null only when the walk
										// runs off the top without meeting the member's class.
										while ( currentDef != null && this.GetClassDefinition(currSourceGraph) != currentDef)
										{
											if (hstempI.Contains(currentDef.Id))
											{
												break;
											}
											hstempI.Add(currentDef.Id);
											currentDef = this.GetBaseClassDefinition(currentDef);
										}

										if (SymbolTableDef.SourceGraph is MemberAccess)
										{
											MemberAccess ma = (MemberAccess)(SymbolTableDef.SourceGraph);
											// An access through an unknown target counts as
											// outside the chain and goes to the attribute checks
											// below.
											if (ma.Target is UnknownReference)
											{
												currentDef = null;
											}
										}
										// The member belongs to the access's class or one of its
										// ancestors, so the member's instances are shared as a
										// clone.
										if (currentDef != null)
										{
											SymbolTableDef.Instance_Id = (ArrayList)currSourceGraph.Instance_Id.Clone();
										}
										else 
										{
											// Outside the chain, instances are shared only when
											// the nearest FieldDecl or ConstantDecl ancestor of
											// the member's node is public.
											Belvelio.Dom.FieldDecl temp = (Belvelio.Dom.FieldDecl)((Belvelio.Dom.CSharpGraph)currSourceGraph.SourceGraph).GetAncOfType(typeof(Belvelio.Dom.FieldDecl));
											if ((temp != null && ((int)temp.Attributes & (long)MemberAttributes.Public) == (long)MemberAttributes.Public))
											{
												SymbolTableDef.Instance_Id = (ArrayList)currSourceGraph.Instance_Id.Clone();
											}
											else
											{
												Belvelio.Dom.ConstantDecl cnst = (Belvelio.Dom.ConstantDecl)((Belvelio.Dom.CSharpGraph)currSourceGraph.SourceGraph).GetAncOfType(typeof(Belvelio.Dom.ConstantDecl));
												if ((cnst != null && ((int)cnst.Attributes & (long)MemberAttributes.Public) == (long)MemberAttributes.Public))
												{
													SymbolTableDef.Instance_Id = (ArrayList)currSourceGraph.Instance_Id.Clone();
												}
												else
												{
													// Properties: a const property adds subclass
													// definitions through Go2Children. A non-abstract
													// property rebuilds the list from base classes with
													// Go2Fathers, and HS2 restores the old list when
													// that finds nothing. Other cases keep the ids
													// copied above.
													Belvelio.Dom.PropertyDecl pd = (Belvelio.Dom.PropertyDecl)((Belvelio.Dom.CSharpGraph)currSourceGraph.SourceGraph).GetAncOfType(typeof(Belvelio.Dom.PropertyDecl));
													if ((pd != null && pd.Class != null && ((int)pd.Attributes & (long)MemberAttributes.Const) == (long)MemberAttributes.Const))
													{
														Go2Children((Belvelio.Dom.ClassDecl)pd.Class, SymbolTableDef);
													}
													else if ((pd != null && pd.Class != null && ((int)pd.Attributes & (long)Belvelio.Dom.MemberAttributes.Abstract) != (long)Belvelio.Dom.MemberAttributes.Abstract))
													{
														ArrayList HS2 = (ArrayList)SymbolTableDef.Definition_Id.Clone();
														SymbolTableDef.Definition_Id.Clear();

														Go2Fathers(pd.Class, SymbolTableDef);
														if (SymbolTableDef.Definition_Id.Count == 0)
														{
															SymbolTableDef.Definition_Id = HS2;	
														}
													}
												}
											}
										}
									}
								}
								else if (
									currSourceGraph == null && TargetMAD.SourceGraph is Belvelio.Dom.ClassDecl
									&& SymbolTableDef.SourceGraph is Belvelio.Dom.MemberAccess
								        )
								{
									//Clone syntetic members
									ArrayList HS2 = (ArrayList)SymbolTableDef.Definition_Id.Clone();
									// Member not found and the target is a class declaration: the
									// list is rebuilt from that class's ancestors, with HS2
									// restored when Go2Fathers adds nothing.
									SymbolTableDef.Definition_Id.Clear();
									Go2Fathers((Belvelio.Dom.TypeDecl)TargetMAD.SourceGraph, SymbolTableDef);
									if (SymbolTableDef.Definition_Id.Count == 0)
									{
										SymbolTableDef.Definition_Id = HS2;	
									}
								}
								else if (currSourceGraph == null && TargetMAD.SourceGraph is Belvelio.Dom.Declarator && ClassDef.SourceGraph is Belvelio.Dom.ClassDecl
										&& SymbolTableDef.SourceGraph is Belvelio.Dom.MemberAccess
								        )
								{
									//Clone syntetic members
									ArrayList HS2 = (ArrayList)SymbolTableDef.Definition_Id.Clone();
									SymbolTableDef.Definition_Id.Clear();
									// Target is a declarator whose type is a class: base classes
									// are searched first, and Go2Children then adds definitions
									// from subclasses on top of the result.
									Go2Fathers((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph, SymbolTableDef);
									if (SymbolTableDef.Definition_Id.Count == 0)
									{
										SymbolTableDef.Definition_Id = HS2;	
									}
									Go2Children((Belvelio.Dom.ClassDecl)ClassDef.SourceGraph, SymbolTableDef);
								}
								else if (currSourceGraph == null && TargetMAD.SourceGraph is Belvelio.Dom.Declarator && ClassDef.SourceGraph is Belvelio.Dom.InterfaceDecl
									&& SymbolTableDef.SourceGraph is Belvelio.Dom.MemberAccess
								        )
								{
									//Check iterface
									//Clone syntetic members
									ArrayList HS2 = (ArrayList)SymbolTableDef.Definition_Id.Clone();
									SymbolTableDef.Definition_Id.Clear();
									Go2Fathers((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph, SymbolTableDef);
									if (SymbolTableDef.Definition_Id.Count == 0)
									{
										SymbolTableDef.Definition_Id = HS2;	
									}

									// Go2Children receives a ClassDecl, so a temporary ClassDecl
									// is built from the interface's declaration by copying its
									// father, id, source graph, name and both scopes; the subtype
									// walk then starts from the interface.
									Belvelio.Dom.ClassDecl cd = new Belvelio.Dom.ClassDecl();
									cd._father = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph)._father;
									cd.Definition.Id = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Definition.Id;
									cd.Definition.SourceGraph = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
									cd.Name = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Name;
									cd.Definition.Scope = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Definition.Scope;
									cd.Scope = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Scope;

									Go2Children(cd, SymbolTableDef);
								}
								else if (currSourceGraph == null && TargetMAD.SourceGraph is Belvelio.Dom.InterfaceDecl
										&& SymbolTableDef.SourceGraph is Belvelio.Dom.MemberAccess)
								{
									//Check iterface

									//Clone syntetic members
									ArrayList HS2 = (ArrayList)SymbolTableDef.Definition_Id.Clone();
									SymbolTableDef.Definition_Id.Clear();
									// Target is itself an interface declaration: its base
									// interfaces are searched, then the same temporary-ClassDecl
									// walk runs over subtypes.
									Go2Fathers((Belvelio.Dom.TypeDecl)TargetMAD.SourceGraph, SymbolTableDef);
									if (SymbolTableDef.Definition_Id.Count == 0)
									{
										SymbolTableDef.Definition_Id = HS2;	
									}

									Belvelio.Dom.ClassDecl cd = new Belvelio.Dom.ClassDecl();
									cd._father = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph)._father;
									cd.Definition.Id = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Definition.Id;
									cd.Definition.SourceGraph = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Definition.SourceGraph;
									cd.Name = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Name;
									cd.Definition.Scope = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Definition.Scope;
									cd.Scope = ((Belvelio.Dom.InterfaceDecl)((Belvelio.Dom.TypeDecl)ClassDef.SourceGraph).Definition.SourceGraph).Scope;

									Go2Children(cd, SymbolTableDef);
								}

								// Second expansion for overloadable members found on a class,
								// struct or interface (not on a member access, declarator or
								// property): base-type definitions are added first, then subtype
								// definitions.
								if (currSourceGraph is OverloadableDefinition
								   && !(ClassDef.SourceGraph is MemberAccess)
								   && !(ClassDef.SourceGraph is Declarator)
								   && !(ClassDef.SourceGraph is PropertyDecl))
								{
									Definition defTemp;

									if (ClassDef.SourceGraph is ClassDecl)
									{
										// Go2Fathers runs once for each non-abstract overload when
										// the member's class differs from the access's class; it
										// does not run when the two classes match.
										defTemp = (Definition)((ClassDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name);
										if (defTemp != null && ((ClassDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)defTemp).Definitions.Count; ++i)
											{
												Attributes = (int)((Belvelio.Dom.MemberDecl)((OverloadableDefinition)defTemp).Definitions[i].SourceGraph).Attributes;

												if( (Attributes  & (long)Belvelio.Dom.MemberAttributes.Abstract) != (long)Belvelio.Dom.MemberAttributes.Abstract
												   && GetClassDefinition(defTemp).Id !=  this.GetClassDefinition(SymbolTableDef).Id)
												{
													Go2Fathers((Belvelio.Dom.TypeDecl)(ClassDef.SourceGraph), SymbolTableDef);
												}
											}//for
										}
									}
									else if (ClassDef.SourceGraph is StructDecl)
									{
										defTemp = (Definition)((StructDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name);
										if (defTemp != null && ((StructDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)defTemp).Definitions.Count; ++i)
											{
												Attributes = (int)((Belvelio.Dom.MemberDecl)((OverloadableDefinition)defTemp).Definitions[i].SourceGraph).Attributes;

												if( (Attributes  & (long)Belvelio.Dom.MemberAttributes.Abstract) != (long)Belvelio.Dom.MemberAttributes.Abstract
												   && GetClassDefinition(defTemp).Id !=  this.GetClassDefinition(SymbolTableDef).Id)
												{
													Go2Fathers((Belvelio.Dom.TypeDecl)(ClassDef.SourceGraph), SymbolTableDef);
												}
											}//for
										}
									}
									else if (ClassDef.SourceGraph is InterfaceDecl)
									{
										// Interfaces: for each overload, the interface is wrapped
										// as a temporary ClassDecl and its children list is
										// fetched; every child except the access's own class is
										// searched for the member name.
										defTemp = (Definition)((InterfaceDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name);
										if (((InterfaceDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)defTemp).Definitions.Count; ++i)	
											{
												Belvelio.Dom.ClassDecl cd = new Belvelio.Dom.ClassDecl();
												cd._father = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph))._father;
												cd.Definition.Id = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Definition.Id;
												cd.Definition.SourceGraph = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Definition.SourceGraph;
												cd.Name = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Name;
												cd.Definition.Scope = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Definition.Scope;
												cd.Scope = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Scope;
												string fulltemp = cd.FullName;

												ArrayList AL = GetChildrenList(cd);
												for (int j = 0; j < AL.Count; j++)
												{
													//iterate children list
													if (GetClassDefinition(SymbolTableDef).Id !=  ((Belvelio.Dom.TypeDecl)AL[j]).Definition.Id)
													{
														ClassDecl TempClass = null;
														if (AL[j] is InterfaceDecl)
														{
															//Create a ClassDecl from interface
															TempClass = new Belvelio.Dom.ClassDecl();
															TempClass._father = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph))._father;
															TempClass.Definition.Id = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Definition.Id;
															TempClass.Definition.SourceGraph = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Definition.SourceGraph;
															TempClass.Name = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Name;
															TempClass.Definition.Scope = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Definition.Scope;
															TempClass.Scope = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Scope;
														}
														else
														{
															TempClass = (ClassDecl)AL[j];
														}
														Definition defTemp2 = TempClass.Definition.Scope.Lookup(SymbolTableDef.Name);
														if(defTemp2 != null)
														{
															if (defTemp2 is OverloadableDefinition)
															{
																for (int k = 0; k < ((OverloadableDefinition)defTemp2).Definitions.Count; ++k)
																{
																	// Only ids not already present are added, using a
																	// linear scan of Definition_Id. Example: with [5, 9]
																	// and child overloads 9 and 12, only 12 is added,
																	// giving [5, 9, 12].
																	bool bfound = false;
																	for (int y = 0 ; y < SymbolTableDef.Definition_Id.Count; y++)
																	{
																		if (((OverloadableDefinition)defTemp2).Definitions[k].Id == (int)SymbolTableDef.Definition_Id[y])
																		{
																			bfound = true;
																		}
																	}
																	if (!bfound)
																	{
																		SymbolTableDef.AddNewDefinitionID(((OverloadableDefinition)defTemp2).Definitions[k].Id);
																	}
																}
															}
															// Recurses below this child so deeper subtypes
															// contribute as well, whether or not the child's
															// lookup was overloadable.
															Go2Children(TempClass,SymbolTableDef);
														}
													}
												}
											}
										}
									}
									else
									{
										defTemp = null;
									}

									if (ClassDef.SourceGraph is ClassDecl)
									{
										// Accesses through base skip the subtype expansion,
										// because base.X names the parent's own member. The
										// short-circuit order keeps the MemberAccess cast from
										// running on other node types.
										if ( SymbolTableDef == null || SymbolTableDef.SourceGraph == null || !(SymbolTableDef.SourceGraph is MemberAccess) || !(((MemberAccess)SymbolTableDef.SourceGraph).Target is BaseRef))
										{
											defTemp = (Definition)((ClassDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name);
											if (((ClassDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name) != null)
											{
												for (int i = 0; i < ((OverloadableDefinition)defTemp).Definitions.Count; ++i)
												{
													Attributes = (int)((Belvelio.Dom.MemberDecl)((OverloadableDefinition)defTemp).Definitions[i].SourceGraph).Attributes;

													// An overload that is not const, private, final or
													// static can be overridden, so it also takes
													// definitions from subclasses through Go2Children.
													if( (Attributes  & (long)Belvelio.Dom.MemberAttributes.Const) != (long)Belvelio.Dom.MemberAttributes.Const
													&& (Attributes  & (long)Belvelio.Dom.MemberAttributes.Private) != (long)Belvelio.Dom.MemberAttributes.Private
													&& (Attributes  & (long)Belvelio.Dom.MemberAttributes.Final) != (long)Belvelio.Dom.MemberAttributes.Final
													&& (Attributes  & (long)Belvelio.Dom.MemberAttributes.Static) != (long)Belvelio.Dom.MemberAttributes.Static
													)
													{
														Go2Children((ClassDecl)ClassDef.SourceGraph , SymbolTableDef);
													}
												}//for
											}
										}
									}
									else if (ClassDef.SourceGraph is StructDecl)
									{
										defTemp = (Definition)((StructDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name);
										if (((StructDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)defTemp).Definitions.Count; ++i)
											{
												Attributes = (int)((Belvelio.Dom.MemberDecl)((OverloadableDefinition)defTemp).Definitions[i].SourceGraph).Attributes;

												if( (Attributes  & (long)Belvelio.Dom.MemberAttributes.Const) != (long)Belvelio.Dom.MemberAttributes.Const
												   && (Attributes  & (long)Belvelio.Dom.MemberAttributes.Private) != (long)Belvelio.Dom.MemberAttributes.Private
												   )
												{
												}
											}//for
										}
									}
									else if (ClassDef.SourceGraph is InterfaceDecl)
									{
										// Same children walk as in the first interface block; the
										// duplicate scan keeps ids added there from being added
										// twice.
										defTemp = (Definition)((InterfaceDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name);
										if (((InterfaceDecl)ClassDef.SourceGraph).Scope.Lookup(SymbolTableDef.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)defTemp).Definitions.Count; ++i )
											{
												Belvelio.Dom.ClassDecl cd = new Belvelio.Dom.ClassDecl();
												cd._father = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph))._father;
												cd.Definition.Id = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Definition.Id;
												cd.Definition.SourceGraph = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Definition.SourceGraph;
												cd.Name = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Name;
												cd.Definition.Scope = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Definition.Scope;
												cd.Scope = ((Belvelio.Dom.InterfaceDecl)(ClassDef.SourceGraph)).Scope;
												string fulltemp = cd.FullName;

												ArrayList AL = GetChildrenList(cd);
												for (int j = 0; j < AL.Count; j++)
												{
													//iterate children list
													if (GetClassDefinition(SymbolTableDef).Id !=  ((Belvelio.Dom.TypeDecl)AL[j]).Definition.Id)
													{
														ClassDecl TempClass = null;
														if (AL[j] is InterfaceDecl)
														{
															//Create a ClassDecl from interface
															TempClass = new Belvelio.Dom.ClassDecl();
															TempClass._father = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph))._father;
															TempClass.Definition.Id = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Definition.Id;
															TempClass.Definition.SourceGraph = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Definition.SourceGraph;
															TempClass.Name = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Name;
															TempClass.Definition.Scope = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Definition.Scope;
															TempClass.Scope = ((Belvelio.Dom.InterfaceDecl)(((Belvelio.Dom.TypeDecl)AL[j]).Definition.SourceGraph)).Scope;
														}
														else
														{
															TempClass = (ClassDecl)AL[j];
														}
														Definition defTemp2 = TempClass.Definition.Scope.Lookup(SymbolTableDef.Name);
														if(defTemp2 != null)
														{
															if (defTemp2 is OverloadableDefinition)
															{
																for (int k = 0; k < ((OverloadableDefinition)defTemp2).Definitions.Count; ++k)
																{
																	bool bfound = false;
																	for (int y = 0 ; y < SymbolTableDef.Definition_Id.Count; y++)
																	{
																		if (((OverloadableDefinition)defTemp2).Definitions[k].Id == (int)SymbolTableDef.Definition_Id[y])
																		{
																			bfound = true;
																		}
																	}
																	if (!bfound)
																	{
																		SymbolTableDef.AddNewDefinitionID(((OverloadableDefinition)defTemp2).Definitions[k].Id);
																	}
																}
															}
															Go2Children(TempClass,SymbolTableDef);
														}
													}
												}
											}
										}
									}
									else
									{
										defTemp = null;
									}
								}
								//Store de definition_Id del target en el definition
								else if (currSourceGraph == null && SymbolTableDef.SourceGraph != null)
								{
									// Fallback when nothing was found: the access's full name is
									// looked up in the class scope. A hit shares the found
									// Definition_Id list by assignment, not by clone, so both
									// definitions then hold the same ArrayList.
									currSourceGraph = ClassDef.Scope.Lookup(((Belvelio.Dom.CSharpGraph)SymbolTableDef.SourceGraph).FullName);
									if (currSourceGraph != null && currSourceGraph.Definition_Id != null)
									{
										SymbolTableDef.Definition_Id = currSourceGraph.Definition_Id;
									}
									else if(currSourceGraph == null && ClassDef != null)
									{
										// Last resort: candidates with the same first name, taken
										// from AllSymbolsIDByFirstName, are compared by the
										// declaration id of their member-access target.
										ArrayList defID = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[SymbolTableDef.Name];
										object tmpTargetObj = ((MemberAccess)SymbolTableDef.SourceGraph).Target;

										Belvelio.Dom.IDeclaration targetIDecl = tmpTargetObj as Belvelio.Dom.IDeclaration;
										if (targetIDecl != null)
										{
											IDefinition targetIDef = targetIDecl.Definition;

											// Runs only when the target declaration and the name
											// candidates exist and this full name has not already
											// failed once in this pass.
											if (defID != null && targetIDef != null && (HS[SymbolTableDef.FullName] == null))
											{
												bool bSolved = false;
												for (int i = 0; i < defID.Count; ++i)
												{
													int cdid =  (int)defID[i];
													// Only candidates with a higher id than the current
													// symbol are considered.
													if (SymbolTableDef.Id < cdid)
													{
														Definition cdef = (Definition)GeneralAST.AllSymbols[cdid];
														if (cdef != null)
														{
															//CheckTypeAccess
															MemberAccess targetMAD =  cdef.SourceGraph as Belvelio.Dom.MemberAccess;
															if (targetMAD != null)
															{
																//Class or var
																Belvelio.Dom.IDeclaration tmpTarget = targetMAD.Target as Belvelio.Dom.IDeclaration;
																if (tmpTarget != null)
																{
																	IDefinition currIDef =  tmpTarget.Definition;

																	if (currIDef != null && currIDef.Id == targetIDef.Id)
																	{
																		// A candidate whose target has the same declaration
																		// id gives cloned copies of both of its lists.
																		SymbolTableDef.Definition_Id = (ArrayList)cdef.Definition_Id.Clone();
																		SymbolTableDef.Instance_Id = (ArrayList)cdef.Instance_Id.Clone();
																		bSolved = true;
																		// In big projects the first match ends the scan;
																		// otherwise the scan continues and the last match
																		// wins. Example: matches at ids 40 and 55 in defID
																		// order keep 40's lists in big-project mode and 55's
																		// otherwise.
																		if (isBigProject)
																		{
																			break;
																		}
																	}
																}
															}
														}//if
													}//if
												}//for

												if (!bSolved)
												{
													// The failed full name is recorded so later symbols
													// with the same full name skip this scan.
													HS[SymbolTableDef.FullName] = 1;
												}
											}
										}
									}
								}
							}
							#endregion
						}
						else if (SymbolTableDef.SourceGraph is UnknownReference)
						{
							UnknownReference uk = (UnknownReference)(SymbolTableDef.SourceGraph);

							// The enclosing class of the reference's own definition is searched by
							// name for an entry to take instances from.
							Definition LocalRef = GetClassDefinition((Definition)uk.Definition);
							if (LocalRef != null)
							{
								Definition tmpdefLocalRef = LocalRef.Scope.Lookup(SymbolTableDef.Name );
								// Instances are copied only when the found entry's first candidate
								// equals this symbol's first candidate. An empty Definition_Id
								// makes the index throw, and the per-symbol catch logs it.
								if (tmpdefLocalRef != null && (int)tmpdefLocalRef.Definition_Id[0] == (int)SymbolTableDef.Definition_Id[0])
								{
									SymbolTableDef.Instance_Id =  (ArrayList)tmpdefLocalRef.Instance_Id.Clone();
								}
							}

							if (SymbolTableDef.SourceGraph != null)
							{
								Belvelio.Dom.UnknownReference ukDom = SymbolTableDef.SourceGraph as Belvelio.Dom.UnknownReference;
								// When the unknown reference is the method of a call (father
								// MethodRef, grandfather MethodInvokeExpr) inside a class,
								// subclass definitions are added through Go2Children.
								if (ukDom != null && ukDom._father != null 
								    && ukDom._father is Belvelio.Dom.MethodRef
								    && ukDom._father._father != null && ukDom._father._father is Belvelio.Dom.MethodInvokeExpr
								    && ukDom.Class != null
								   )
								{
									if (ukDom.Class is Belvelio.Dom.ClassDecl)
									{
										//It is an unknowRof type method
										Go2Children((Belvelio.Dom.ClassDecl)(((Belvelio.Dom.CSharpGraph)SymbolTableDef.SourceGraph).Class), SymbolTableDef);
									}
								}
							}
						}
					}
					catch(Exception err)
					{
						// Log line format: module, then "->", then the method name, then ": " and
						// the exception text.
						Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + err);
					}
				}//all symbolsSymbol
			}
			catch(Exception err)
			{
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + err);
			}
			// Both catches only log, so this exit trace is written whether or not the pass failed.
			Log.Trace("exit PostResolve1");
		}
		#endregion
	}
}
