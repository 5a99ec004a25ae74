/*
 * Holds scan-status data keyed by user and project. ScanStatusInfo is a serializable record of a
 * project's pending-scan status, when it was recorded, the user and any error text. ScanStatusKey
 * pairs a user name with a project id as an immutable value with value equality, so it can serve
 * as a dictionary or hash-set key for that status.
 */
namespace Belvelio.CxSourceAnalyzerManager
{
	using System;
    using Belvelio.DataTypes;

	#region Status Info
	[Serializable]
    public class ScanStatusInfo
    {
        public PendingScanStatus Status { get; set; }

        public DateTime StatusTimeStamp { get; set; }

        public String UserName { get; set; }

        public long ProjectId { get; set; }

        public String ErrorMessage { get; set; }
    } 

    public class ScanStatusKey
    {
        public ScanStatusKey(String userName, long projectId)
        {
            this.userName = userName;
            this.projectId = projectId;
        }

        public String UserName
        {
            get { return userName; }
        }

        public long ProjectId
        {
            get { return projectId; }
        }

        /// <summary>
        /// Two keys are equal when both the project id and the user name match; the name comparison
        /// is ordinal and case-sensitive.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            ScanStatusKey otherKey = (ScanStatusKey)obj;

            if (otherKey.projectId == this.projectId && otherKey.userName == this.userName)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mixes the name's hash with the project id's hash and with its upper 32 bits by XOR, so
        /// equal keys always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return userName.GetHashCode() ^ projectId.GetHashCode() ^ (projectId >> 32).GetHashCode();
        }

        private readonly String userName;

        private readonly long projectId;
    }
	#endregion
}
