/*
 * Message that carries one integer, which its validation attribute limits to zero or more.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes.Messages
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "NumberMessage")]
    public class NumberMessage : GeneralMessage
    {
        #region Properties
        /// <summary>
        /// Both bounds are inclusive, so 0 and Int32.MaxValue pass validation while -1 fails.
        /// </summary>
        [DataMember]
        [RangeValidator(0, RangeBoundaryType.Inclusive,
            Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public int Number { get; set; }
        #endregion
    }
}
