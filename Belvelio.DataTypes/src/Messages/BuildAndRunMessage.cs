using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
    /// <summary>
    /// Data structure encapsulating all the parameters required for the BuildAndRun engine command.
    /// </summary>
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "BuildAndRunMessage")]
    public class BuildAndRunMessage : GeneralMessage
    {
        /// <summary>
        /// Run Id
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public string RunId { get; set; }

        /// <summary>
        /// Source (where the source code resides)
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public Sources Source { get; set; }

        /// <summary>
        /// DatabasePartialName
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public long TaskId { get; set; }

        /// <summary>
        /// Cache
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public EngineCache Cache { get; set; }

        /// <summary>
        /// Environment
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public EngineConfiguration EngineConfiguration { get; set; }

        /// <summary>
        /// QueryEnvironment specifies which queries to run.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public QueryCollection QueryEnvironment { get; set; }

        /// <summary>
        /// This method is implemented for log and debug use.
        /// In the future, it could also be used for the implementation of IComparable which override Equals and 
        /// operator == 
        /// <returns></returns>
        public override string GetContent()
        {

            #region get content

            // Only the base content is returned; none of this message's own properties appear in
            // the log.
            StringBuilder result = new StringBuilder(
                    base.GetContent()
                );

            #endregion

            return result.ToString();
        }

    }//~class
}//~namespace
