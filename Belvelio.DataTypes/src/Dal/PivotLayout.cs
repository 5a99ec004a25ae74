/*
 * A plain data contract whose auto-properties do not update the GeneralData Status when set.
 */
using System;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// A saved layout of an analytics pivot view (PivotLayouts table).
    /// </summary>
    [DataContract]
    public class PivotLayout : GeneralData
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string Name { get; set; }
        /// <summary>
        /// Kept as an opaque string; this class neither parses nor checks it.
        /// </summary>
        [DataMember] public string SerializedData { get; set; }
        /// <summary>
        /// Ownership is held twice, as a numeric Owner and a Guid Owner_Team, with no rule here
        /// linking them.
        /// </summary>
        [DataMember] public long Owner { get; set; }
        [DataMember] public Guid Owner_Team { get; set; }
        [DataMember] public string ChartType { get; set; }
        [DataMember] public long ViewID { get; set; }
        [DataMember] public bool Is_Deprecated { get; set; }
        [DataMember] public bool Is_System { get; set; }
        [DataMember] public bool Is_Public { get; set; }
    }
}
