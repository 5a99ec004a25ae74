using System;
using Nap;
using Nap.Store;

// Writes a preference in the user registry tree, reads it back and prints the change event.
class Program
{
    static void Main(string[] args)
    {
        IPreferencesNode node = PreferencesFactory.GetUserRootNode(RegistryStore.Instance).GetNodeForPath("Example");
        node.PreferenceChanged += (s, e) => Console.WriteLine("changed: " + e.Key + " = " + e.NewValue);
        node["Greeting"] = args.Length > 0 ? args[0] : "hello";
        node.SynchronizeWithStore();
        Console.WriteLine("read back: " + node.GetString("Greeting", "(none)"));
    }
}
