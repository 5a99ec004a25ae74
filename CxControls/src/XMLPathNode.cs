/*
 * Gives located XML nodes value equality: two instances are equal when file name, line and column
 * match, whatever their NodeId, Name, Length or Path. Both Equals overloads, GetHashCode and the
 * == and != operators apply that same rule, so these nodes behave consistently as dictionary keys
 * or set members.
 */
using System;

/// <summary>
/// A located node in an XML file, identified by file name, line and column.
/// </summary>
public class XMLPathNode : IEquatable<XMLPathNode>
{
    /// <summary>
    /// The constructor never assigns Path, so it stays null until code inside this assembly sets
    /// it.
    /// </summary>
    public XMLPath Path { get; internal set; }
    public string Filename { get; internal set; }
    public int Line { get; internal set; }
    public int Column { get; internal set; }
    public int NodeId { get; internal set; }
    public string Name { get; internal set; }
    public int Length { get; internal set; }

    public XMLPathNode(string Filename, int Line, int Column, int NodeId, string Name, int Length)
    {
        this.Filename = Filename;
        this.Line = Line;
        this.Column = Column;
        this.NodeId = NodeId;
        this.Name = Name;
        this.Length = Length;
    }

    public bool Equals(XMLPathNode p)
    {
        if (ReferenceEquals(p, null))
        {
            return false;
        }
        return Filename == p.Filename && Line == p.Line && Column == p.Column;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        XMLPathNode other = obj as XMLPathNode;
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        return Filename == other.Filename && Line == other.Line && Column == other.Column;
    }

    public override int GetHashCode()
    {
        // Hashes exactly the three fields Equals compares, so equal nodes always produce the same
        // hash.
        return Filename.GetHashCode() ^ Line.GetHashCode() ^ Column.GetHashCode();
    }

    public static bool operator ==(XMLPathNode a, XMLPathNode b)
    {
        // Two nulls compare equal here, and the null check after it keeps a.Equals from being
        // called on null.
        if (ReferenceEquals(a, b))
        {
            return true;
        }
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        {
            return false;
        }
        return a.Equals(b);
    }

    public static bool operator !=(XMLPathNode a, XMLPathNode b)
    {
        return !(a == b);
    }
}
