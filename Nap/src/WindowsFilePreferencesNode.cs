namespace Nap
{
	using System;
	using System.IO;
	using System.Xml.Serialization;
	using Nap.Util;

	/// <summary>
	/// A preferences node implementation that stores the preferences in the
	/// windows file system.
	/// </summary>
	/// <remarks>
	/// Preferences are typically stored in system or user profile area on Windows.
	/// </remarks>
	internal class WindowsFilePreferencesNode : AbstractPreferencesNode
	{
		/// <summary>
		/// The root node for the system-wide preference tree.
		/// </summary>
		private static IPreferencesNode fileSystemRootNode;

		/// <summary>
		/// The root node for the user profile-specific preference tree.
		/// </summary>
		private static IPreferencesNode fileUserRootNode;

		/// <summary>
		/// Full path to the system-wide directory associated with the node. Preferences will be
		/// stored under this directory.
		/// </summary>
		private static readonly string appSystemRootDirectory;

		/// <summary>
		/// Full path to the user-specific directory associated with the node. Preferences will be
		/// stored under this directory.
		/// </summary>
		private static readonly string appUserRootDirectory;

		/// <summary>
		/// The app-specific directory name.
		/// </summary>
		/// <remarks>
		/// The directory structure is:
		/// 
		/// Nap\Preferences\[domain identity]\[assembly identity]\...
		/// 
		/// For example:- On Windows XP,
		///
		/// [Users-Profile-Root]\Local Settings\Application Data\Nap\Preferences\Url.X43v7b2\Url.Y5vs1cc1\HTML editor\Opened Files
		/// 
		/// where:
		/// 
		/// - X43v7b2 and Y5vs1cc1 are base-32-encoded digests of appropriate domain and
		/// assembly information.
		/// - \HTML editor\Opened Files is the usual path node hierarchy
		/// </remarks>
		private static readonly string appSpecificDirectoryName;

		/// <summary>
		/// The directory that represents the node in the underlying storage.
		/// </summary>
		private readonly DirectoryInfo fileSystemRepresentative;

		/// <summary>
		/// Initializes the app-specific root directory based on the domain and
		/// assembly identity.
		/// </summary>
		static WindowsFilePreferencesNode()
		{
			// Domain identity comes before assembly identity, so each assembly gets its own area
			// inside each domain's area.
			appSpecificDirectoryName =
				"Nap\\Preferences\\"
				+ Isolator.GetDomainIdentity(AppDomain.CurrentDomain)
				+ Path.DirectorySeparatorChar
				+ Isolator.GetAssemblyIdentity(Isolator.GetNearestCallingAssembly());

			appSystemRootDirectory =
				Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
				+ Path.DirectorySeparatorChar
				+ appSpecificDirectoryName;

			appUserRootDirectory =
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
				+ Path.DirectorySeparatorChar
				+ appSpecificDirectoryName;

			// Both roots are built here after the directory names are fixed, because the node
			// constructor builds its directory path from them.
			fileSystemRootNode = new WindowsFilePreferencesNode(null, string.Empty, true);
			fileUserRootNode = new
				WindowsFilePreferencesNode(null, string.Empty, false);
		}

		/// <summary>
		/// Gets the root node for the system tree.
		/// </summary>
		/// <value>The root system node.</value>
		internal static IPreferencesNode WindowsFileSystemRootNode
		{
			get
			{
				return fileSystemRootNode;
			}
		}

		/// <summary>
		/// Gets the root node for the user tree.
		/// </summary>
		/// <value>The root user node.</value>
		internal static IPreferencesNode WindowsFileUserRootNode
		{
			get
			{
				return fileUserRootNode;
			}
		}

		/// <summary>
		/// Creates a preferences node instance for either system-wide
		/// or user profile-specific tree.
		/// </summary>
		/// <param name="parent">The parent node.</param>
		/// <param name="name">The name of the node.</param>
		/// <param name="isSystemNode">Whether to create system-wide node.</param>
		/// <exception cref="ArgumentException">
		/// <paramref name="parent"/> is null and argument name is not empty string
		/// -or-
		/// <paramref name="parent"/> is not null and argument name is empty.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="name"/>is a null reference.
		/// </exception>
		internal WindowsFilePreferencesNode(
			AbstractPreferencesNode parent,
			string name,
			bool isSystemNode)
			: base(parent, name, isSystemNode)
		{
			// Create the corresponding directory in the underlying storage.
			try
			{
				if (isSystemNode)
				{
					// The node path is mapped onto directory separators, so "/a/b" becomes a
					// subdirectory "a\b" under the application root; CreateDirectory also succeeds
					// when the directory already exists.
					fileSystemRepresentative = Directory.CreateDirectory(
						appSystemRootDirectory
						+ absolutePath.Replace(
						AbstractPreferencesNode.PathSeparatorChar,
						Path.DirectorySeparatorChar));
				}
				else
				{
					fileSystemRepresentative = Directory.CreateDirectory(
						appUserRootDirectory
						+ absolutePath.Replace(
						AbstractPreferencesNode.PathSeparatorChar,
						Path.DirectorySeparatorChar));
				}
			}
			catch (Exception e)
			{
				throw new
					PreferencesStorageException(
					"Exception raised while creating FileUserPreferencesNode",
					e);
			}
		}

		#region AbstractPreferencesNode method overrides

		/// <summary>
		/// Gets a child node for the given childNodeName from the backing store.
		/// </summary>
		/// <param name="childNodeName">The child node name.</param>
		/// <returns>The child node specific to the underlying storage mechanism.</returns>
		protected override IPreferencesNode StorageGetChildNodeForPath(string childNodeName)
		{
			// The child inherits the tree kind of this node, so a system tree never gains user
			// nodes or the reverse.
			return new WindowsFilePreferencesNode(this, childNodeName, this.isSystemNode);
		}

		/// <summary>
		/// Synchronizes the node with the backing store.
		/// </summary>
		/// <remarks>
		/// There is no need to do anything meaningful in this implementation.
		/// </remarks>
		protected override void StorageSynchronize()
		{
		}

		/// <summary>
		/// Gets the binary data associated with the given key from the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The binary data.</returns>
		protected override byte[] StorageGetBinary(string key)
		{
			// Each key is a file in the node's directory, so keys must be valid file names.
			FileInfo file = new FileInfo(
				fileSystemRepresentative.FullName
				+ Path.DirectorySeparatorChar
				+ key);

			if (!file.Exists)
			{
				return null;
			}

			Stream stream = file.OpenRead();
			BinaryReader reader = new BinaryReader(stream);
			byte[] val = new byte[file.Length];
			// The file length is cast to int, so files are limited to what one array can hold.
			reader.Read(val, 0, (int)file.Length);
			reader.Close();

			return val;
		}

		/// <summary>
		/// Gets the object associated with the given key from the backing store and deserializes
		/// it so that it can rebuild the object.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="serializer">The XmlSerializer.</param>
		/// <returns>The object.</returns>
		protected override object StorageGetSerializedObject(string key, XmlSerializer serializer)
		{
			FileInfo file = new FileInfo(
				fileSystemRepresentative.FullName
				+ Path.DirectorySeparatorChar
				+ key);

			if (!file.Exists)
			{
				return null;
			}

			Stream stream = file.OpenRead();
			object val = serializer.Deserialize(stream);
			stream.Close();
			return val;
		}

		/// <summary>
		/// Gets the text value associated with the given key from backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The value for the key.</returns>
		protected override string StorageGetText(string key)
		{
			FileInfo file = new FileInfo(
				fileSystemRepresentative.FullName
				+ Path.DirectorySeparatorChar
				+ key);

			if (!file.Exists)
			{
				return null;
			}

			Stream stream = file.OpenRead();
			TextReader reader = new StreamReader(stream);
			string val = reader.ReadToEnd();
			reader.Close();
			return val;
		}


		/// <summary>
		/// Gets the keys available under the node.
		/// </summary>
		/// <returns>The keys available under this node.</returns>
		protected override string[] StorageKeys()
		{
			FileInfo[] files = fileSystemRepresentative.GetFiles();
			string[] keys = new string[files.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				keys[i] = files[i].Name;
			}

			return keys;
		}

		/// <summary>
		/// Puts the binary value with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The binary value.</param>
		protected
		override void StoragePutBinary(string key, byte[] val)
		{
			FileInfo file = new FileInfo(
				fileSystemRepresentative.FullName
				+ Path.DirectorySeparatorChar
				+ key);

			// FileMode.Create truncates an existing file, so a write replaces the previous value
			// entirely.
			Stream stream =
				file.Open(FileMode.Create);

			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(val);
			writer.Close();
		}

		/// <summary>
		/// Puts the serializable object with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The serializable object.</param>
		protected
			override void StoragePutSerializableObject(string key, object val)
		{
			FileInfo file = new FileInfo(
				fileSystemRepresentative.FullName
				+ Path.DirectorySeparatorChar
				+ key);

			Stream stream =
				file.Open(FileMode.Create);

			XmlSerializer xmlSerializer = new XmlSerializer(val.GetType());
			xmlSerializer.Serialize(stream, val);

			stream.Close();
		}

		/// <summary>
		/// Puts the text value with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The text value.</param>
		protected override void StoragePutText(string key, string val)
		{
			FileInfo file = new FileInfo(
				fileSystemRepresentative.FullName
				+ Path.DirectorySeparatorChar
				+ key);

			TextWriter writer =
				file.CreateText();

			writer.Write(val);
			writer.Close();
		}

		/// <summary>
		/// Removes all preferences from the node in the backing store.
		/// </summary>
		protected override void StorageRemoveAllPreferencesFromNode()
		{
			FileInfo[] files = fileSystemRepresentative.GetFiles();
			foreach (FileInfo file in files)
			{
				file.Delete();
			}
		}

		/// <summary>
		/// Removes the node from the backing store.
		/// </summary>
		protected override void StorageRemoveNode()
		{
			// Deletion is recursive, removing every file and child directory of the node.
			fileSystemRepresentative.Delete(true);
		}

		/// <summary>
		/// Removes the preference from the node in the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns><see langword="true"/>if the preference was removed, <see langword="false"/>otherwise.</returns>
		protected override bool StorageRemovePreferenceFromNode(string key)
		{
			FileInfo file = new FileInfo(
				fileSystemRepresentative.FullName
				+ Path.DirectorySeparatorChar
				+ key);

			if (!file.Exists)
			{
				return false;
			}

			file.Delete();
			return true;
		}
		#endregion
	}
}
