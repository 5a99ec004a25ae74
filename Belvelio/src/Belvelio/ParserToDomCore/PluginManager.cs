using System;
using System.Collections.Generic;
using System.IO;

namespace Belvelio.Plugin
{
	/// <summary>The languages whose plugin folders the solutions and projects ask for.</summary>
	public enum SolutionType
	{
		C,
		Java,
		VbNet,
		VB6,
		Script,
		JScript,
		ASP
	}

	/// <summary>
	/// The plugin sources shipped beside the engine (Plugins\&lt;language&gt;\*): a project adds them
	/// to its files, and a compile unit does not list a plugin file among the user's files.
	/// </summary>
	public static class PluginManager
	{
		private static readonly List<string> plugins = new List<string>();

		/// <summary>
		/// The files under startupPath/Plugins/&lt;folder of type&gt; (C's folder is "Cpp"), remembered
		/// as plugins; none when the folder does not exist.
		/// </summary>
		public static List<string> GetPlugins(string startupPath, SolutionType type)
		{
			List<string> result = new List<string>();
			string folder = Path.Combine(Path.Combine(startupPath ?? "", "Plugins"), type == SolutionType.C ? "Cpp" : type.ToString());
			if (Directory.Exists(folder))
			{
				result.AddRange(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
			}
			lock (plugins)
			{
				foreach (string file in result)
				{
					if (!IsExist(file))
						plugins.Add(Path.GetFullPath(file));
				}
			}
			return result;
		}

		/// <summary>Whether fileName is one of the plugin files handed out so far.</summary>
		public static bool IsExist(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return false;
			lock (plugins)
			{
				return plugins.Contains(Path.GetFullPath(fileName));
			}
		}

		public static int CountPlugins()
		{
			lock (plugins)
			{
				return plugins.Count;
			}
		}

		public static void Clear()
		{
			lock (plugins)
			{
				plugins.Clear();
			}
		}
	}
}
