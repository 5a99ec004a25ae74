using System;
using System.Runtime.CompilerServices;

using Nap.Event;

namespace Nap
{
	/// <summary>
	/// This interface presents a defined contract from any given preferences storage
	/// implementation (registry, file,...) and represents one node in a tree of preferences
	/// nodes.  Each leaf, intermediate node, and root represent the same interface.
	/// </summary>
	public interface IPreferencesNode
	{
		/// <summary>
		/// Set a preference value under the specified key at this node.
		/// </summary>
		/// <param name="key">The key of the preference being set.</param>
		[IndexerName("Value")]
		object this[string key] { set; }

		/// <summary>
		/// Returns the absolute path for this node within the preferences tree.
		/// </summary>
		string AbsolutePath { get; }

		/// <summary>
		/// Returns the names of any immediate subnodes that have been set for this node.
		/// Children names will always be of type string.
		/// </summary>
		string[] ChildrenNames { get; }

		/// <summary>
		/// Returns the children nodes (instances of IPreferencesNode)
		/// of this node for any that have been set.
		/// </summary>
		IPreferencesNode[] Children { get; }

		/// <summary>
		/// Returns the preference keys of the preferences at this node
		/// that have been set.
		/// </summary>
		string[] Keys { get; }

		/// <summary>
		/// Returns just the name of this node. (ex. Root's name is "")
		/// Root's name is "".
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Returns the parent of this node.
		/// </summary>
		IPreferencesNode Parent { get; }

		/// <summary>
		/// Returns the root of this preferences tree.
		/// </summary>
		IPreferencesNode Root { get; }

		/// <summary>
		/// Determines if this preferences node is a system root node or not.
		/// </summary>
		bool IsSystemNode { get; }

		/// <summary>
		/// Get the value of the specified preference as a string.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The string from the backing store or <code>def</code>.</returns>
		string GetString(string key, string def);

		/// <summary>
		/// Get the value of the specified preference as a <code>Boolean</code>.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The <code>Boolean</code> from the backing store or <code>def</code>.</returns>
		bool GetBoolean(string key, bool def);

		/// <summary>
		/// Get the value of the specified preference as <code>Byte[]</code>.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The <code>Byte[]</code> from the backing store or <code>def</code>.</returns>
		byte[] GetByteArray(string key, byte[] def);

		/// <summary>
		/// Get the value of the specified preference as a <code>Double</code>.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The <code>Double</code> from the backing store or <code>def</code>.</returns>
		double GetDouble(string key, double def);

		/// <summary>
		/// Get the value of the specified preference as a <code>Single</code>.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The <code>Single</code> from the backing store or <code>def</code>.</returns>
		float GetSingle(string key, float def);

		/// <summary>
		/// Get the value of the specified preference as a <code>Int32</code>.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The <code>Int32</code> from the backing store or <code>def</code>.</returns>
		int GetInt32(string key, int def);

		/// <summary>
		/// Get the value of the specified preference as a <code>Int64</code>.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The <code>Int64</code> from the backing store or <code>def</code>.<br /></returns>
		long GetInt64(string key, long def);

		/// <summary>
		/// Get the value of the specified preference as a <code>Decimal</code>.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The <code>Decimal</code> from the backing store or <code>def</code>.</returns>
		decimal GetDecimal(string key, decimal def);

		/// <summary>
		/// Get the value of the specified serialized preference.
		/// </summary>
		/// <param name="key">The preference key to search for.</param>
		/// <param name="type">The <code>Type</code> of the preference object being stored.</param>
		/// <param name="def">The default value for the preference if the specified key is not in the backing store.</param>
		/// <returns>The serialized object stored in the backing store or <code>def</code>.</returns>
		object GetSerializedObject(string key, Type type, Object def);

		/// <summary>
		/// Remove all the preferences at this node.  This will not effect any subnodes of this node.
		/// </summary>
		void RemoveAllPreferences();

		/// <summary>
		/// Saves all the nodes and their keys to the backing store for this preferences node.
		/// </summary>
		void SynchronizeWithStore();

		/// <summary>
		/// Retrieve the child node for the specified path in the preferences tree.
		/// </summary>
		/// <param name="pathName">The absolute path of the child node.</param>
		IPreferencesNode GetNodeForPath(string pathName);

		/// <summary>
		/// Determine if the specified node exists in the preferences backing store.
		/// </summary>
		/// <param name="pathName">The node to check.</param>
		/// <returns><code>true</code> if the node exists; <code>false</code> otherwise.</returns>
		bool NodeExists(string pathName);

		/// <summary>
		/// Remove the node this preferences node represents and all child nodes recursively.
		/// </summary>
		void RemoveNode();

		/// <summary>
		/// Remove the content of the specified key from this preferences node.
		/// </summary>
		/// <param name="key">The preference key to remove from the node.</param>
		/// <returns><code>true</code> if successful; <code>false</code> otherwise</returns>
		bool RemovePreference(string key);

		/// <summary>
		/// Occurs when a child node is added.
		/// </summary>
		event ChildNodeEventHandler ChildNodeAdded;

		/// <summary>
		/// Occurs when a child node is removed.
		/// </summary>
		event ChildNodeEventHandler ChildNodeRemoved;

		/// <summary>
		/// Occurs when a preference is added or changed.
		/// </summary>
		event PreferenceChangeEventHandler PreferenceChanged;
	}
}
