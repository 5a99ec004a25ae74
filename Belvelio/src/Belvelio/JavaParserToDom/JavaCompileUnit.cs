using System.IO;
using System.Reflection;
using Belvelio.Dom;

namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// One parsed Java file: its package, imports and types, added to the compile unit all files of a run share.
	/// </summary>
	public class JavaCompileUnit : JavaAST, Belvelio.ParserToDom.ICompileUnit, Belvelio.ParserToDom.IAST
	{
		public static CompileUnit static_cu = new CompileUnit();
		public static long num_of_methods = 0;

		public JavaCompileUnit(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			if (!((bool)Configuration.CxLicense["Audit"]) && !((bool)Configuration.CxLicense["Wizard"]) && !((bool)Configuration.CxLicense["Console"]))
			{
				System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				System.Environment.Exit(-1);
			}
			return GetGraph(static_cu, father);
		}

		public CompileUnit GetGraph(CompileUnit graph, CSharpGraph father)
		{
			if (!((bool)Configuration.CxLicense["Audit"]) && !((bool)Configuration.CxLicense["Wizard"]) && !((bool)Configuration.CxLicense["Console"]))
			{
				System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				System.Environment.Exit(-1);
			}
			try
			{
				base.GetGraph(graph, father);
				OpenScope(graph);
				graph.FileName.Add(FileName);
				graph.Name.Add(Path.GetFileName(FileName).Replace(".", "_"));
				NamespaceDecl ns = null;
				for (JavaAST child = getFirstChild(); child != null; child = child.getNextSibling())
				{
					try
					{
						if (child is JavaUsingNode)
						{
							// Imports belong to the file's package once it is known, else to the unit.
							Import imp = (Import)child.GetGraph(graph);
							if (ns != null)
								ns.Imports.Add(imp);
							else
								graph.Imports.Add(imp);
						}
						else if (child is JavaNamespaceNode)
						{
							ns = GetNamespace(graph, ((NamespaceDecl)child.GetGraph(graph)).Name);
						}
						else if (child is JavaTypeNode)
						{
							// A type outside any package goes into "DefaultNamespace".
							if (ns == null)
								ns = GetNamespace(graph, "DefaultNamespace");
							ns.Types.Add((TypeDecl)child.GetGraph(ns));
						}
					}
					catch (System.Exception e)
					{
						Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
				CloseScope();
			}
			catch (System.Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return graph;
		}

		/// <summary>The unit's namespace of that name, added on first use, so the files of one package share it.</summary>
		private NamespaceDecl GetNamespace(CompileUnit graph, string name)
		{
			foreach (NamespaceDecl existing in graph.Namespaces)
			{
				if (existing.Name == name)
					return existing;
			}
			NamespaceDecl ns = new NamespaceDecl();
			ns.Name = name;
			ns._father = graph;
			graph.Namespaces.Add(ref ns);
			return ns;
		}
	}
}
