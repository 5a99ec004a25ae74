#region

#endregion

namespace Nap.Store
{
	/// <summary>
	/// Registry specific factory to build back storage for preferences.
	/// </summary>
	public sealed class RegistryStore : BackingStore
	{
		/// <summary>
		/// A single instance is created eagerly and shared by all callers.
		/// </summary>
		private static readonly RegistryStore instance = new RegistryStore();

		/// <summary>
		/// The private constructor keeps Instance as the only way to get a RegistryStore.
		/// </summary>
		private RegistryStore()
		{
		}

		public static RegistryStore Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Retrieves the user preference root for this backing store.
		/// </summary>
		/// <returns>The user preference root.</returns>
		protected internal override IPreferencesNode GetUserRootNodeFromStorage()
		{
			// Root nodes come from RegistryPreferencesNode's static properties, so each call
			// returns the same shared root.
			return RegistryPreferencesNode.RegistryUserRootNode;
		}

		/// <summary>
		/// Retrieves the system preference root for this backing store.
		/// </summary>
		/// <returns>The system preference root.</returns>
		protected internal override IPreferencesNode GetSystemRootNodeFromStorage()
		{
			return RegistryPreferencesNode.RegistrySystemRootNode;
		}
	}
}
