// Stand-in for the web server (IIS / xsp4): Debian's xsp4 does not start on this Mono, so this small host
// serves an ASP.NET application folder through System.Web.Hosting's ApplicationHost, with an HttpListener
// on 127.0.0.1 feeding each request to HttpRuntime.
// Usage: mono WebHost.exe <folder> <virtual path> <port>
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: WebHost.exe <folder> <virtual path> <port>");
                return 2;
            }
            string folder = Path.GetFullPath(args[0]);
            string vpath = args[1].StartsWith("/") ? args[1] : "/" + args[1];
            int port = int.Parse(args[2]);
            // ApplicationHost loads the host type from the application's bin folder.
            string bin = Path.Combine(folder, "bin");
            Directory.CreateDirectory(bin);
            string self = typeof(Program).Assembly.Location;
            string copy = Path.Combine(bin, Path.GetFileName(self));
            if (!string.Equals(Path.GetFullPath(self), Path.GetFullPath(copy), StringComparison.Ordinal))
                File.Copy(self, copy, true);
            string prefix = "http://127.0.0.1:" + port + (vpath.EndsWith("/") ? vpath : vpath + "/");
            // ASP.NET unloads the application when its bin folder or configuration changes: start it again.
            while (true)
            {
                var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), vpath, folder);
                host.Start(prefix);
                Console.WriteLine("Serving " + folder + " at " + prefix);
                try
                {
                    while (host.IsListening) Thread.Sleep(1000);
                }
                catch (AppDomainUnloadedException) { }
                catch (System.Runtime.Remoting.RemotingException) { }
                Thread.Sleep(500);
            }
        }
    }

    /// <summary>Lives in the application's domain and feeds HttpListener requests to HttpRuntime.</summary>
    public class Host : MarshalByRefObject
    {
        HttpListener listener;

        public override object InitializeLifetimeService() { return null; }

        public bool IsListening { get { return listener.IsListening; } }

        public void Start(string prefix)
        {
            AppDomain.CurrentDomain.DomainUnload += delegate { listener.Close(); };
            listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            var thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                // A thread per request: ASP.NET ends requests by aborting their thread (Response.End), and under Mono an abort
                // on a pooled thread can reach the next request it serves.
                new Thread(delegate () { Serve(context); }) { IsBackground = true }.Start();
            }
        }

        static void Serve(HttpListenerContext context)
        {
            var worker = new ListenerWorkerRequest(context);
            try { HttpRuntime.ProcessRequest(worker); worker.Done.WaitOne(TimeSpan.FromMinutes(5)); }
            catch (Exception e)
            {
                try { context.Response.StatusCode = 500; } catch (InvalidOperationException) { }
                Console.Error.WriteLine(e);
            }
            finally
            {
                try { context.Response.Close(); } catch (Exception) { }
            }
        }
    }
}
