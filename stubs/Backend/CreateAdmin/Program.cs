// Stand-in tool for the product's SOAP server (stubs/Backend): creates the first administrator account in an
// empty database through the DAL's own user call, with the web folder's web.config and bin.
// Usage: mono CreateAdmin.exe <web folder> <user name> <password>
using System;
using System.IO;

namespace CreateAdmin
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: CreateAdmin.exe <web folder> <user name> <password>");
                return 2;
            }
            string folder = Path.GetFullPath(args[0]);
            var setup = new AppDomainSetup
            {
                ApplicationBase = folder,
                PrivateBinPath = "bin",
                ConfigurationFile = Path.Combine(folder, "web.config")
            };
            AppDomain domain = AppDomain.CreateDomain("Backend", null, setup);
            var admin = (Backend.FirstAdmin)domain.CreateInstanceAndUnwrap("Backend", typeof(Backend.FirstAdmin).FullName);
            string error = admin.Create(folder, args[1], args[2]);
            if (error != null)
            {
                Console.Error.WriteLine(error);
                return 1;
            }
            Console.WriteLine("Created administrator " + args[1]);
            return 0;
        }
    }
}
