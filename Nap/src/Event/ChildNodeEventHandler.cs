/*
 * Handler signature for the ChildNodeAdded and ChildNodeRemoved events that IPreferencesNode
 * declares.
 */
namespace Nap.Event
{
	public delegate void ChildNodeEventHandler(object sender, ChildNodeEventArgs args);
}
