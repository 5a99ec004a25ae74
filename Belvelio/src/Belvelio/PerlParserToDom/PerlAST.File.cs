using System;
using System.Collections;
using System.Reflection;
using Belvelio.Dom;
using CxGeneral;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// The file-level part of the walker that PLSqlCompileUnit calls to put a file's code into its
	/// file class, and the node kinds the walkers read off PerlAST.
	/// </summary>
	public partial class PerlAST
	{
		/// <summary>Variables left undeclared by the files, with the method or class they were met in.</summary>
		public static ArrayList vars = new ArrayList();
		/// <summary>File name to the namespace made for it; a repeated file name keeps its first entry.</summary>
		public static SortedList namespaceLocations = new SortedList(10);
		/// <summary>View folders (app\views\...) to the number of their controller namespace.</summary>
		public static SortedList viewFolders = new SortedList();
		/// <summary>Files given a namespace so far; negative while a view's types go to the global namespace.</summary>
		public static int nsNum;
		/// <summary>Root the file names are made relative to when hashed into namespace and class names.</summary>
		public string relativeProjectPath = "";

		/// <summary>Logs a failure at tok and hands back the node to continue from (its next sibling).</summary>
		protected PerlAST CatchToken(PerlAST tok, Exception ex, string header)
		{
			Log.Write(header + ex);
			try
			{
				return tok == null ? null : tok.getNextSibling();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The class that holds a file's top-level code, named after the file and the hash of its
		/// relative path. Its scope is left open for the file's members; the compile unit closes it.
		/// </summary>
		protected TypeDecl CreateFileClass(NamespaceDecl containerNamespace, string cleanFileName)
		{
			ClassDecl fileClassDecl = new ClassDecl();
			OpenScope(fileClassDecl);
			fileClassDecl.Name = "CxPerlClass_" + cleanFileName + "_" + FileHelper.GetRelativeFileNameHash(relativeProjectPath, filename);
			fileClassDecl._father = containerNamespace;
			fileClassDecl.LinePragma = new LinePragma(containerNamespace.LinePragma);
			fileClassDecl.Members._father = fileClassDecl;
			AddDefinition(fileClassDecl, fileClassDecl.Name, fileClassDecl);
			containerNamespace.Types.Add(fileClassDecl);
			return fileClassDecl;
		}

		/// <summary>
		/// The file's top-level declarations other than subs become members of the file class: a variable a field, a constant a constant.
		/// </summary>
		protected void GetOutOfClassNonMethods(TypeDecl fileClass, PerlAST tok)
		{
			for (; tok != null; tok = tok.getNextSibling())
			{
				try
				{
					if (tok is PerlFieldNode)
						fileClass.Members.Add((FieldDecl)((PerlFieldNode)tok).GetGraph(fileClass.Members));
					else if (tok is PerlConstantDeclStmt)
						fileClass.Members.Add((ConstantDecl)new PerlConstantNode(tok._tok).GetGraph(fileClass.Members));
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}
		}

		/// <summary>
		/// The non-method declarations among a class's children (outside its member body) become
		/// members of the class, as a file's do of its file class.
		/// </summary>
		protected void GetInClassNonMethods(TypeDecl cls, PerlAST tok)
		{
			GetOutOfClassNonMethods(cls, tok);
		}

		/// <summary>The file's subs become methods of the file class.</summary>
		protected void GetOutOfClassMethods(TypeDecl fileClass, PerlAST tok)
		{
			for (; tok != null; tok = tok.getNextSibling())
			{
				try
				{
					if (tok is PerlMethodNode)
						fileClass.Members.Add((MethodDecl)((PerlMethodNode)tok).GetGraph(fileClass.Members));
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}
		}

		/// <summary>
		/// The passes that follow ResolveSymbols: PostResolve1, then PostResolve2, each in its own try
		/// so a failure in one is logged and the next still runs.
		/// </summary>
		private void PostResolveSymbols()
		{
			try
			{
				PostResolve1();
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
			try
			{
				PostResolve2();
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
		}
	}
}
