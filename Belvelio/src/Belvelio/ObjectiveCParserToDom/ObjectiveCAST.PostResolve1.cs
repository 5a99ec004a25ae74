/*
 * Makes a later pass over every definition in SymbolTable and rewrites where member accesses and
 * unresolved references point. For a member access it finds the type behind the accessed target,
 * looks the member name up in that type's scope, and filters the result by access flags and owning
 * class. It then rewrites Definition_Id and Instance_Id by copying them from the found member, or
 * by walking base types through Go2Fathers and derived or implementing types through Go2Children.
 * Each definition runs in its own try block, so a failure is logged and the loop moves on.
 * Progress is one step per definition, and parentMergeSourceGraph is shared across all iterations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using GARVILIO.CSharp.SymbolTable;
using Belvelio;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	public partial class ObjectiveCAST : IAST
	{
		#region PostResolve1
		/// <summary>
		/// Reads and rewrites the Definition_Id and Instance_Id lists of symbols in place, so later
		/// lookups in the same pass can see ids that earlier iterations already changed.
		/// </summary>
		private void PostResolve1()
		{

			try
			{
				Log.Write("Enter PostResolve1");
				// Scratch holder for access flags, reused by every branch below; each use
				// reassigns it before testing.
				long attribute = 0;
				Definition definion;
				// The stage is sized to SymbolTable.Count because NextStep is called exactly once
				// per definition at the top of the loop.
				Configuration.System_Phase.StartNewStage(SymbolTable.Count);

				// Keyed by definition FullName; a name is set to 1 when a search of later symbols
				// found no match, and any later definition with that name skips the search.
				Hashtable parentMergeSourceGraph = new Hashtable();


				foreach (IDefinition d in SymbolTable)
				{

					definion = (Definition)d;
					try
					{
						// Advanced before any work, so a definition that throws still counts as a
						// step.
						Configuration.System_Phase.NextStep();

						//===================================收集所有 MemberAccess 的定义===================================
						if (definion.SourceGraph is MemberAccess)
						{



							//根据将MemberAccess定义指向去FieldDecl(不有明确类型说明)
							Definition targetDefinition = GetTargetDefinition(definion);


							//======================================将MethodInvokeExpr指向其所有重载方法========================
							if (targetDefinition != null)
							{
								// td is the type definition that owns the member. It comes from
								// targetDefinition.Type when that is set, or else from a single
								// Definition_Id. With zero or several candidate ids the target is
								// ambiguous, and continue skips the definition.
								Definition td;


								//老的方法
								if (targetDefinition.Type != null)
									td = (Definition)GeneralAST.AllSymbols[targetDefinition.Type.Definition.Id];
								//新的方法
								else if (targetDefinition.Definition_Id.Count == 1)
									td = (Definition)GeneralAST.AllSymbols[targetDefinition.Definition_Id[0]];
								else
									continue;


								// First looks in td's own scope. If the name is not there and td
								// is typed by a TypeRef, it looks in that referenced type's scope,
								// for example a variable whose declared type holds the member.
								Definition md = (Definition)td.Scope.Lookup(definion.Name);
								if (md == null && td != null)
								{
									TypeRef tr = td.Type as TypeRef;
									if (tr != null && tr.Definition != null && tr.Definition.Scope != null)
									{
										md = (Definition)tr.Definition.Scope.Lookup(definion.Name);
									}
								}
								//如果没有定义域存在 则md==null
								if (md != null && td.Scope is AssemblyScope == false)
								{
									// For a field-like Declarator inside a MemberDecl that is
									// private or has no access flags (0 is treated as default
									// access), md is kept only when the access goes through this
									// or both sides belong to the same class FullName. A
									// Declarator outside a MemberDecl always drops md.
									if (md.SourceGraph is Declarator)
									{
										Declarator dor = (Declarator)md.SourceGraph;
										if (null != dor
											&& (dor.p_father != null)
											&& (dor.p_father._father is MemberDecl))
										{
											attribute = (int)((MemberDecl)(dor.p_father._father)).Attributes;
											if ((attribute & (long)MemberDeclAttribute.Private) == (int)MemberDeclAttribute.Private
												|| attribute == 0)   //为0是默认下访问权限So解决 Node n=DataBUs;，return n;看不到DataBUs=NULL;设置的问题
											{
												if (!(((Belvelio.Dom.MemberAccess)(definion.SourceGraph)).Target is ThisRef)
													&& ((Belvelio.Dom.CSharpGraph)(md.SourceGraph)).Class != null)
												{ //因前期判断为方法 所子类同名属性符合条件重复添加 如：result.profit = 0;
													string callName = ((Belvelio.Dom.CSharpGraph)(md.SourceGraph)).Class.FullName;
													string mdcallName = ((Belvelio.Dom.CSharpGraph)(definion.SourceGraph)).Class.FullName;
													// Example: result.profit where profit is private in
													// class A but the access is written in class B gives
													// two different FullNames, so md becomes null and
													// the fallback branches below handle it.
													if (callName != mdcallName)
														md = null;
												}
											}
										}
										else
											md = null;
									}
								}

								if (md != null && td.Scope is AssemblyScope == false)
								{

									// Overloaded member: Definition_Id is cleared and rebuilt from
									// the overload set.
									if (md is OverloadableDefinition)
									{
										//情况在这里清空的 添加ID主义
										definion.Definition_Id.Clear();
										// Both branches add the overload id, and the else-if test
										// holds whenever the loop runs, so every overload's id is
										// added. The access test only decides which branch does
										// it. Instance_Id is copied only when md and definion
										// resolve to the same class definition object.
										for (int i = 0; i < ((OverloadableDefinition)md).Definitions.Count; i++)
										{
											attribute = (int)((MemberDecl)((OverloadableDefinition)md).Definitions[i].SourceGraph).Attributes;
											if ((((attribute & (long)MemberDeclAttribute.Private) != (int)MemberDeclAttribute.Private) && ((attribute & (long)MemberDeclAttribute.Protected) != (int)MemberDeclAttribute.Protected))
												|| (GetClassDefinition(definion) != null && GetClassDefinition(md) != null && GetClassDefinition(definion).Id == GetClassDefinition(md).Id))
											{
												definion.AddNewDefinitionID(((OverloadableDefinition)md).Definitions[i].Id);
												if (GetClassDefinition(md) == GetClassDefinition(definion))
												{
													definion.Instance_Id.Clear();
													definion.Instance_Id = (ArrayList)md.Instance_Id.Clone();
												}
											}
											else if (((OverloadableDefinition)md).Definitions.Count > 0)
											{
												definion.AddNewDefinitionID(((OverloadableDefinition)md).Definitions[i].Id);
												if (GetClassDefinition(md) == GetClassDefinition(definion))
												{
													definion.Instance_Id.Clear();
													definion.Instance_Id = (ArrayList)md.Instance_Id.Clone();
												}

											}
										}
										// Keeps the list non-empty. With no overloads, the
										// definition points at itself.
										if (definion.Definition_Id.Count == 0)
											definion.Definition_Id.Add(definion.Id);
									}
									else if (md is Definition)
									{

                                        // Plain member: starts from a clone of md's ids, so later
                                        // edits do not touch md's list.
                                        definion.Definition_Id = (ArrayList)md.Definition_Id.Clone();

										// Walks up the base chain of the accessing class until it
										// reaches md's class. A non-null result means md's class
										// is the accessing class or one of its bases, or the walk
										// stopped on a repeated class. The HashSet stops an
										// inheritance cycle from looping forever.
										HashSet<int> removeDuplicated = new HashSet<int>();
										Definition classdef_definion = GetClassDefinition(definion);
										while (classdef_definion != null && GetClassDefinition(md) != classdef_definion)
										{

											if (removeDuplicated.Contains(classdef_definion.Id))
											{
												break;
											}
											removeDuplicated.Add(classdef_definion.Id);
											classdef_definion = GetBaseClassDefinition(classdef_definion);

										}



										// An access whose target is an UnknownReference is treated
										// as not inherited, so only the static cases below can
										// copy instance ids.
										if ((definion.SourceGraph is MemberAccess) && (((MemberAccess)(definion.SourceGraph)).Target is UnknownReference))
										{
											classdef_definion = null;
										}

										// The member is own or inherited, so its instances are the
										// caller's instances.
										if (classdef_definion != null)
										{
											definion.Instance_Id = (ArrayList)md.Instance_Id.Clone();
										}
										else if ((FieldDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(FieldDecl)) != null && ((int)((FieldDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(FieldDecl))).Attributes & (int)FieldDeclAttribute.Static) == (int)FieldDeclAttribute.Static)
										{
											// A static field shares one set of instances
											// regardless of the access path.
											definion.Instance_Id = (ArrayList)md.Instance_Id.Clone();
										}
										else if ((ConstantDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(ConstantDecl)) != null && ((int)((ConstantDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(ConstantDecl))).Attributes & (int)ConstantDeclAttribute.Static) == (int)ConstantDeclAttribute.Static)
										{
											// Same rule for a static constant.
											definion.Instance_Id = (ArrayList)md.Instance_Id.Clone();
										}
										else if ((PropertyDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(PropertyDecl)) != null && ((PropertyDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(PropertyDecl))).Class != null && ((int)((PropertyDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(PropertyDecl))).Attributes & (int)PropertyDeclAttribute.Static) == (int)PropertyDeclAttribute.Static)
										{
											// A static property fans out to the classes derived
											// from the property's declaring class.
											Go2Children((ClassDecl)((PropertyDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(PropertyDecl))).Class, definion);
										}
										else if ((PropertyDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(PropertyDecl)) != null && ((PropertyDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(PropertyDecl))).Class != null && ((int)((PropertyDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(PropertyDecl))).Attributes & (int)PropertyDeclAttribute.PropertyBackingField) != (int)PropertyDeclAttribute.PropertyBackingField)
										{
											//继承和非继承的相同赋值情况不采用继承的 添加non - inheritance
											ArrayList definitionId1 = (ArrayList)definion.Definition_Id.Clone();
											// A non-static property that is not a backing field:
											// ids are rebuilt from the declaring class's bases. If
											// the walk adds nothing, the saved ids are put back so
											// the access never ends up with an empty list.
											definion.Definition_Id.Clear();
											Go2Fathers(((PropertyDecl)((CSharpGraph)md.SourceGraph).GetAncOfType(typeof(PropertyDecl))).Class, definion);
											if (definion.Definition_Id.Count == 0)
											{
												definion.Definition_Id = definitionId1;
											}
										}

									}
								}
								//不是当前项目根据md ==null然到继承父里向上找的情况 解决 InstanceManager.ThisPageOperEvt(task) 对应的definion.Instance_Id ；java里的方法
								else if (md == null && targetDefinition.SourceGraph is ClassDecl && (definion.SourceGraph is MemberAccess))
								{
									// Member not found and the target is itself a class, as in
									// TypeName.Member. Base types are searched, and the previous
									// ids are restored if nothing is found.
									ArrayList definitionId1 = (ArrayList)definion.Definition_Id.Clone();
									definion.Definition_Id.Clear();

									Go2Fathers((TypeDecl)targetDefinition.SourceGraph, definion);
									if (definion.Definition_Id.Count == 0)
									{
										definion.Definition_Id = definitionId1;
									}



								}//① 解决了静态方法调用的问题看 366 4.26  ② 没有定义  继承方法的调用问题
				
								else if (md == null && targetDefinition.SourceGraph is Declarator
									&& td.SourceGraph is ClassDecl && (definion.SourceGraph is MemberAccess))//解决public ISampleCall CreateSampleCallUtil(){return new XXX();}这样的调用
								{
									// The target is a variable of class type. Bases are searched
									// first, then derived classes, because the variable may hold a
									// subclass instance such as one returned by a factory method.
									ArrayList definitionId1 = (ArrayList)definion.Definition_Id.Clone();
									definion.Definition_Id.Clear();

									Go2Fathers((TypeDecl)(td.SourceGraph), definion);
									if (definion.Definition_Id.Count == 0)
									{
										definion.Definition_Id = definitionId1;
									}

									Go2Children((ClassDecl)td.SourceGraph, definion);



								}
								else if (md == null && targetDefinition.SourceGraph is Declarator
									&& td.SourceGraph is InterfaceDecl && (definion.SourceGraph is MemberAccess))//解决public ISampleCall CreateSampleCallUtil(){return new XXX();}这样的调用
								{//② 没有定义  继承方法的调用问题
									// Variable of interface type: bases are searched first, then
									// the interface is wrapped in a temporary ClassDecl.
									ArrayList definitionId1 = (ArrayList)definion.Definition_Id.Clone();
									definion.Definition_Id.Clear();

									Go2Fathers((TypeDecl)(td.SourceGraph), definion);
									if (definion.Definition_Id.Count == 0)//去父类情况下没有找到
									{
										definion.Definition_Id = definitionId1;
									}
									// The wrapper copies father, id, source graph, name and both
									// scopes so that Go2Children, which takes a ClassDecl, can
									// enumerate the interface's implementers.
									ClassDecl classDecl = new ClassDecl();

									classDecl._father = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph)._father;
									classDecl.Definition.Id = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Definition.Id;
									classDecl.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Definition.SourceGraph;
									classDecl.Name = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Name;
									classDecl.Definition.Scope = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Definition.Scope;
									classDecl.Scope = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Scope;
									Go2Children(classDecl, definion);



								}
								else if (md == null && targetDefinition.SourceGraph is InterfaceDecl
									&& (definion.SourceGraph is MemberAccess))//解决public ISampleCall CreateSampleCallUtil(){return new XXX();}这样的调用

								{//② 没有定义  继承方法的调用问题
									// The target is an interface definition itself; same save,
									// search and restore steps, then an implementer walk through a
									// wrapper.
									ArrayList definitionId1 = (ArrayList)definion.Definition_Id.Clone();
									definion.Definition_Id.Clear();

									Go2Fathers((TypeDecl)(targetDefinition.SourceGraph), definion);
									if (definion.Definition_Id.Count == 0)//去父类情况下没有找到
									{
										definion.Definition_Id = definitionId1;
									}
									ClassDecl classDecl = new ClassDecl();

									classDecl._father = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph)._father;
									classDecl.Definition.Id = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Definition.Id;
									classDecl.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Definition.SourceGraph;
									classDecl.Name = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Name;
									classDecl.Definition.Scope = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Definition.Scope;
									classDecl.Scope = ((InterfaceDecl)((TypeDecl)(td.SourceGraph)).Definition.SourceGraph).Scope;
									Go2Children(classDecl, definion);
								}
								//针对将MethodInvokeExpr指向其所有重载方法方法名叫method.女性翻译外多了几条()()的情况 即去掉MethodInvokeExpr在解析成项目主体内时 判断在方法里的情况

								if (md is OverloadableDefinition == true
									&& !(td.SourceGraph is MemberAccess)
									&& !(td.SourceGraph is Declarator)
									&& !(td.SourceGraph is PropertyDecl))
								{
									// Second stage for overloaded members reached through a type,
									// not through a member access, declarator or property. It adds
									// ids from related types on top of what was set above.
									Definition mdf = null;

									if (td.SourceGraph is ClassDecl)
									{
										// For each overload without bit value 2 set in its
										// attributes that lives in a class other than the
										// accessing one, base types are searched again. The call
										// repeats once per matching overload.
										mdf = (Definition)(((ClassDecl)td.SourceGraph).Scope.Lookup(definion.Name));

										if (mdf != null && ((ClassDecl)td.SourceGraph).Scope.Lookup(definion.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)mdf).Definitions.Count; i++)
											{
												attribute = (int)((MemberDecl)((OverloadableDefinition)mdf).Definitions[i].SourceGraph).Attributes;
												if ((attribute & 2L) != 2L
													&& GetClassDefinition(mdf).Id != GetClassDefinition(definion).Id)
												{ //==("sfd" == s1);  s1; s1.Name ;s1. Father.Name;
													Go2Fathers((TypeDecl)td.SourceGraph, definion);

												}
											}
										}
									}
									else if (td.SourceGraph is StructDecl)
									{

										// Struct targets follow the same per-overload rule as
										// classes.
										mdf = (Definition)(((StructDecl)td.SourceGraph).Scope.Lookup(definion.Name));
										if (mdf != null && ((StructDecl)td.SourceGraph).Scope.Lookup(definion.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)mdf).Definitions.Count; i++)
											{
												attribute = (int)((MemberDecl)((OverloadableDefinition)mdf).Definitions[i].SourceGraph).Attributes;
												if ((attribute & 2L) != 2L)
												{
													if (GetClassDefinition(mdf).Id != GetClassDefinition(definion).Id)
													{//==("sfd" == s1);  s1; s1.Name ;s1. Father.Name;
														Go2Fathers((TypeDecl)td.SourceGraph, definion);

													}
												}

											}
										}
									}
									//针对Default::文件类型翻译出来的东西与Interface分别解析所致
									else if (td.SourceGraph is InterfaceDecl)
									{
										// Interface target: for each overload, the interface is
										// wrapped as a ClassDecl and its implementing types are
										// listed with GetChildrenList.
										mdf = (Definition)(((InterfaceDecl)td.SourceGraph).Scope.Lookup(definion.Name));
										if (((InterfaceDecl)td.SourceGraph).Scope.Lookup(definion.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)mdf).Definitions.Count; i++)
											{
												ClassDecl classDecl = new ClassDecl();

												classDecl._father = ((InterfaceDecl)td.SourceGraph)._father;
												classDecl.Definition.Id = ((InterfaceDecl)td.SourceGraph).Definition.Id;
												classDecl.Definition.SourceGraph = ((InterfaceDecl)td.SourceGraph).Definition.SourceGraph;
												classDecl.Name = ((InterfaceDecl)td.SourceGraph).Name;
												classDecl.Definition.Scope = ((InterfaceDecl)td.SourceGraph).Definition.Scope;
												classDecl.Scope = ((InterfaceDecl)td.SourceGraph).Scope;

												string dd = classDecl.FullName;
												ArrayList list = GetChildrenList(classDecl);
												for (int j = 0; j < list.Count; j++)
												{//与其他地方不同点，米有判断是哪个的 Private

													// The accessing class itself is skipped. Interface
													// children are wrapped the same way so their scopes
													// can be searched like a class.
													if (GetClassDefinition(definion).Id != ((TypeDecl)(list[j])).Definition.Id)
													{
														ClassDecl childClass = null;
														if (list[j] is InterfaceDecl)
														{
															childClass = new ClassDecl();

															childClass._father = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph))._father;
															childClass.Definition.Id = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Definition.Id;
															childClass.Definition.SourceGraph = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Definition.SourceGraph;
															childClass.Name = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Name;
															childClass.Definition.Scope = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Definition.Scope;
															childClass.Scope = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Scope;
														}
														else
															childClass = (ClassDecl)list[j];


														Definition childMemberDef = (Definition)(childClass.Definition.Scope.Lookup(definion.Name));
														if (childMemberDef != null)
														{
															if (childMemberDef is OverloadableDefinition)
															{
																for (int k = 0; k < ((OverloadableDefinition)childMemberDef).Definitions.Count; k++)
																{
																	// Linear scan over Definition_Id. An overload id
																	// from the child is added only if it is not already
																	// present, so repeated passes over the same child
																	// add nothing twice.
																	bool Isfind = false;
																	for (int l = 0; l < definion.Definition_Id.Count; l++)
																	{
																		if (((OverloadableDefinition)childMemberDef).Definitions[k].Id == (int)definion.Definition_Id[l])
																		{
																			Isfind = true;
																			break;
																		}
																	}
																	if (Isfind == false)
																		definion.AddNewDefinitionID(((OverloadableDefinition)childMemberDef).Definitions[k].Id);
																}
															}
															// Recurses from the child so that deeper
															// implementers are merged as well.
															Go2Children(childClass, definion);
														}
													}
												}
											}

										}
									}
									else
										mdf = null;
									//去掉 问题解决
									if (td.SourceGraph is ClassDecl)
									{
										// Class target: unless the access goes through base, each
										// overload carrying any of the four access flags triggers
										// a derived-class walk. base.X calls therefore stay bound
										// to the base member and are not spread to subclasses.
										if (definion == null || definion.SourceGraph == null || (definion.SourceGraph is MemberAccess) == false || (((MemberAccess)(definion.SourceGraph)).Target is BaseRef) == false)
										{
											mdf = (Definition)(((ClassDecl)td.SourceGraph).Scope.Lookup(definion.Name));

											if (((ClassDecl)td.SourceGraph).Scope.Lookup(definion.Name) != null)
											{
												for (int i = 0; i < ((OverloadableDefinition)mdf).Definitions.Count; i++)
												{
													attribute = (int)((MemberDecl)((OverloadableDefinition)mdf).Definitions[i].SourceGraph).Attributes;
													if ((attribute & (long)MemberDeclAttribute.Public) == (long)MemberDeclAttribute.Public
														|| (attribute & (long)MemberDeclAttribute.Protected) == (long)MemberDeclAttribute.Protected
														|| (attribute & (long)MemberDeclAttribute.Internal) == (long)MemberDeclAttribute.Internal
														|| (attribute & (long)MemberDeclAttribute.Private) == (long)MemberDeclAttribute.Private)
													{
														Go2Children((ClassDecl)td.SourceGraph, definion);

													}
												}
											}
										}
									}
									else if (td.SourceGraph is StructDecl)
									{
										mdf = (Definition)(((StructDecl)td.SourceGraph).Scope.Lookup(definion.Name));
										if (((StructDecl)td.SourceGraph).Scope.Lookup(definion.Name) != null)
										{
											for (int i = 0; i < ((OverloadableDefinition)mdf).Definitions.Count; i++)
											{
												attribute = (int)((MemberDecl)((OverloadableDefinition)mdf).Definitions[i].SourceGraph).Attributes;
												if ((attribute & (long)MemberDeclAttribute.Public) != (long)MemberDeclAttribute.Public
													&& (attribute & (long)MemberDeclAttribute.Protected) != (long)MemberDeclAttribute.Protected)
												{
												}
											}
										}
									}
									else if (td.SourceGraph is InterfaceDecl)
									{
										// Interface target: the implementer walk is repeated, and
										// the id scan again prevents duplicates from this loop.
										mdf = (Definition)(((InterfaceDecl)td.SourceGraph).Scope.Lookup(definion.Name));
										if (((InterfaceDecl)td.SourceGraph).Scope.Lookup(definion.Name) != null)
										{

											for (int i = 0; i < ((OverloadableDefinition)mdf).Definitions.Count; i++)
											{
												ClassDecl classDecl = new ClassDecl();

												classDecl._father = ((InterfaceDecl)td.SourceGraph)._father;
												classDecl.Definition.Id = ((InterfaceDecl)td.SourceGraph).Definition.Id;
												classDecl.Definition.SourceGraph = ((InterfaceDecl)td.SourceGraph).Definition.SourceGraph;
												classDecl.Name = ((InterfaceDecl)td.SourceGraph).Name;
												classDecl.Definition.Scope = ((InterfaceDecl)td.SourceGraph).Definition.Scope;
												classDecl.Scope = ((InterfaceDecl)td.SourceGraph).Scope;

												string dd = classDecl.FullName;
												ArrayList list = GetChildrenList(classDecl);
												for (int j = 0; j < list.Count; j++)
												{
													if (GetClassDefinition(definion).Id != ((TypeDecl)(list[j])).Definition.Id)
													{

														ClassDecl childClass = null;
														if (list[j] is InterfaceDecl)
														{
															childClass = new ClassDecl();

															childClass._father = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph))._father;
															childClass.Definition.Id = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Definition.Id;
															childClass.Definition.SourceGraph = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Definition.SourceGraph;
															childClass.Name = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Name;
															childClass.Definition.Scope = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Definition.Scope;
															childClass.Scope = ((InterfaceDecl)(((TypeDecl)(list[j])).Definition.SourceGraph)).Scope;
														}
														else
															childClass = (ClassDecl)list[j];


														Definition childMemberDef = (Definition)(childClass.Definition.Scope.Lookup(definion.Name));
														if (childMemberDef != null)
														{
															if (childMemberDef is OverloadableDefinition)
															{
																for (int k = 0; k < ((OverloadableDefinition)childMemberDef).Definitions.Count; k++)
																{
																	bool Isfind = false;
																	for (int l = 0; l < definion.Definition_Id.Count; l++)
																	{
																		if (((OverloadableDefinition)childMemberDef).Definitions[k].Id == (int)definion.Definition_Id[l])
																		{
																			Isfind = true;
																			break;
																		}
																	}
																	if (Isfind == false)
																		definion.AddNewDefinitionID(((OverloadableDefinition)childMemberDef).Definitions[k].Id);
																}
															}
															Go2Children(childClass, definion);
														}
													}
												}
											}
										}
									}
									else
										mdf = null;

								}
								else if (md == null && definion.SourceGraph != null)
								{

									// Fallback when no member was found: the access's own full
									// name is looked up in td's scope, and that entry's ids are
									// used if it exists.
									Definition mdf = (Definition)td.Scope.Lookup(((CSharpGraph)definion.SourceGraph).FullName);
									if (mdf != null && mdf.Definition_Id != null)
									{
										definion.Definition_Id = mdf.Definition_Id;
									}
									else if (mdf == null && td != null)
									{
										// All symbol ids that share this definition's first name;
										// null when the name was never recorded.
										ArrayList list1 = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[definion.Name];

										MemberAccess ma = (MemberAccess)definion.SourceGraph;
										// Only accesses whose target is a declaration can be
										// matched, because matching compares the target's
										// definition id.
										IDeclaration id = ma.Target as IDeclaration;
										if (id != null)
										{
											var magph = id.Definition;
											if (list1 != null && magph != null && parentMergeSourceGraph[definion.FullName]==null)
											{
												bool findParentSG = false;


												// Only symbols with a larger id than the current one
												// are checked. With ids 3, 8 and 12 and a current id
												// of 5, only 8 and 12 are compared. Without
												// isBigProject the loop keeps going, so the last
												// match wins; with it, the first match is kept.
												for (int i = 0; i < list1.Count; i++)
												{

													int symbolId = (int)(list1[i]);
													if (definion.Id < symbolId)
													{
														Definition md1 = (Definition)(GeneralAST.AllSymbols[symbolId]);
														if(md1 !=null)
														{
															if (md1.SourceGraph is MemberAccess)
															{
																MemberAccess ma1 = (MemberAccess)md1.SourceGraph;
																IDeclaration id1 = ma1.Target as IDeclaration;
																if (id1 != null)
																{
																	var magph1 = id1.Definition;
																	if (magph1 != null && magph1.Id == magph.Id)
																	{
																		// A matching access on the same target declaration
																		// donates both its Definition_Id and Instance_Id.
																		definion.Definition_Id = md1.Definition_Id;

																		definion.Instance_Id = md1.Instance_Id;
																		findParentSG = true;
																		if (isBigProject){break;}

																	}
																}
															}
														}
													}
												}

												//为了解决1到3个标识符之间的解析，如SonA.aa = "23"{aa的定义域会变成class father()},但标识符SonA的定义域在翻译中出现在aa之前
												//【解析中SonA是不会找到定义域的，这样的情况下定会有aa = "23"，会出现aa的定义会指向class father{aa,}的标识符】
												if (findParentSG == false)
													parentMergeSourceGraph[definion.FullName] =1;
											}


										}
									}
								}

							}
						}
						else if (definion.SourceGraph is UnknownReference)//判断输出missing的方法是否在定义准确类型的方法定义体内
						{
							// Unresolved reference: the member name is looked up in the class
							// holding the reference's definition. When the first ids agree, that
							// member's instances are copied. Both lists must be non-empty,
							// otherwise the indexing throws and the catch logs it.
							UnknownReference ff = (UnknownReference)definion.SourceGraph;
							Definition definition1 = GetClassDefinition((Definition)ff.Definition);
							if (null != definition1)
							{
								Definition classMethod = (Definition)definition1.Scope.Lookup(definion.Name);
								if (classMethod != null)
								{
									if ((int)classMethod.Definition_Id[0] == (int)definion.Definition_Id[0])
									{
										definion.Instance_Id = (ArrayList)classMethod.Instance_Id.Clone();
									}
								}


							}
							// When the unknown reference is the method part of an invocation
							// inside a class, the call also fans out to derived classes through
							// Go2Children.
							if (definion.SourceGraph != null)
							{
								if (definion.SourceGraph is UnknownReference)
								{
									if ((definion.SourceGraph as UnknownReference)._father != null)
									{
										if ((definion.SourceGraph as UnknownReference)._father is Belvelio.Dom.MethodRef)
										{
											if ((definion.SourceGraph as UnknownReference)._father._father != null)
											{
												if ((definion.SourceGraph as UnknownReference)._father._father is Belvelio.Dom.MethodInvokeExpr)
												{
													if ((definion.SourceGraph as UnknownReference).Class != null && ((definion.SourceGraph as UnknownReference).Class is ClassDecl))
													{
														Go2Children((ClassDecl)((CSharpGraph)definion.SourceGraph).Class, definion);
													}

												}
											}
										}
									}
								}
							}


						}

					}
					catch (Exception c)
					{

						// Logs module, method name and the exception, then continues with the next
						// definition, so one bad symbol does not stop the pass.
						Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + c);
					}
				}


			}
			catch (Exception c)
			{

				// Catches failures outside the per-definition block, such as stage setup or
				// enumerating SymbolTable.
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + c);
			}
			finally
			{
				// Runs on every exit path, so enter and exit log lines always appear in pairs.
				Log.Write("Wxit PostResolve1");
			}
		}
		#endregion
	}
}
