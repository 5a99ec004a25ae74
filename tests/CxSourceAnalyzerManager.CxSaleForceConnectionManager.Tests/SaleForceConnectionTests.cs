/*
 * Tests CxSaleForceConnectionManager's asynchronous remote update over .NET Remoting. The first
 * test hosts an SfServer on a TCP server channel bound to loopback. UpdateThrough writes a config
 * file holding the object URI, starts a new app domain with that file and runs Client inside it,
 * so the manager reads the URI from appSettings. Client registers a wrapped client channel and
 * waits for the "passed" or "failed" trace line, the only sign that the background call has ended.
 * The second test targets a port with no listener and expects a logged failure instead of an
 * exception.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using CxSaleForceIntegrator.Contracts;
using CxSourceAnalyzerManager.CxSaleForceConnectionManager;
using Xunit;

public class SaleForceConnectionTests
{
    public class SfServer : ICxSfActions
    {
        public string Received;
        /// <summary>
        /// Records the arguments the remote call delivered, for example "jdoe:True".
        /// </summary>
        public override void UpdateSalesForce(string userName, bool activated) { Received = userName + ":" + activated; }
    }

    // Mono's aggregate sink-property dictionary refuses every write, so the code's "Timeout" line
    // would always throw there. This TCP client channel hides its sinks behind one plain message
    // sink, for which Mono hands out a writable table instead.
    class TcpSender : IChannelSender, IMessageSink
    {
        readonly TcpClientChannel inner = new TcpClientChannel();
        IMessageSink next;
        public string ChannelName { get { return "sf-client"; } }
        public int ChannelPriority { get { return 1; } }
        public string Parse(string url, out string objectURI) { return inner.Parse(url, out objectURI); }
        public IMessageSink CreateMessageSink(string url, object data, out string objectURI)
        {
            // Keeps the real sink for forwarding. A null inner sink means the URL is not a TCP
            // one, so null is returned and other channels can claim it.
            next = inner.CreateMessageSink(url, data, out objectURI);
            return next == null ? null : this;
        }
        /// <summary>
        /// No next sink is exposed, which keeps the inner TCP chain hidden behind this one.
        /// </summary>
        public IMessageSink NextSink { get { return null; } }
        public IMessage SyncProcessMessage(IMessage msg) { return next.SyncProcessMessage(msg); }
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink) { return next.AsyncProcessMessage(msg, replySink); }
    }

    // Runs the manager in its own app domain, whose appSettings carry the URI; returns the outcome
    // the code logs ("passed" or "failed") or null.
    public class Client : MarshalByRefObject
    {
        class Log : TraceListener
        {
            public string Outcome;
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public override void Write(string message) { WriteLine(message); }
            public override void WriteLine(string message)
            {
                // Only the two outcome lines set Outcome and release the wait; every other trace
                // message returns early.
                if (message.Contains("UpdateSalesForce passed")) Outcome = "passed";
                else if (message.Contains("UpdateSalesForce Failed")) Outcome = "failed";
                else return;
                Done.Set();
            }
        }

        public string Update(string userName, bool activated)
        {
            // Channels are registered per app domain, so this client channel lives only in the new
            // domain.
            ChannelServices.RegisterChannel(new TcpSender(), false);
            var log = new Log();
            Trace.Listeners.Add(log);
            // The call returns at once; its result arrives only through the trace listener.
            new CxSaleForceConnectionManager("1").UpdateSalesForce_Async(userName, activated);
            // If no outcome line appears within 20 seconds, Outcome stays null and the test's
            // equality check fails.
            log.Done.Wait(20000);
            return log.Outcome;
        }
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        // Binds port 0 to learn a free port, then releases it so the test can use that number.
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static string UpdateThrough(int port, string userName, bool activated)
    {
        string config = Path.GetTempFileName();
        // The new domain reads its appSettings from this file, so the manager finds the server URI
        // without the test host's config.
        File.WriteAllText(config, "<configuration><appSettings><add key=\"BELVELIO_SALEFORCE_REMOTE_OBJECT_URI\" value=\"tcp://127.0.0.1:"
            + port + "/CxSaleForceIntegration\" /></appSettings></configuration>");
        AppDomain domain = AppDomain.CreateDomain("sf" + port, null,
            new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
        try
        {
            // Client is a MarshalByRefObject, so Update runs in the new domain and only its string
            // result comes back.
            var client = (Client)domain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName);
            return client.Update(userName, activated);
        }
        finally
        {
            // Unloading discards the client channel and trace listener registered in that domain.
            AppDomain.Unload(domain);
            File.Delete(config);
        }
    }

    [Fact]
    public void UpdateReachesTheRemoteServer()
    {
        int port = FreePort();
        // bindTo keeps the server on loopback; the name gives the channel its own identity among
        // registered channels.
        var channel = new TcpServerChannel(new Hashtable { { "name", "sf-test" }, { "port", port }, { "bindTo", "127.0.0.1" } }, null);
        ChannelServices.RegisterChannel(channel, false);
        var server = new SfServer();
        // Published under the URI that the config file names.
        RemotingServices.Marshal(server, "CxSaleForceIntegration");
        try
        {
            Assert.Equal("passed", UpdateThrough(port, "jdoe", true));
            Assert.Equal("jdoe:True", server.Received);
        }
        finally
        {
            // Cleanup runs even when an assert fails, so a later run can register a server channel
            // again.
            RemotingServices.Disconnect(server);
            channel.StopListening(null);
            ChannelServices.UnregisterChannel(channel);
        }
    }

    [Fact]
    public void AFailedRemoteCallIsOnlyLoggedWhenNothingListens()
    {
        Assert.Equal("failed", UpdateThrough(FreePort(), "jdoe", false));
    }
}
