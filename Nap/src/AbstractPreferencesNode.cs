namespace Nap
{
	using System;
	using System.Collections;
	using System.Xml.Serialization;
	using Nap.Event;

	/// <summary>
	/// An abstract base class for Preferences API nodes.
	/// </summary>
	public abstract class AbstractPreferencesNode : IPreferencesNode
	{
		/// <summary>
		/// The forward slash used as a path separator.
		/// </summary>
		protected const string PathSeparator = "/";

		/// <summary>
		/// The forward slash character used as a path separator character.
		/// </summary>
		protected const char PathSeparatorChar = '/';

		/// <summary>
		/// A reference to the parent of this node.
		/// </summary>
		protected readonly AbstractPreferencesNode parent;

		/// <summary>
		/// A reference to the root of this node's subtree.
		/// </summary>
		protected readonly AbstractPreferencesNode root;

		/// <summary>
		/// A flag that indicates whether this node belongs to the system-wide tree.
		/// </summary>
		protected readonly bool isSystemNode;

		/// <summary>
		/// The name of this node.
		/// </summary>
		protected readonly string name;

		/// <summary>
		/// The forward-slash separated concatenation of names leading from the
		/// root node to this node. The path is a single forward slash in the case of the root node.
		/// </summary>
		protected readonly string absolutePath;

		/// <summary>
		/// The collection of child nodes. It is a hash table keyed by child name.
		/// </summary>
		protected readonly Hashtable children;

		/// <summary>
		/// A flag indicating whether this node has been removed.
		/// </summary>
		private bool hasBeenRemoved;

		/// <summary>
		/// ChildNodeAdded event.
		/// </summary>
		private ChildNodeEventHandler childNodeAdded;

		/// <summary>
		/// ChildNodeRemoved event.
		/// </summary>
		private ChildNodeEventHandler childNodeRemoved;

		/// <summary>
		/// PreferenceChanged event.
		/// </summary>
		private PreferenceChangeEventHandler preferenceChanged;

		/// <summary>
		/// Gets the text value associated with the given key from backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The value for the key.</returns>
		protected abstract string StorageGetText(string key);

		/// <summary>
		/// Gets the binary data associated with the given key from the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The binary data.</returns>
		protected abstract byte[] StorageGetBinary(string key);

		/// <summary>
		/// Gets the object associated with the given key from the backing store and deserializes
		/// it so that it can rebuild the object.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="serializer">The XmlSerializer.</param>
		/// <returns>The object.</returns>
		protected abstract object StorageGetSerializedObject(string key, XmlSerializer serializer);

		/// <summary>
		/// Puts the text value with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The text value.</param>
		protected abstract void StoragePutText(string key, string val);

		/// <summary>
		/// Puts the binary value with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The binary value.</param>
		protected abstract void StoragePutBinary(string key, byte[] val);

		/// <summary>
		/// Puts the serializable object with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The serializable object.</param>
		protected abstract void StoragePutSerializableObject(string key, object val);

		/// <summary>
		/// Removes all preferences from the node in the backing store.
		/// </summary>
		protected abstract void StorageRemoveAllPreferencesFromNode();

		/// <summary>
		/// Gets a child node for the given childNodeName from the backing store.
		/// </summary>
		/// <param name="childNodeName">The child node name.</param>
		/// <returns>The child node.</returns>
		protected abstract IPreferencesNode StorageGetChildNodeForPath(string childNodeName);

		/// <summary>
		/// Synchronizes the node with the backing store.
		/// </summary>
		protected abstract void StorageSynchronize();

		/// <summary>
		/// Removes the node from the backing store.
		/// </summary>
		protected abstract void StorageRemoveNode();

		/// <summary>
		/// Gets the keys available under the node.
		/// </summary>
		/// <returns>The keys.</returns>
		protected abstract string[] StorageKeys();
		
		/// <summary>
		/// Removes the preference from the node in the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns><see langword="true"/>if the preference was removed, <see langword="false"/>otherwise.</returns>
		protected abstract bool StorageRemovePreferenceFromNode(string key);

		/// <summary>
		/// Creates a new preferences node.
		/// </summary>
		/// <remarks>
		/// A node gets created but it is not persisted into the underlying storage because
		/// it does not have any data associated with it yet.
		/// </remarks>
		/// <param name="parent">The parent node.</param>
		/// <param name="name">The name of the new node.</param>
		/// <param name="isSystemNode">Whether it is a node in the system preferences tree.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="name"/> is a null reference.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// This is node is a root node and <paramref name="name"/>is not empty
		/// -or-
		/// This node is a non-root node and <paramref name="name"/> is empty.
		/// </exception>
		protected AbstractPreferencesNode(
			AbstractPreferencesNode parent,
			string name,
			bool isSystemNode)
		{
			// A null name is rejected before the root check, so both branches below can call
			// Equals on it safely.
			if (name == null)
			{
				throw new ArgumentNullException("name", "Argument name cannot be null");
			}

			// A null parent marks a root: it must have the empty name, points its root at itself
			// and has the path "/".
			if (parent == null)
			{
				if (!name.Equals(string.Empty))
				{
					throw new ArgumentException(
						"Root node has to have empty string as its name.",
						"name");
				}

				this.root = this;
				this.absolutePath = PathSeparator;
			}
			else
			{
				if (name.Equals(string.Empty))
				{
					throw new ArgumentException(
						"Non-root node cannot have an empty string as its name.",
						"name");
				}

				// Children of the root skip the extra separator because the root path already ends
				// in "/"; a child "a" of the root gets "/a" and its child "b" gets "/a/b".
				this.root = parent.root;
				if (parent == this.root)
				{
					this.absolutePath = parent.absolutePath + name;
				}
				else
				{
					this.absolutePath = parent.absolutePath + PathSeparator + name;
				}

				// The node registers itself in its parent's table before its own fields are set,
				// so the parent can reach it while later fields (children, parent, name) are still
				// null; nothing here reads them yet.
				parent.children[name] = this;
			}

			this.isSystemNode = isSystemNode;
			// Child names are compared without regard to case, so "Editor" and "editor" name the
			// same child and a second registration under either replaces the first.
			this.children = new Hashtable(
				CaseInsensitiveHashCodeProvider.Default,
				CaseInsensitiveComparer.Default);
			this.parent = parent;
			this.name = name;
		}

		#region IPreferencesNode interface implementation

		/// <summary>
		/// Gets the absolute path.
		/// </summary>
		/// <value>The absolute path.</value>
		string IPreferencesNode.AbsolutePath
		{
			get
			{
				return this.absolutePath;
			}
		}

		/// <summary>
		/// Gets the children names.
		/// </summary>
		/// <value>An array of child names.</value>
		string[] IPreferencesNode.ChildrenNames
		{
			get
			{
				if (hasBeenRemoved)
				{
					throw new InvalidOperationException("This node has been removed.");
				}

				// Names are returned sorted without regard to case; the order of the hash table
				// itself is not stable.
				ArrayList keyCollection = new ArrayList(children.Keys);
				string[] names = (string[])keyCollection.ToArray(typeof(string));
				Array.Sort(names, CaseInsensitiveComparer.Default);

				return names;
			}
		}

		/// <summary>
		/// Gets the children.
		/// </summary>
		/// <value>The child nodes.</value>
		IPreferencesNode[] IPreferencesNode.Children
		{
			get
			{
				if (hasBeenRemoved)
				{
					throw new InvalidOperationException("This node has been removed.");
				}

				// The returned array is a snapshot, so adding or removing children afterwards does
				// not change it.
				int size = this.children.Values.Count;
				IPreferencesNode[] childrenArray = new IPreferencesNode[size];
				this.children.Values.CopyTo(childrenArray, 0);

				return childrenArray;
			}
		}

		/// <summary>
		/// Remove all preferences from this node.
		/// </summary>
		void IPreferencesNode.RemoveAllPreferences()
		{
			if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}

			try
			{
				StorageRemoveAllPreferencesFromNode();
			}
			catch (Exception e)
			{
				// Any storage failure is wrapped so callers only have to handle
				// PreferencesStorageException.
				throw new
					PreferencesStorageException(
					"Exception raised while removing all preferences from node: "
					+ name,
					e);
			}
		}

		/// <summary>
		/// Gets the root.
		/// </summary>
		/// <value>The root.</value>
		IPreferencesNode IPreferencesNode.Root
		{
			get
			{
				return root;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is system node.
		/// </summary>
		/// <value><c>true</c> if this instance is system node; otherwise, <c>false</c>.</value>
		bool IPreferencesNode.IsSystemNode
		{
			get
			{
				return isSystemNode;
			}
		}

		/// <summary>
		/// Splits the absolutePath absolute or relative absolutePath name into a sequence of
		/// simple node names.
		/// </summary>
		/// <param name="pathName">The absolute or relative absolutePath name.</param>
		/// <param name="names">The list of simple node names.</param>
		/// <returns>The starting node for the traversal.</returns>
		/// <exception cref="ArgumentException">
		/// <paramref name="pathName"/>contains consecutive slashes.
		/// </exception>
		private AbstractPreferencesNode splitPathAndReturnStartingNode(
			string pathName,
			out IList names)
		{
			// Decide the starting node for node traversal.
			AbstractPreferencesNode startingNode = this;

			// Split processing is slightly different for absolute and relative paths.
			names = new ArrayList(pathName.Split(AbstractPreferencesNode.PathSeparatorChar));

			int index;
			int length;
			for (
				index = 0, length = names.Count;
				index < length;
				index++)
			{
				// An empty token anywhere after the first means "//" or a trailing "/", both
				// rejected; a single "/" splits into two empty tokens and so is rejected too.
				if (names[index].Equals(string.Empty))
				{
					if (index == 0)
					{
						startingNode = root;
					}
					else
					{
						throw new
							ArgumentException(
							"pathName contains consecutive slashes: "
							+ pathName,
							"pathName");
					}
				}
			}

			// The leading empty token is dropped so only real node names remain to be walked.
			if (((string)names[0]).Equals(string.Empty))
			{
				names.RemoveAt(0);
			}

			return startingNode;
		}

		/// <summary>
		/// Gets the node for path.
		/// </summary>
		/// <param name="pathName">Name of the path.</param>
		/// <returns>The node corresponding to <paramref name="pathName"/>.</returns>
		IPreferencesNode IPreferencesNode.GetNodeForPath(string pathName)
		{
			if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}

			try
			{
				// The list to hold hierarchically represented argument absolutePath tokens.
				IList names;

				// Decide the starting node for node traversal and populate simple
				// node names.
				AbstractPreferencesNode startingNode = splitPathAndReturnStartingNode(pathName, out names);

				// Traverse down the node hierarchy recursively and create any nodes
				// that do not exist yet and return the final node down the hierarchy.
				return GetNodeRecursive(startingNode, names);
			}
			catch (ArgumentException ae)
			{
				// Argument errors are rethrown as they are rather than wrapped as storage errors,
				// so bad paths stay distinguishable from storage failures.
				throw ae;
			}
			catch (Exception e)
			{
				throw new PreferencesStorageException("Exception raised while trying to create node for: " + pathName, e);
			}
		}

		/// <summary>
		/// Starting at the startingNode, recursively follow the names through the node hierarchy.
		/// </summary>
		/// <param name="startingNode">The starting node.</param>
		/// <param name="names">The names.</param>
		/// <returns>The final node.</returns>
		private AbstractPreferencesNode GetNodeRecursive(
			AbstractPreferencesNode startingNode,
			IList names)
		{
			if (names.Count > 0)
			{
				// Get the node name at the head of the list
				string nodeName = (string)names[0];

				// See if a node with the name at the head of the list already
				// exists under the starting node.
				AbstractPreferencesNode existingNode = (AbstractPreferencesNode)startingNode.children[nodeName];

				// Missing nodes are created on the way down, so asking for a path always yields a
				// node and may create the backing directory or subkey as a side effect.
				if (existingNode == null)
				{
					// Create a node specific to the underlying storage type under this node.
					existingNode = (AbstractPreferencesNode)startingNode.StorageGetChildNodeForPath(nodeName);
					startingNode.children[nodeName] = existingNode;

					// Raise child node added event.
					ChildNodeEventArgs childNodeEventArgs = new ChildNodeEventArgs(existingNode);
					// The added event is raised on the node that started the lookup, not on the
					// new node's direct parent.
					this.OnChildNodeAdded(childNodeEventArgs);
				}

				// The node at the head of the list is the new starting node for the next
				// round of node creation/seeking.
				startingNode = existingNode;

				// The list holding node names should shrink by one for the
				// new iteration of traversal.
				names.RemoveAt(0);

				// Start a new iteration of traversal using the new starting node and the
				// new node names.
				return startingNode.GetNodeRecursive(startingNode, names);
			}

			return this;
		}

		/// <summary>
		/// Determines whether the node for the specified path name exists.
		/// </summary>
		/// <param name="pathName">Name of the path.</param>
		/// <returns>
		/// 	<c>true</c> if the node for the specified path name exists; otherwise, <c>false</c>.
		///</returns>
		bool IPreferencesNode.NodeExists(string pathName)
		{
			// "/" always exists and "" means this node itself, so neither needs the removed check
			// or a walk.
			if (pathName.Equals(PathSeparator))
			{
				return true;
			}
			else if (pathName.Equals(string.Empty))
			{
				return !hasBeenRemoved;
			}
			else if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}

			// Split properly the absolutePath to get the simple node names.
			IList names;
			AbstractPreferencesNode startingNode = splitPathAndReturnStartingNode(pathName, out names);

			// Walk down the hierarchy and check each hop to make sure it exists.
			bool nodeExists = true;
			// Unlike GetNodeForPath, this walk only reads the child tables and never creates nodes
			// or touches storage.
			foreach (string nodeName in names)
			{
				startingNode = (AbstractPreferencesNode)startingNode.children[nodeName];
				if (startingNode == null)
				{
					nodeExists = false;
					break;
				}
			}

			return nodeExists;
		}

		/// <summary>
		/// Synchronizes the node with the backing store.
		/// </summary>
		void IPreferencesNode.SynchronizeWithStore()
		{
			try
			{
				this.SynchronizeRecursive();
			}
			catch (Exception e)
			{
				throw new PreferencesStorageException("Exception raised while synchronizing with the backing storage", e);
			}
		}

		/// <summary>
		/// Synchronizes the node with the backing store recursively.
		/// </summary>
		private void SynchronizeRecursive()
		{
			if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}

			// Children are flushed before their parent, so the deepest nodes reach the store
			// first.
			foreach (AbstractPreferencesNode child in children.Values)
			{
				child.SynchronizeRecursive();
			}

			this.StorageSynchronize();
		}

		/// <summary>
		/// Removes the node.
		/// </summary>
		void IPreferencesNode.RemoveNode()
		{
			try
			{
				// The root check happens inside the try, so its InvalidOperationException also
				// reaches the caller wrapped as a storage exception.
				if (this == root)
				{
					throw new InvalidOperationException(
						"Cannot remove a root node.");
				}

				// The subtree is torn down first and only then is this node unlinked from its
				// parent, because RemoveSubtree still needs the parent to raise its event.
				this.RemoveSubtree();

				// Remove this node from the parent node's collection of child nodes.
				this.parent.children.Remove(this.name);
			}
			catch (Exception e)
			{
				throw new
					PreferencesStorageException(
					"Exception raised while removing node: "
					+ name,
					e);
			}
		}

		/// <summary>
		/// Removes the subtree rooted at this node.
		/// </summary>
		private void RemoveSubtree()
		{ 
			if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}

			// Children are removed depth first, each deleting its own storage and notifying its
			// own parent before this node does the same.
			foreach (AbstractPreferencesNode child in children.Values)
			{
				child.RemoveSubtree();
			}

			// Clear out the collection of child nodes.
			children.Clear();

			// Remove this node from the underlying storage.
			this.StorageRemoveNode();
			
			// The flag is set only after storage removal succeeds, so a failed delete leaves the
			// node usable.
			hasBeenRemoved = true;

			// Raise child node removed event.
			ChildNodeEventArgs childNodeEventArgs = new ChildNodeEventArgs(this);
			this.parent.OnChildNodeRemoved(childNodeEventArgs);
		}

		/// <summary>
		/// Gets the keys.
		/// </summary>
		/// <value>An array of keys available in this node.</value>
		string[] IPreferencesNode.Keys
		{
			get
			{
				if (hasBeenRemoved)
				{
					throw new InvalidOperationException("This node has been removed.");
				}

				try
				{
					string[] keys = StorageKeys();
					// Keys come back sorted without regard to case, matching the order used for
					// child names.
					Array.Sort(keys, CaseInsensitiveComparer.Default);

					return keys;
				}
				catch (Exception e)
				{
					throw new
						PreferencesStorageException(
						"Exception raised while getting keys under this node: "
						+ name,
						e);
				}
			}
		}

		/// <summary>
		/// Gets the node name.
		/// </summary>
		/// <value>The name.</value>
		string IPreferencesNode.Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Gets the parent.
		/// </summary>
		/// <value>The parent.</value>
		IPreferencesNode IPreferencesNode.Parent
		{
			get
			{
				return this.parent;
			}
		}

		/// <summary>
		/// Removes a preference under this node.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns><see langword="true"/>if the preference was removed, <see langword="false"/>otherwise.</returns>
		bool IPreferencesNode.RemovePreference(string key)
		{
			if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}

			try
			{
				bool result = StorageRemovePreferenceFromNode(key);

				// Raise preference changed event.
				PreferenceChangeEventArgs preferenceChangeEventArgs =
					new PreferenceChangeEventArgs(key, null);
				this.OnPreferenceChanged(preferenceChangeEventArgs);

				return result;
			}
			catch (Exception e)
			{
				throw new
					PreferencesStorageException(
					"Exception raised while removing key: "
					+ key
					+ " from node: "
					+ name,
					e);
			}
		}

		/// <summary>
		/// Gets the boolean value for the given key. If the value does not exist or
		/// the value cannot be interpreted as the right type, the given default value is
		/// returned.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value in the form of a boolean value.</returns>
		bool IPreferencesNode.GetBoolean(string key, bool def)
		{
			try
			{
				// All numeric and boolean getters read the stored text and parse it; a missing
				// key, a removed node, a null key or unparsable text all yield the default instead
				// of an exception.
				string text = GetString(key);
				if (text != null)
				{
					return bool.Parse(text);
				}

				return def;
			}
			catch (Exception)
			{
				return def;
			}
		}

		/// <summary>
		/// Gets the byte array value for the given key. If the value does not exist or
		/// the value cannot be interpreted as the right type, the given default value is
		/// returned.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value in the form of a byte array.</returns>
		byte[] IPreferencesNode.GetByteArray(string key, byte[] def)
		{
			// Unlike the text getters, a removed node or null key throws here instead of returning
			// the default.
			if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}
			else if (key == null)
			{
				throw new ArgumentNullException("key", "key cannot be null");
			}

			try
			{
				byte[] val = this.StorageGetBinary(key);
				if (val != null)
				{
					return val;
				}
			}
			catch (Exception)
			{
			}

			return def;
		}

		/// <summary>
		/// Gets the double value for the given key. If the value does not exist or
		/// the value cannot be interpreted as the right type, the given default value is
		/// returned.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value in the form of a double value.</returns>
		double IPreferencesNode.GetDouble(string key, double def)
		{
			try
			{
				string text = GetString(key);
				if (text != null)
				{
					// Parsing uses the current culture, so text written under one culture may fail
					// to parse under another and fall back to the default.
					return double.Parse(text);
				}

				return def;
			}
			catch (Exception)
			{
				return def;
			}
		}

		/// <summary>
		/// Gets the float value for the given key. If the value does not exist or
		/// the value cannot be interpreted as the right type, the given default value is
		/// returned.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value in the form of a float value.</returns>
		float IPreferencesNode.GetSingle(string key, float def)
		{
			try
			{
				string text = GetString(key);
				if (text != null)
				{
					return float.Parse(text);
				}

				return def;
			}
			catch (Exception)
			{
				return def;
			}
		}
		
		/// <summary>
		/// Gets the int value for the given key. If the value does not exist or
		/// the value cannot be interpreted as the right type, the given default value is
		/// returned.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value in the form of a int value.</returns>
		int IPreferencesNode.GetInt32(string key, int def)
		{
			try
			{
				string text = GetString(key);
				if (text != null)
				{
					return int.Parse(text);
				}

				return def;
			}
			catch (Exception)
			{
				return def;
			}
		}

		/// <summary>
		/// Gets the 64bit int value for the given key. If the value does not exist or
		/// the value cannot be interpreted as the right type, the given default value is
		/// returned.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value in the form of a 64bit int value.</returns>
		long IPreferencesNode.GetInt64(string key, long def)
		{
			try
			{
				string text = GetString(key);
				if (text != null)
				{
					return long.Parse(text);
				}

				return def;
			}
			catch (Exception)
			{
				return def;
			}
		}

		/// <summary>
		/// Gets the decimal value for the given key. If the value does not exist or
		/// the value cannot be interpreted as the right type, the given default value is
		/// returned.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value in the form of a decimal value.</returns>
		decimal IPreferencesNode.GetDecimal(string key, decimal def)
		{
			try
			{
				string text = GetString(key);
				if (text != null)
				{
					return decimal.Parse(text);
				}

				return def;
			}
			catch (Exception)
			{
				return def;
			}
		}

		/// <summary>
		/// Gets the string value for the given key. If the value does not exist or
		/// the value cannot be interpreted as the right type, the given default value is
		/// returned.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value in the form of a string value.</returns>
		string IPreferencesNode.GetString(string key, string def)
		{
			try
			{
				string text = GetString(key);
				return (text == null ? def : text);
			}
			catch (Exception)
			{
				return def;
			}
		}

		/// <summary>
		/// Gets the string value for the given key from the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The value in the form of a string value.</returns>
		private string GetString(string key)
		{
			if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}
			else if (key == null)
			{
				throw new ArgumentNullException("key", "key cannot be null");
			}

			return StorageGetText(key);
		}

		/// <summary>
		/// Gets the serializable object value for the given key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="type">The <see cref="T:System.Type"/> of the object to deserialize into.</param>
		/// <param name="def">The default value.</param>
		/// <returns>The value as a serializable object.</returns>
		object IPreferencesNode.GetSerializedObject(
			string key,
			Type type,
			object def)
		{
			if (hasBeenRemoved)
			{
				throw new InvalidOperationException("This node has been removed.");
			}
			else if (key == null)
			{
				throw new ArgumentNullException("key", "key cannot be null");
			}

			try
			{
				// The caller supplies the type to deserialize into; a type mismatch or unreadable
				// data returns the default.
				XmlSerializer xmlSerializer = new XmlSerializer(type);
				object val = this.StorageGetSerializedObject(key, xmlSerializer);
				return (val == null ? def : val);
			}
			catch (Exception)
			{
				return def;
			}
		}

		/// <summary>
		/// Puts/sets the value a key in this preferences node.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <value>The value should be value-typed value or a string or
		/// an instance of a serializable object. A null value is not acceptable.</value>
		object IPreferencesNode.this[string key]
		{
			set
			{
				if (hasBeenRemoved)
				{
					throw new InvalidOperationException("This node has been removed.");
				}
				else if (key == null)
				{
					throw new ArgumentNullException("key", "key cannot be null");
				}
				else if (value == null)
				{
					throw new ArgumentNullException("value", "value cannot be null");
				}

				try
				{
					// Strings and value types are stored as text via ToString, byte arrays as
					// binary and everything else through XmlSerializer; getters must use the
					// matching kind to read a value back.
					if (value is string || value is ValueType)
					{
						StoragePutText(key, value.ToString());
					}
					else if (value is Byte[])
					{
						StoragePutBinary(key, (byte[])value);
					}
					else
					{
						StoragePutSerializableObject(key, value);
					}

					// Raise preference changed event.
					PreferenceChangeEventArgs preferenceChangeEventArgs =
						new PreferenceChangeEventArgs(key, value);
					// The changed event is raised only after a successful write, with the value
					// passed in rather than the stored form.
					this.OnPreferenceChanged(preferenceChangeEventArgs);
				}
				catch (Exception e)
				{
					throw new
						PreferencesStorageException(
						"Exception raised while putting key: "
						+ key
						+ " into node: "
						+ name,
						e);
				}
			}
		}

		/// <summary>
		/// An event handler for child node added event.
		/// </summary>
		/// <param name="args">The event arguments.</param>
		protected virtual void OnChildNodeAdded(ChildNodeEventArgs args)
		{
			if (this.childNodeAdded != null)
			{
				childNodeAdded(this, args);
			}
		}

		/// <summary>
		/// ChildNodeAdded event.
		/// </summary>
		event ChildNodeEventHandler IPreferencesNode.ChildNodeAdded
		{
			add
			{
				childNodeAdded += value;
			}
			remove
			{
				childNodeAdded -= value;
			}
		}

		/// <summary>
		/// An event handler for child node removed event.
		/// </summary>
		/// <param name="args">The event arguments.</param>
		protected virtual void OnChildNodeRemoved(ChildNodeEventArgs args)
		{
			if (this.childNodeRemoved != null)
			{
				childNodeRemoved(this, args);
			}
		}

		/// <summary>
		/// ChildNodeRemoved event.
		/// </summary>
		event ChildNodeEventHandler IPreferencesNode.ChildNodeRemoved
		{
			add
			{
				childNodeRemoved += value;
			}
			remove
			{
				childNodeRemoved -= value;
			}
		}

		/// <summary>
		/// An event handler for preference changed event.
		/// </summary>
		/// <param name="args">The event arguments.</param>
		protected virtual void OnPreferenceChanged(PreferenceChangeEventArgs args)
		{
			if (this.preferenceChanged != null)
			{
				preferenceChanged(this, args);
			}
		}

		/// <summary>
		/// PreferenceChanged event.
		/// </summary>
		event PreferenceChangeEventHandler IPreferencesNode.PreferenceChanged
		{
			add
			{
				preferenceChanged += value;
			}
			remove
			{
				preferenceChanged -= value;
			}
		}

		#endregion
	}
}
