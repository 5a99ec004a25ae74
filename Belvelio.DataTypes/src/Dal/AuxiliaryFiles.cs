/*
 * Data contracts for auxiliary files: AuxiliaryFile describes one file, and AuxiliaryFiles carries
 * a list of them as a single serializable value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// A file kept beside a project's sources (Auxiliary_Files table).
    /// </summary>
    [DataContract]
    public class AuxiliaryFile : GeneralData
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public long ProjectId { get; set; }
        [DataMember] public string SourceId { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public AuxiliaryFileTypeEnum FileType { get; set; }
    }

    [DataContract]
    public class AuxiliaryFiles : GeneralData
    {
        /// <summary>
        /// Starts as an empty list, so a new instance can be enumerated at once; the setter stores
        /// whatever it gets, null included.
        /// </summary>
        private List<AuxiliaryFile> _auxiliaryFile_Array = new List<AuxiliaryFile>();

        [DataMember]
        public List<AuxiliaryFile> AuxiliaryFile_Array { get { return _auxiliaryFile_Array; } set { _auxiliaryFile_Array = value; } }
    }
}
