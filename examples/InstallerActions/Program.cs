/*
 * Dispatches on the first argument: the remaining name=value pairs fill one shared InstallContext,
 * and a small wrapper subclass runs the chosen action's install hook with an empty state table.
 * The two extern aliases let the same RegisterIISDir type name from two referenced assemblies be
 * wrapped side by side. The exit code is 0 on success, 1 for a missing or unknown action name and
 * 2 when the action throws.
 */
extern alias x86;
extern alias x64;
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Microsoft.Win32;

// Plays Windows Installer's part for one custom action: puts the name=value arguments into the
// action's InstallContext parameters and calls the override the package's custom action runs.
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: InstallerActions UpdateLicenseFolder|CxCleanRegistry|AttachDB|RegisterIISDir.x86|RegisterIISDir.x64 [name=value ...]");
            return 1;
        }
        // Each default applies only when the variable is unset, so values from the caller's
        // environment win.
        if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE") == null)
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
        if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "InstallerActions-registry"));

        var context = new InstallContext();
        // Starts at 1 because args[0] is the action name; "a=b=c" splits at the first '=' into key
        // "a" and value "b=c", and a repeated name keeps its last value.
        for (int i = 1; i < args.Length; i++)
        {
            int eq = args[i].IndexOf('=');
            context.Parameters[args[i].Substring(0, eq)] = args[i].Substring(eq + 1);
        }
        // The same empty table is the saved-state dictionary handed to the install or uninstall
        // hook.
        var state = new Hashtable();
        try
        {
            switch (args[0])
            {
                case "UpdateLicenseFolder": new UpdateLicenseFolderAction { Context = context }.Run(state); break;
                case "AttachDB": new AttachDBAction { Context = context }.Run(state); break;
                case "RegisterIISDir.x86": new RegisterIISDirX86 { Context = context }.Run(state); break;
                case "RegisterIISDir.x64": new RegisterIISDirX64 { Context = context }.Run(state); break;
                case "CxCleanRegistry":
                    // The package's registry table wrote the component key at install time.
                    string name = context.Parameters["CxComponentName"];
                    // Seeds the component key under both the native and Wow6432Node views, so the
                    // uninstall step has keys to remove.
                    if (!string.IsNullOrEmpty(name))
                        foreach (var view in new[] { @"SOFTWARE\", @"SOFTWARE\Wow6432Node\" })
                            Registry.LocalMachine.CreateSubKey(view + @"Belvelio\Installation\" + name).SetValue("PATH", "installed");
                    new CxCleanRegistry.CxCleanRegistry { Context = context }.Uninstall(state);
                    // Reports per view whether the whole Belvelio key is gone after Uninstall.
                    foreach (var view in new[] { @"SOFTWARE\", @"SOFTWARE\Wow6432Node\" })
                        Console.WriteLine("HKLM\\" + view + "Belvelio " + (Registry.LocalMachine.OpenSubKey(view + "Belvelio") == null ? "removed" : "remains"));
                    break;
                default: Console.WriteLine("unknown action " + args[0]); return 1;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(args[0] + " failed: " + ex.GetType().Name + ": " + ex.Message);
            return 2;
        }
        Console.WriteLine(args[0] + " done");
        return 0;
    }
}

/// <summary>
/// Run exposes the inherited OnAfterInstall hook so Main can invoke it directly.
/// </summary>
class UpdateLicenseFolderAction : AfterInstall.UpdateLicenseFolder { public void Run(IDictionary s) { OnAfterInstall(s); } }
class AttachDBAction : CxManagerActions.AttachDB { public void Run(IDictionary s) { OnAfterInstall(s); } }
class RegisterIISDirX86 : x86::CxManagerActions.RegisterIISDir { public void Run(IDictionary s) { OnAfterInstall(s); } }
class RegisterIISDirX64 : x64::CxManagerActions.RegisterIISDir { public void Run(IDictionary s) { OnAfterInstall(s); } }
