namespace Nap
{
	using System;
	using System.IO;
	using System.Xml.Serialization;
	using Microsoft.Win32;
	using Nap;
	using Nap.Store;
	using Nap.Util;

	/// <summary>
	/// A preferences node implementation that stores the preferences in the
	/// windows registry.
	/// </summary>
	/// <remarks>
	/// The preferences are stored either in local machine or current user subkey based
	/// on whether the node belongs to the system or the user tree.
	/// </remarks>
	internal class RegistryPreferencesNode : AbstractPreferencesNode
	{
		/// <summary>
		/// The path separator character to be used for registry paths.
		/// </summary>
		private const char RegistryPathSeparatorChar = '\\';

		/// <summary>
		/// The root node for the System registry tree.
		/// </summary>
		private static IPreferencesNode registrySystemRootNode;

		/// <summary>
		/// The root node for the Current User registry tree.
		/// </summary>
		private static readonly IPreferencesNode registryUserRootNode;

		/// <summary>
		/// The app-specific registry subkey name.
		/// </summary>
		/// <remarks>
		/// The subkey structure and naming conventions are based on a combination of
		/// the application domain and the assembly's identity.
		/// 
		/// For example:- With an assembly based on Url evidence, as is the case with
		/// a typical excecutable or DLL, the subkey would look something like:
		/// 
		/// Software
		/// |_Nap
		///  |_Preferences
		///   |_[AppDomainName] related subkeys...
		///     |_Url.D43P73BFOFJT2
		///       |_[AssemblyName] related subkeys...
		///         |_HTML editor
		///           |_Opened Files
		///              |_Key0=Val0,Key1=Val1,...,KeyN=ValN
		///         |_Spell checker
		///           |_Misc Options
		///              |_Key0=Val0,Key1=Val1,...,KeyN=ValN
		///           |_Recent Languages
		///              |_Key0=Val0,Key1=Val1,...,KeyN=ValN
		///           |_...
		///
		/// [AppDomainName] is the name of this application domain.
		/// ['Url.D43P73BFOFJT2'] is the Base32 encoded digest of the URL from
		/// where the executable was launched, could be URLs from network share
		/// folders or from disks.
		/// [AssemblyName] is the name of the executable or DLL
		///
		/// For an assembly based on Publisher or StrongName, the assembly
		/// specific identifier(as opposed to the domain specific identifier shown in above
		/// example) should look something like either of:
		///
		/// Publisher.T323VS8T7LBNQA8DQVH4MT7GMCLR5PBI
		/// 
		/// or
		/// 
		/// StrongName.HEOA6XW7QK8Q7YJPH8M6QNE5WMELKCYP
		/// </remarks>
		private static readonly string appSpecificRegKeyName;

		/// <summary>
		/// The registry subkey that represents the node in the underlying storage.
		/// </summary>
		private readonly RegistryKey registryRepresentative;

		/// <summary>
		/// Initializes the statics of the <see cref="T:RegistryPreferencesNode"/> class
		/// by creating the necessary subkeys corresponding to the application/assembly domain
		/// in the registry key for HKCU or HKLM.
		/// </summary>
		/// <exception cref="PreferencesStorageException">
		/// There are problems opening or creating the necessary root subkeys for the application/assembly.
		/// </exception>
		static RegistryPreferencesNode()
		{
			// The trailing separator lets the node path be appended directly; the root path "/"
			// maps to "\", and each child path follows it.
			appSpecificRegKeyName =
				@"Software\Nap\Preferences\"
				+ Isolator.GetDomainIdentity(AppDomain.CurrentDomain)
				+ RegistryPathSeparatorChar
				+ Isolator.GetAssemblyIdentity(Isolator.GetNearestCallingAssembly())
				+ RegistryPathSeparatorChar;

			// The registry key for the user root is opened/created here; the system root is
			// created on first access.
			try
			{
				// Only the user root is created eagerly, so a machine-wide key that cannot be
				// created does not keep the user tree from working.
				registryUserRootNode = new RegistryPreferencesNode(null, string.Empty, false);
			}
			catch (Exception e)
			{
				throw new PreferencesStorageException(
					"Exception raised while initializing RegistryUserPreferencesNode",
					e);
			}
		}

		/// <summary>
		/// Gets the root node for the windows registry based system tree.
		/// </summary>
		/// <value>The system preferences root node.</value>
		internal static IPreferencesNode RegistrySystemRootNode
		{
			get
			{
				if (registrySystemRootNode == null)
				{
					registrySystemRootNode = new RegistryPreferencesNode(null, string.Empty, true);
				}

				return registrySystemRootNode;
			}
		}

		/// <summary>
		/// Gets the root node for the windows registry based user tree.
		/// </summary>
		/// <value>The user preferences root node.</value>
		internal static IPreferencesNode RegistryUserRootNode
		{
			get
			{
				return registryUserRootNode;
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
		private RegistryPreferencesNode(
			AbstractPreferencesNode parent,
			string name,
			bool isSystemNode)
			: base(parent, name, isSystemNode)
		{
			// Create the corresponding subkey within the defined scope (either system or user)
			try
			{
				if (isSystemNode)
				{
					// The system tree lives under the local machine hive and the user tree under
					// the current user hive, at the same relative subkey.
					registryRepresentative = Registry.LocalMachine.CreateSubKey(
						appSpecificRegKeyName + absolutePath.Replace(AbstractPreferencesNode.PathSeparatorChar, RegistryPathSeparatorChar));
				}
				else
				{
					registryRepresentative = Registry.CurrentUser.CreateSubKey(
						appSpecificRegKeyName + absolutePath.Replace(AbstractPreferencesNode.PathSeparatorChar, RegistryPathSeparatorChar));
				}
			}
			catch (Exception e)
			{
				throw new PreferencesStorageException("Exception raised while creating RegistryUserPreferencesNode", e);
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
			return new RegistryPreferencesNode(this, childNodeName, isSystemNode);
		}

		/// <summary>
		/// Synchronizes the node with the backing store.
		/// </summary>
		protected override void StorageSynchronize()
		{
			registryRepresentative.Flush();
		}

		/// <summary>
		/// Gets the binary data associated with the given key from the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The binary data.</returns>
		protected override byte[] StorageGetBinary(string key)
		{
			// A value stored as another kind fails this cast, which the caller turns into the
			// default.
			return (byte[])registryRepresentative.GetValue(key);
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
			byte[] serializedObjectXml = (byte[])registryRepresentative.GetValue(key);
			if (serializedObjectXml != null)
			{
				Stream stream = new MemoryStream(serializedObjectXml);
				
				object val = serializer.Deserialize(stream);
			
				stream.Close();

				return val;
			}

			return null;
		}

		/// <summary>
		/// Gets the text value associated with the given key from backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The value for the key.</returns>
		protected override string StorageGetText(string key)
		{
			return (string)registryRepresentative.GetValue(key);
		}

		/// <summary>
		/// Gets the keys available under the node.
		/// </summary>
		/// <returns>The keys.</returns>
		protected override string[] StorageKeys()
		{
			return registryRepresentative.GetValueNames();
		}

		/// <summary>
		/// Puts the binary value with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The binary value.</param>
		protected override void StoragePutBinary(string key, byte[] val)
		{
			registryRepresentative.SetValue(key, val);
		}
		
		/// <summary>
		/// Puts the serializable object with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The serializable object.</param>
		protected override void StoragePutSerializableObject(string key, object val)
		{
			MemoryStream memoryStream = new MemoryStream();
			XmlSerializer xmlSerializer = new XmlSerializer(val.GetType());
			xmlSerializer.Serialize(memoryStream, val);
			memoryStream.Close();
		
			// ToArray returns only the serialized data; it stays readable after Close.
			byte[] serializedXml = memoryStream.ToArray();
			
			registryRepresentative.SetValue(key, serializedXml);
		}
		
		/// <summary>
		/// Puts the text value with the given key into the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The text value.</param>
		protected override void StoragePutText(string key, string val)
		{
			registryRepresentative.SetValue(key, val);
		}

		/// <summary>
		/// Removes all preferences from the node in the backing store.
		/// </summary>
		protected override void StorageRemoveAllPreferencesFromNode()
		{
			string[] keys = registryRepresentative.GetValueNames();
			foreach (string key in keys)
			{
				registryRepresentative.DeleteValue(key);
			}
		}

		/// <summary>
		/// Removes the node from the backing store.
		/// </summary>
		protected override void StorageRemoveNode()
		{
			// The subkey tree is deleted through the parent's key, because a key cannot delete
			// itself; this relies on a root never being removed.
			RegistryPreferencesNode winParentNode =
				(RegistryPreferencesNode)parent;

			// Remove the subkey tree corresponding to this node.
			winParentNode.registryRepresentative.DeleteSubKeyTree(name);

			// Close the registry key for this node.
			registryRepresentative.Close();
		}

		/// <summary>
		/// Removes the preference from the node in the backing store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns><see langword="true"/>if the preference was removed, <see langword="false"/>otherwise.</returns>
		protected override bool StorageRemovePreferenceFromNode(string key)
		{
			// A missing value reports false instead of letting DeleteValue throw.
			if (registryRepresentative.GetValue(key) == null)
			{
				return false;
			}

			registryRepresentative.DeleteValue(key);

			return true;
		}
		#endregion
	}
}
