/*
 * Handler signature for IPreferencesNode's PreferenceChanged event, which receives the changed key
 * and new value.
 */
namespace Nap.Event
{
	public delegate void PreferenceChangeEventHandler(object sender, PreferenceChangeEventArgs args);
}
