#region

using System;

#endregion

namespace Nap.Event
{
	/// <summary>
	/// Preferences event arguments that defines a preference change has occured on a node.
	/// </summary>
	public class PreferenceChangeEventArgs : EventArgs
	{
		/// <summary>
		/// Key of the preference that was added or changed.
		/// </summary>
		private readonly string key;
		/// <summary>
		/// The value being set, stored as given.
		/// </summary>
		private readonly object newVal;

		/// <summary>
		/// Builds the event argument.
		/// </summary>
		/// <param name="key">The key to the changed preference.</param>
		/// <param name="newVal">The value being set.</param>
		public PreferenceChangeEventArgs(string key, object newVal)
		{
			this.key = key;
			this.newVal = newVal;
		}

		public string Key
		{
			get { return key; }
		}

		public object NewValue
		{
			get { return newVal; }
		}
	}
}
