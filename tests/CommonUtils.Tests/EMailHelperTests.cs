/*
 * Runs EMailHelper.Send end to end against a tiny SMTP responder on a loopback socket. The
 * constructor points DataDirectory at a new folder and seeds the system settings. It then starts
 * the listener on a port the OS picks and writes that host and port into SystemSettings, so Send
 * finds the server through the database. Serve has to be started before Send is called, because
 * connections are only accepted while it awaits them. Serve stores each message body in received,
 * which the tests read after the server task finishes. xUnit builds a new instance for each test,
 * so every test gets its own settings and listener.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Belvelio.RalraTia;
using CommonUtils;
using Xunit;

namespace CommonUtils.Tests
{
    /// <summary>Mail settings come from a fresh database; messages go to an SMTP sink on 127.0.0.1.</summary>
    public class EMailHelperTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps each test's database files apart from every other run.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Port 0 lets the OS pick a free port, which is read back from LocalEndpoint once the
        /// listener has started.
        /// </summary>
        private readonly TcpListener sink = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> received = new List<string>();

        public EMailHelperTests()
        {
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            // Runs after DataDirectory is set, so the seeded settings are written into this test's
            // folder.
            DAL_SystemSettings.CreateInitialValues();
            sink.Start();
            SetSetting("SMTPHost", "127.0.0.1");
            // Start must come first: LocalEndpoint only carries the assigned port once the
            // listener is bound.
            SetSetting("SMTPPort", ((IPEndPoint)sink.LocalEndpoint).Port.ToString());
            // Mono's SmtpClient has no default credentials; the sink asks for no login.
            SetSetting("SMTPUseDefaultCredentials", "false");
        }

        public void Dispose()
        {
            sink.Stop();
            Directory.Delete(dir, true);
        }

        private static void SetSetting(string name, string value)
        {
            // The test fails here if ExecuteCommand reports failure, instead of running on with
            // the old setting.
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
                Assert.True(db.ExecuteCommand(con, "UPDATE SystemSettings SET [Value] = @v WHERE [Parameter] = @p",
                    db.GetDbParameter("@v", DbType.String, value), db.GetDbParameter("@p", DbType.String, name)));
        }

        /// <summary>Answers one SMTP session per message and keeps each message's data.</summary>
        private async Task Serve(int sessions)
        {
            // Handles exactly `sessions` connections, one after another; the task completes only
            // after that many clients have sent QUIT or closed the stream.
            for (int i = 0; i < sessions; i++)
                using (TcpClient client = await sink.AcceptTcpClientAsync())
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // An SMTP client waits for a 220 greeting before it sends its first command.
                    writer.WriteLine("220 sink");
                    string line;
                    // Every command except DATA and QUIT gets a blanket 250, which is enough for
                    // the greeting, MAIL FROM and RCPT TO exchanges.
                    while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                    {
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            var data = new StringBuilder();
                            // A line holding a single '.' ends the message data in SMTP; every
                            // line before it is kept as sent.
                            while ((line = reader.ReadLine()) != ".")
                                data.AppendLine(line);
                            received.Add(data.ToString());
                        }
                        // After a DATA block, this 250 acknowledges the stored message.
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
        }

        [Fact]
        public void EachRecipientGetsOwnMessageWithTheAttachments()
        {
            // Two sessions are expected, because each recipient is sent a separate message.
            Task server = Serve(2);
            var report = new MemoryStream(Encoding.ASCII.GetBytes("totals"));

            Assert.True(EMailHelper.Send("Scan done", "Scan report", new[] { "ann@example.com", "bob@example.com" }, null, new Stream[] { report }, new[] { "report.txt" }, false));

            // Waits up to 10 seconds for both sessions to end before reading received, which Serve
            // fills asynchronously.
            Assert.True(server.Wait(10000));
            Assert.Equal(2, received.Count);
            Assert.Contains("To: ann@example.com", received[0]);
            // Shows that the second recipient is not also addressed in the first message.
            Assert.DoesNotContain("bob@example.com", received[0]);
            Assert.Contains("To: bob@example.com", received[1]);
            foreach (string message in received)
            {
                Assert.Contains("From: \"Belvelio Analyzer\" <noreply@mailer.example>", message);
                Assert.Contains("Subject: Scan report", message);
                Assert.Contains("report.txt", message);
            }
        }

        [Fact]
        public void MailSettingsWithoutAPortAreReportedAsFailure()
        {
            // An empty port must make Send return false rather than throw.
            SetSetting("SMTPPort", "");
            Assert.False(EMailHelper.Send("Scan done", "Scan report", new[] { "ann@example.com" }, null, null, null, false));
        }

        [Fact]
        public void UnreachableServerIsReportedAsFailure()
        {
            // With the listener stopped, the connection is refused, and Send is expected to report
            // this as false.
            sink.Stop();
            Assert.False(EMailHelper.Send("Scan done", "Scan report", new[] { "ann@example.com" }, null, null, null, false));
        }
    }
}
