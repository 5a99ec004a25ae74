// Stand-in for the Windows Script Host COM interop (IWshRuntimeLibrary). The WSH COM class exists only
// on Windows; off Windows creating it fails as COM does for a class that is not registered.
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }

    public class WshShellClass : WshShell
    {
        const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        public WshShellClass()
        {
            throw new COMException("Retrieving the COM class factory for component {72C24DD5-D70A-438B-8A42-98424B88AFB8} failed: Class not registered", REGDB_E_CLASSNOTREG);
        }

        public object CreateShortcut(string pathLink) { throw new COMException("Class not registered", REGDB_E_CLASSNOTREG); }
    }
}
