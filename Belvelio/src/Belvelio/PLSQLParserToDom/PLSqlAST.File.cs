using System;
using System.Collections;
using System.Reflection;
using Belvelio.Dom;
using CxGeneral;

namespace Belvelio.PLSQLParserToDom
{
	/// <summary>Names the PL/SQL walker gives the containers it creates.</summary>
	public class PLSqlConst
	{
		public static string DEFAULT_NAMESPACE = "DefaultNamespace";
	}

	/// <summary>
	/// The file-level part of the walker that PLSqlCompileUnit calls to put a file's code into its
	/// file class, and the node kinds the walkers read off PLSqlAST.
	/// </summary>
	public partial class PLSqlAST
	{
		public const int STATEMENTS = PLSqlTokenTypes.SLIST;
		public const int ID = PLSqlTokenTypes.IDENT;
		public const int TYPE_REF = PLSqlTokenTypes.TYPE;
		public const int VARIABLE_DECLARATION = PLSqlTokenTypes.VARIABLE_DEF;
		public const int CATCH_STATEMENT = PLSqlTokenTypes.CATCH;
		public const int EXIT_LABEL = PLSqlTokenTypes.EXIT_LABEL;
		public const int COMMENT = PLSqlTokenTypes.COMMENT;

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
		private bool isBigProject = false;

		/// <summary>Logs a failure at tok and hands back the node to continue from (its next sibling).</summary>
		protected PLSqlAST CatchToken(PLSqlAST tok, Exception ex, string header)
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
		protected ClassDecl CreateFileClass(NamespaceDecl containerNamespace, string cleanFileName)
		{
			ClassDecl fileClassDecl = new ClassDecl();
			OpenScope(fileClassDecl);
			fileClassDecl.Name = "CxPLSqlClass_" + cleanFileName + "_" + FileHelper.GetRelativeFileNameHash(relativeProjectPath, filename);
			fileClassDecl._father = containerNamespace;
			fileClassDecl.LinePragma = new LinePragma(containerNamespace.LinePragma);
			fileClassDecl.Members._father = fileClassDecl;
			AddDefinition(fileClassDecl, fileClassDecl.Name, fileClassDecl);
			containerNamespace.Types.Add(fileClassDecl);
			return fileClassDecl;
		}

		/// <summary>
		/// The file's top-level declarations other than procedures and functions become members of
		/// the file class: a variable a field, a constant a constant.
		/// </summary>
		protected void GetOutOfClassNonMethods(ClassDecl fileClass, PLSqlAST tok)
		{
			for (; tok != null; tok = tok.getNextSibling())
			{
				try
				{
					if (tok is PLSqlFieldNode)
						fileClass.Members.Add((FieldDecl)((PLSqlFieldNode)tok).GetGraph(fileClass.Members));
					else if (tok is PLSqlConstantDeclStmt)
						fileClass.Members.Add((ConstantDecl)new PLSqlConstantNode(tok._tok).GetGraph(fileClass.Members));
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}
		}

		/// <summary>The file's procedures and functions become methods of the file class.</summary>
		protected void GetOutOfClassMethods(ClassDecl fileClass, PLSqlAST tok)
		{
			for (; tok != null; tok = tok.getNextSibling())
			{
				try
				{
					if (tok is PLSqlMethodNode)
						fileClass.Members.Add((MethodDecl)((PLSqlMethodNode)tok).GetGraph(fileClass.Members));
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
