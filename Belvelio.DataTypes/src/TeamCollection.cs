/*
 * Wraps an array of Team objects so it can be XML-serialized, enumerated and dumped as debug text.
 * Replacing the array sets Status to Updated. Enumeration tolerates a null array, but GetContent
 * walks the array directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]

    public class TeamCollection : GeneralData, IEnumerable<Team>
    {
        #region Fields

        private Team[] _team_Array;
        #endregion Fields

        #region C'Tor

        public TeamCollection()
            : base()
        {
        }
        #endregion C'Tor

        #region Properties

        /// <summary>
        /// Assigning the array, including during deserialization, marks the collection as Updated.
        /// </summary>
        [XmlElement(ElementName = "Team_Array", IsNullable = false)]
        public Team[] Team_Array
        { get { return _team_Array; } set { _team_Array = value; this.Status = DataStatus.Updated; } }

        #endregion Properties

        #region Override Methods

        public override string GetContent()
        {
            StringBuilder content = new StringBuilder(base.GetContent());
            int i = 1;
            // Team_Array must be non-null here because the loop reads it directly. Teams are
            // numbered from 1: for two teams the text is "Team # 1" and "Team # 2", each followed
            // by that team's own text.
            foreach (Team team in this.Team_Array)
            {
                content.Append("\r\nTeam # " + i.ToString());
                content.Append("\r\n" + team.GetContent());
                i++;
            }
            return content.ToString();
        }

        #region IEnumerable<Team> Members
        public IEnumerator<Team> GetEnumerator()
        {
            if (Team_Array == null)
            {
                return NullEnumerator<Team>.Instance;
            }
            // The cast is needed because an array's own GetEnumerator is non-generic. Through
            // IEnumerable<Team>, it yields typed Team items.
            return ((IEnumerable<Team>)Team_Array).GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
        #endregion Override Methods
    }
}
