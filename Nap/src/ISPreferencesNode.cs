#region

using System;
using System.Collections;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

#endregion

namespace Nap
{
	/// <summary>
	/// Provide the isolated storage specific implementation of preferences nodes.
	/// </summary>
	/// <remarks>
	/// <para>The backing stores will be created in the per domain:assembly isolated storage
	/// for the user that can be queried using that user's
	/// <see cref="Environment.UserName">login name</see>.  Any process
	/// running under that user's name with the same assembly will have read/write access
	/// to the user and system root preferences nodes along with all nodes
	/// below those root nodes.</para>
	/// </remarks>
	internal class ISPreferencesNode : AbstractPreferencesNode
	{
		/// <summary>
		/// Character used to separate segments of a directory string.
		/// </summary>
		private const Char IsolatedStoragePathSeparatorChar = '\\';

		/// <summary>
		/// Wildcard used to denote all files and directories in the directory.
		/// </summary>
		private const String StarWildcard = "*";

		/// <summary>
		/// Never assigned anything but null, so ISSystemRootNode always returns null and this
		/// backend offers no system root.
		/// </summary>
		private static readonly IPreferencesNode isSystemRootNode;

		private static readonly IPreferencesNode isUserRootNode;

		/// <summary>
		/// Representative of the IsolatedStorage being used in the current domain:assembly.
		/// </summary>
		private readonly IsolatedStorageFile isRepresentative;

		/// <summary>
		/// The string prefix used to prefix values before being stored in the IsolatedStorage.
		/// </summary>
		private readonly String prefix;

		/// <summary>
		/// Static constructor to build the root nodes if they have not already been created.
		/// </summary>
		/// <remarks>
		/// Since we can't write and save the system node here the use of the system node
		/// will result in an exception.
		/// </remarks>
		static ISPreferencesNode()
		{
			// A throw from a static constructor reaches callers as a TypeInitializationException,
			// and the type stays unusable for the rest of the app domain.
			try
			{
				isSystemRootNode = null;
				// The user root has no parent and an empty name, and every other node in this
				// store hangs below it.
				isUserRootNode = new ISPreferencesNode(null, String.Empty, false);
			}
			catch (Exception initialException)
			{
				throw new PreferencesStorageException("Exception raised while initializing RegistryUserPreferencesNode",
				                                      initialException);
			}
		}

		internal static IPreferencesNode ISSystemRootNode
		{
			get { return isSystemRootNode; }
		}

		internal static IPreferencesNode ISUserRootNode
		{
			get { return isUserRootNode; }
		}

		/// <summary>
		/// Each node opens the per-user, per-domain store and creates its directory, so merely
		/// building a node creates storage for it.
		/// </summary>
		internal ISPreferencesNode(AbstractPreferencesNode parent, string name, bool isSystemNode) : base(parent, name, false)
		{
			try
			{
				isRepresentative = IsolatedStorageFile.GetUserStoreForDomain();
				string directory = absolutePath.Replace('/', '\\');
				isRepresentative.CreateDirectory(directory);

				prefix = String.Concat(directory, IsolatedStoragePathSeparatorChar);
			}
			catch (Exception initialException)
			{
				throw new PreferencesStorageException(
					"Exception raised while creating IsolatedStorageUserPreferencesNode",
					initialException
					);
			}
		}

		/// <summary>
		/// Retrieve the child node at the specified path.
		/// </summary>
		/// <param name="childNodeName">The specified child node name.</param>
		/// <returns>The specified child preferences node.</returns>
		protected override IPreferencesNode StorageGetChildNodeForPath(String childNodeName)
		{
			// Returns a new instance on every call, and its constructor creates the child's
			// directory.
			return new ISPreferencesNode(this, childNodeName, isSystemNode);
		}

		/// <summary>
		/// Commit all the local changes to the isolated storage for this specific node.
		/// </summary>
		protected override void StorageSynchronize()
		{
			// This method is a noop as changes are committed immediately.
		}

		/// <summary>
		/// Retrieve the specified bytes from the isolated storage.
		/// </summary>
		/// <param name="key">The specified value to be retrieved from the isolated storage.</param>
		/// <returns>The value for the specified key.</returns>
		protected override Byte[] StorageGetBinary(String key)
		{
			string path = prefix + key;
			// The full path acts as a search pattern, and the match comes back as a bare file
			// name, so it is compared with the key alone. A missing key gives null rather than an
			// exception.
			string[] fileNames = isRepresentative.GetFileNames(path);
			if (!((IList) fileNames).Contains(key))
			{
				return null;
			}

			Stream stream = new IsolatedStorageFileStream(path, FileMode.Open, FileAccess.Read, isRepresentative);
			var reader = new BinaryReader(stream);
			// The buffer is sized to the file length, and the cast limits a value to int range.
			var value = new byte[stream.Length];
			reader.Read(value, 0, (int) stream.Length);
			reader.Close();
			return value;
		}

		/// <summary>
		/// Retrieve the specified serialized object from the isolated storage.
		/// </summary>
		/// <param name="key">The specified value to be retrieved from the isolated storage.</param>
		/// <param name="serializer">The serializer.</param>
		/// <returns>The value for the specified key.</returns>
		protected override Object StorageGetSerializedObject(String key, XmlSerializer serializer)
		{
			string path = prefix + key;
			string[] fileNames = isRepresentative.GetFileNames(path);
			if (!((IList) fileNames).Contains(key))
			{
				return null;
			}

			Stream stream = new IsolatedStorageFileStream(path, FileMode.Open, FileAccess.Read, isRepresentative);
			// The caller's serializer must be built for the type that was stored, or
			// deserialization fails.
			object storageGetSerializedObject = serializer.Deserialize(stream);
			stream.Close();
			return storageGetSerializedObject;
		}

		/// <summary>
		/// Retrieve the specified text from the isolated storage.
		/// </summary>
		/// <param name="key">The specified value to be retrieved from the isolated storage.</param>
		/// <returns>The value for the specified key.</returns>
		protected override String StorageGetText(String key)
		{
			String path = prefix + key;
			String[] fileNames = isRepresentative.GetFileNames(path);
			if (!((IList) fileNames).Contains(key))
			{
				return null;
			}

			var stream = new IsolatedStorageFileStream(path, FileMode.Open, FileAccess.Read, isRepresentative);
			var reader = new StreamReader(stream);
			var text = reader.ReadToEnd();
			reader.Close();
			return text;
		}

		/// <summary>
		/// Get the keys stored in this node.
		/// </summary>
		/// <returns>The list of keys for this node.</returns>
		protected override String[] StorageKeys()
		{
			// Only files are listed, so child nodes, which are subdirectories, never show up as
			// keys.
			return isRepresentative.GetFileNames(prefix + StarWildcard);
		}

		/// <summary>
		/// Put the specified value under the specified key for this preference node.
		/// </summary>
		/// <param name="key">The specified key to be stored.</param>
		/// <param name="val">The value associated with the specified key.
		/// This parameter must be of type <code>Byte[]</code>.</param>
		protected override void StoragePutBinary(String key, Byte[] val)
		{
			string path = prefix + key;
			// FileMode.Create truncates an existing file, so a put always replaces the old value.
			Stream stream = new IsolatedStorageFileStream(path, FileMode.Create, FileAccess.Write, isRepresentative);
			var writer = new BinaryWriter(stream);
			writer.Write(val);
			writer.Close();
		}

		/// <summary>
		/// Put the specified serialized object under the specified key for this preference node.
		/// </summary>
		/// <param name="key">The specified key to be stored.</param>
		/// <param name="val">The serialized object to store.</param>
		protected override void StoragePutSerializableObject(String key, Object val)
		{
			String path = prefix + key;
			Stream stream = new IsolatedStorageFileStream(path, FileMode.Create, FileAccess.Write, isRepresentative);
			// The serializer is built from the runtime type of val, so a null val throws here
			// after the file has already been created.
			var serializer = new XmlSerializer(val.GetType());
			serializer.Serialize(stream, val);
			stream.Close();
		}

		/// <summary>
		/// Put the specified text under the specified key for this preference node.
		/// </summary>
		/// <param name="key">The specified key to be stored.</param>
		/// <param name="val">The value associated with the specified key.
		/// This parameter must be of type <code>String</code>.</param>
		protected override void StoragePutText(String key, String val)
		{
			String path = prefix + key;
			Stream stream = new IsolatedStorageFileStream(path, FileMode.Create, FileAccess.Write, isRepresentative);
			var writer = new StreamWriter(stream);
			writer.Write(val);
			writer.Close();
		}

		/// <summary>
		/// Remove all the preferences at this node.
		/// </summary>
		/// <remarks>This does not effect any child nodes.</remarks>
		protected override void StorageRemoveAllPreferencesFromNode()
		{
			// Only files are deleted; child node directories and their contents remain.
			String[] fileNames = isRepresentative.GetFileNames(prefix + StarWildcard);
			foreach (var fileName in fileNames)
			{
				// GetFileNames returns bare names, so the node prefix has to be added back.
				isRepresentative.DeleteFile(prefix + fileName);
			}
		}

		/// <summary>
		/// Remove the node this preferences node represents,
		/// and all child nodes recursively.
		/// </summary>
		protected override void StorageRemoveNode()
		{
			String directory = absolutePath.Replace('/', '\\');
			RemoveNodeRecursive(directory);
			// The store handle is closed after removal, so this node must not be used for storage
			// again.
			isRepresentative.Close();
		}

		/// <summary>
		/// Recursively removes subnodes of the specified node and finally
		/// removes the specified node.
		/// </summary>
		/// <param name="directoryPath">The directory representing the node to be removed.</param>
		private void RemoveNodeRecursive(string directoryPath)
		{
			// Files go first and then subdirectories depth-first, because a directory can only be
			// deleted once it is empty.
			string path = String.Concat(directoryPath, IsolatedStoragePathSeparatorChar);
			string[] files = isRepresentative.GetFileNames(path + StarWildcard);
			foreach (var file in files)
			{
				isRepresentative.DeleteFile(path + file);
			}
			string[] directories = isRepresentative.GetDirectoryNames(path + StarWildcard);
			foreach (var subDirectory in directories)
			{
				RemoveNodeRecursive(path + subDirectory);
			}
			isRepresentative.DeleteDirectory(directoryPath);
		}

		/// <summary>
		/// Remove the content of the specified key from preferences node.
		/// </summary>
		/// <param name="key">The specified key to be removed from the preferences node.</param>
		/// <returns>true if successful; false otherwise</returns>
		protected override bool StorageRemovePreferenceFromNode(String key)
		{
			string path = prefix + key;
			string[] fileNames = isRepresentative.GetFileNames(path);
			// A missing key returns false instead of throwing.
			if (!((IList) fileNames).Contains(key))
			{
				return false;
			}
			isRepresentative.DeleteFile(path);
			return true;
		}
	}
}
