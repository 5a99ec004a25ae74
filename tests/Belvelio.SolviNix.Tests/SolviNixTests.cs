/*
 * Tests two helpers that touch shared state: the process-wide trace listeners and the machine
 * registry. The logger test attaches a listener that writes to a string for one call and removes
 * it in finally, so later tests do not capture into it. The registry test writes under a subkey
 * with a new GUID, checks where the key lands, then deletes it and checks both reads and writes on
 * the missing key.
 */
using System;
using System.Diagnostics;
using System.IO;
using Belvelio.SolviNix;
using Microsoft.Win32;
using Xunit;

public class SolviNixTests
{
    [Theory]
    [InlineData("Cwe was not found CweId: {0}, Language: {1}", "Cwe was not found CweId: 79, Language: 1033")]
    [InlineData("Call passed:", "Call passed: 79, 1033")]
    public void CxLogger_writes_message_with_its_arguments_to_trace(string message, string expected)
    {
        StringWriter output = new StringWriter();
        TextWriterTraceListener listener = new TextWriterTraceListener(output);
        Trace.Listeners.Add(listener);
        try
        {
            // The second case shows the arguments are appended after a message that has no
            // placeholders: "Call passed:" with 79 and 1033 gives "Call passed: 79, 1033".
            CxLogger.LogError(message, 79, 1033);
            listener.Flush();
        }
        finally
        {
            Trace.Listeners.Remove(listener);
        }
        Assert.Contains(expected, output.ToString());
    }

    [Fact]
    public void CxRegistryKey_writes_and_reads_under_the_software_key()
    {
        string subKey = @"H1Tests\" + Guid.NewGuid().ToString("N");
        CxRegistryKey root = new CxRegistryKey();
        CxRegistryKey created = root.CreateSubKey(subKey);
        created.SetValue("Port", "8080");
        created.Close();

        Assert.True(root.IsSubkeyExist(subKey));
        Assert.Equal("8080", root.OpenSubKey(subKey).GetValue("Port"));
        string prefix = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").Contains("64") ? @"SOFTWARE\Wow6432Node\" : @"SOFTWARE\";
        Assert.NotNull(Registry.LocalMachine.OpenSubKey(prefix + subKey));

        root.DeleteSubkey(subKey);
        Assert.False(root.IsSubkeyExist(subKey));
        CxRegistryKey missing = root.OpenSubKey(subKey);
        Assert.Null(missing.GetValue("Port"));
        Assert.Throws<ApplicationException>(() => missing.SetValue("Port", "1"));
    }
}
