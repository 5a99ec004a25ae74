using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace="http://DT", IsNullable=false, ElementName="TaskCollectionMessage")]
    public class TaskCollectionMessage : GeneralMessage
    {

        #region SP members
    
        /// <summary>
        /// TaskCollection
        /// </summary>
        /// <remarks>
        /// <see cref="GeneralMessage.Status"/>
        /// </remarks>
        [DataMember]
        public  TaskCollection TaskCollection { get; set; }

        #endregion

        #region Get content functions

        /// <summary>
        /// This method is implemented for log and debug use.
        /// In the future, it could also be used for the implementation of IComparable which override Equals and 
        /// operator == 
        /// <returns></returns>
        public override string GetContent()
        {

            #region get content

            StringBuilder result = new StringBuilder(
                    base.GetContent()
                );

            // A null TaskCollection is logged as the text "NULL".
            result.Append("\r\nTaskCollection = " + (TaskCollection != null ? TaskCollection.GetContent() : "NULL"));

            #endregion

            return result.ToString();
        }

        #endregion
    }//~class

}//~namespace
