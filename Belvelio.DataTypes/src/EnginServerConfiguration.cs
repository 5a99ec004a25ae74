/*
 * Holds a server's Id, URI, name and Max_Scans as XML-serializable data, and renders them through
 * the inherited GetContent helpers.
 */
using System;
using System.Xml.Serialization;

namespace Belvelio.DataTypes;

[Serializable]
[XmlRoot(Namespace = "http://DT", IsNullable = false)]
public class EnginServerConfiguration : GeneralData
{
    public long Id { get; set; }
    public string URI { get; set; }
    public int Max_Scans { get; set; }
    public string ServerName { get; set; }

    public override string GetContent()
    {
        // Fields are emitted in the order Id, URI, ServerName, Max_Scans.
        return GetContent("EnginServerConfiguration", GetContent("Id", Id), GetContent("URI", URI), GetContent("ServerName", ServerName), GetContent("Max_Scans", Max_Scans));
    }
}
